using System;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Pass-through settings of a serial model: timeout and how a reply is delimited.
    /// </summary>
    [Serializable()]
    public class PassThruSettings
    {
        private int mTimeout;
        private PassThruDelimiter mDelimiterType;
        private int mDelimiterValue;

        public PassThruSettings()
        {
            mDelimiterType = PassThruDelimiter.None;
        }

        /// <summary>
        /// Copies every value of the other settings into this one.
        /// </summary>
        public void CopyFrom(PassThruSettings settings)
        {
            mTimeout = settings.mTimeout;
            mDelimiterType = settings.mDelimiterType;
            mDelimiterValue = settings.mDelimiterValue;
        }

        public int Timeout
        {
            get { return mTimeout; }
            set { mTimeout = value; }
        }

        public PassThruDelimiter DelimiterType
        {
            get { return mDelimiterType; }
            set { mDelimiterType = value; }
        }

        public int DelimiterValue
        {
            get { return mDelimiterValue; }
            set { mDelimiterValue = value; }
        }
    }
}
