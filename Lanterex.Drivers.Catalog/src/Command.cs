using System;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Represents a single Command in an Lanterex Driver Descriptor, with its states and
    /// parameters.
    /// </summary>
    [Serializable]
    public class Command
    {
        public Command()
        {
            mLanterexName = "";
            mFriendlyName = "";
            mCommandVariable = "";
            mStatusVariable = "";
            mPriority = 1;
            mIsEnabled = true;
            mControlType = ControlType.UnknownControl;
            mStates = new StateCollection();
        }

        #region Members
        int mId;
        int mPriority;
        bool mIsEnabled;
        string mLanterexName;
        string mFriendlyName;
        string mCommandVariable;
        string mStatusVariable;
        ControlType mControlType;
        StateCollection mStates;
        Data_Objects.ParameterInfo mParameterInfo;
        #endregion

        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public int Priority
        {
            get { return mPriority; }
            set { mPriority = value; }
        }

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { mIsEnabled = value; }
        }

        /// <summary>
        /// The command's name in the driver (cmd_name).
        /// </summary>
        public string LanterexName
        {
            get { return mLanterexName; }
            set { mLanterexName = value; }
        }

        /// <summary>
        /// The command's name shown to the user (cmd_gui_name).
        /// </summary>
        public string FriendlyName
        {
            get { return mFriendlyName; }
            set { mFriendlyName = value; }
        }

        /// <summary>
        /// The variable a set writes (set_label).
        /// </summary>
        public string CommandVariable
        {
            get { return mCommandVariable; }
            set { mCommandVariable = value; }
        }

        /// <summary>
        /// The variable a query reads (query_label).
        /// </summary>
        public string StatusVariable
        {
            get { return mStatusVariable; }
            set { mStatusVariable = value; }
        }

        public ControlType ControlType
        {
            get { return mControlType; }
            set { mControlType = value; }
        }

        public StateCollection States
        {
            get { return mStates; }
        }

        public Data_Objects.ParameterInfo ParameterInfo
        {
            get { return mParameterInfo; }
            set { mParameterInfo = value; }
        }
    }
}
