/*
 * Carries a property-change notice that can also name the device command behind the change, set at
 * construction or later through CommandName.
 */
using System;
using System.ComponentModel;

namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    class SPPCPPropertyChangedEventArgs: PropertyChangedEventArgs
    {
        private CmdName m_cmdName;

        public CmdName CommandName
        {
            get { return m_cmdName; }
            set { m_cmdName = value; }
        }

        public SPPCPPropertyChangedEventArgs(string propertyName): base(propertyName)
        {
            
        }

        /// <summary>
        /// The property name is the command's enum name, so no separate string is needed; the
        /// string-only constructor leaves CommandName at the enum default.
        /// </summary>
        public SPPCPPropertyChangedEventArgs(CmdName commandName): base(commandName.ToString())
        {
            m_cmdName = commandName;
        }

        public SPPCPPropertyChangedEventArgs(String propertyName, CmdName commandName): base(propertyName)
        {
            m_cmdName = commandName;
        }

    }
}
