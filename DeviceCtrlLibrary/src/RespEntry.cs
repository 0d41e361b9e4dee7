using System;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// A device reply as the host hands it to a panel: the command it answers, the reply text, the
    /// echo prefix the reply starts with and whether the host took it as a valid reply.
    /// </summary>
    public class RespEntry
    {
        private CmdName rxCmdName;
        private string rxData;
        private string rxTag;
        private bool rxValid;
        private object[] txParams;

        public RespEntry(CmdName cmdName, string data, string tag, bool valid)
        {
            rxCmdName = cmdName;
            rxData = data;
            rxTag = tag;
            rxValid = valid;
        }

        public CmdName RxCmdName
        {
            get { return rxCmdName; }
            set { rxCmdName = value; }
        }

        public string RxData
        {
            get { return rxData; }
            set { rxData = value; }
        }

        public string RxTag
        {
            get { return rxTag; }
            set { rxTag = value; }
        }

        public bool RxValid
        {
            get { return rxValid; }
            set { rxValid = value; }
        }

        /// <summary>
        /// Parameters of the command this reply answers.
        /// </summary>
        public object[] TxParams
        {
            get { return txParams; }
            set { txParams = value; }
        }

        /// <summary>
        /// True for a valid reply with data to the named command.
        /// </summary>
        public bool IsValidResponse(CmdName cmdName)
        {
            return rxValid && rxCmdName == cmdName && rxData != null;
        }
    }

    /// <summary>
    /// Carries a reply value from a panel to the host's user interface.
    /// </summary>
    public class CtrlRespEventArgs : EventArgs
    {
        private CmdName cmdName;
        private object[] respParams;

        public CtrlRespEventArgs(CmdName cmdName, object[] respParams)
        {
            this.cmdName = cmdName;
            this.respParams = respParams;
        }

        public CmdName CmdName
        {
            get { return cmdName; }
        }

        public object[] RespParams
        {
            get { return respParams; }
        }
    }

    /// <summary>
    /// Asks the host for the range of a command's value; the host fills Min and Max.
    /// </summary>
    public class CmdMinMaxEventArgs : EventArgs
    {
        private CmdName cmdName;
        private int min;
        private int max;

        public CmdMinMaxEventArgs(CmdName cmdName, int min, int max)
        {
            this.cmdName = cmdName;
            this.min = min;
            this.max = max;
        }

        public CmdName CmdName
        {
            get { return cmdName; }
        }

        public int Min
        {
            get { return min; }
            set { min = value; }
        }

        public int Max
        {
            get { return max; }
            set { max = value; }
        }
    }
}
