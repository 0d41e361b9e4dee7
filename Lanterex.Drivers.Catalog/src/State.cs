/*
 * Holds one driver-descriptor state: its names, the down and up result codes, a priority, an
 * enabled flag and a value range. Instances are built through either constructor, and DeepClone
 * copies one through an in-memory binary serialization round trip.
 */
using System;
using System.IO;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Represents a single State in an Lanterex Driver Descriptor.
    /// </summary>
    [global::System.SerializableAttribute()]
    public class State
    {
        /// <summary>
        /// Defaults are empty names, priority 1, enabled, and a fresh Range; the Id, control type
        /// and both result codes start at 0.
        /// </summary>
        public State()
        {
            mLanterexName = "";
            mFriendlyName = "";
            mPriority = 1;
            mIsEnabled = true;
            mRange = new Lanterex.Drivers.Catalog.Range();
        }
        /// <summary>
        /// Chaining to the default constructor keeps the priority of 1 and the new Range. The
        /// result argument sets only DownResult, so UpResult stays 0.
        /// </summary>
        public State(string lanterexName, string friendlyName, int result, bool isEnabled):this()
        {
            mLanterexName = lanterexName;
            mFriendlyName = friendlyName;
            mDownResult = result;
            mIsEnabled = isEnabled;
        }

        /// <summary>
        /// The clone gets its own Range object rather than a shared reference. Serialize throws if
        /// any field holds a type that cannot be binary serialized.
        /// </summary>
        public State DeepClone()
        {
            using (MemoryStream stream = new System.IO.MemoryStream())
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                formatter.Serialize(stream, this);
                // Rewinding is needed because Serialize leaves the position at the end, where
                // Deserialize would find no data.
                stream.Position = 0;
                return formatter.Deserialize(stream) as Lanterex.Drivers.Catalog.State;
            }
        }

        #region Members
        int mId;
        string mLanterexName;
        string mFriendlyName;
        int mControlType;
        int mDownResult;
        int mUpResult;
        int mPriority;
        bool mIsEnabled;
        Range mRange;
        #endregion

        #region Properties
        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }
        public string LanterexName
        {
            get { return mLanterexName; }
            set { mLanterexName = value; }
        }
        public string FriendlyName
        {
            get { return mFriendlyName; }
            set { mFriendlyName = value; }
        }

        public int ControlTypeId
        {
            get { return mControlType; }
            set { mControlType = value; }
        }
        public int DownResult
        {
            get { return mDownResult; }
            set { mDownResult = value; }
        }
        public int UpResult
        {
            get { return mUpResult; }
            set { mUpResult = value; }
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
        /// There is no setter, so callers change the Range created in the constructor in place.
        /// </summary>
        public Range Range
        {
            get { return mRange; }
        }
        #endregion
    }
}
