/*
 * Pairs an integer command value with a resolution and a refresh rate, so one object stands for a
 * combined output mode. ToString builds the display text from both parts, and Equals compares all
 * three fields.
 */
using System;
namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    public class FoxBox_PowerCageResolutionAndRate
    {
        private int m_nSIDCmdValue;

        public int SIDCmdValue
        {
            get { return m_nSIDCmdValue; }
            set { m_nSIDCmdValue = value; }
        }

        private FoxBox_PowerCageResolution m_resolution;

        internal FoxBox_PowerCageResolution Resolution
        {
            get { return m_resolution; }
            set { m_resolution = value; }
        }

        private FoxBox_PowerCageRefreshRate m_refreshRate;

        internal FoxBox_PowerCageRefreshRate RefreshRate
        {
            get { return m_refreshRate; }
            set { m_refreshRate = value; }
        }

        public FoxBox_PowerCageResolutionAndRate(int nSISCmdValue, FoxBox_PowerCageResolution resolution, FoxBox_PowerCageRefreshRate refreshRate)
        {
            m_nSIDCmdValue = nSISCmdValue;
            m_resolution = resolution;
            m_refreshRate = refreshRate;
        }

        public override string ToString()
        {
            // Throws if either part is null. For example, a resolution with an empty description
            // at 1920 by 1080 and a rate described as 60Hz give "1920 x 1080 @ 60Hz".
            return String.Format("{0} @ {1}", this.Resolution.ToString(), this.RefreshRate.ToString());
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            FoxBox_PowerCageResolutionAndRate resAndRate = obj as FoxBox_PowerCageResolutionAndRate;

            if (resAndRate == null)
            {
                return false;
            }

            // The == here compares the resolution and the rate by reference, not through their
            // Equals overrides, so separate objects with equal values make the pairs unequal.
            return m_nSIDCmdValue == resAndRate.m_nSIDCmdValue &&
                this.m_resolution == resAndRate.m_resolution &&
                this.m_refreshRate == resAndRate.m_refreshRate;
        }

        public override int GetHashCode()
        {
            // The hash uses only the command value, so two pairs that Equals treats as the same
            // always hash the same.
            return m_nSIDCmdValue;
        }

    }
}
