using System.Collections;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// An output resolution of a device, the hardware and firmware versions from which it is
    /// offered, its default refresh rate and the list of rates it takes.
    /// </summary>
    public class OutputResolution
    {
        private int resolutionId;
        private string resolutionLabel = string.Empty;
        private int width;
        private int height;
        private double hwVersion;
        private double fwVersion;
        private OutputRefreshRate defaultRefreshRate;
        private ArrayList refreshRateList = new ArrayList();

        public OutputResolution()
        {
        }

        public OutputResolution(int nId, string strLabel, int nWidth, int nHeight, double dHwVersion, double dFwVersion, OutputRefreshRate defaultRate)
        {
            resolutionId = nId;
            resolutionLabel = strLabel;
            width = nWidth;
            height = nHeight;
            hwVersion = dHwVersion;
            fwVersion = dFwVersion;
            defaultRefreshRate = defaultRate;
        }

        public int ResolutionId
        {
            get { return resolutionId; }
            set { resolutionId = value; }
        }

        public string ResolutionLabel
        {
            get { return resolutionLabel; }
            set { resolutionLabel = value; }
        }

        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        public double HWVersion
        {
            get { return hwVersion; }
            set { hwVersion = value; }
        }

        public double FWVersion
        {
            get { return fwVersion; }
            set { fwVersion = value; }
        }

        public OutputRefreshRate DefaultRefreshRate
        {
            get { return defaultRefreshRate; }
            set { defaultRefreshRate = value; }
        }

        public ArrayList RefreshRateList
        {
            get { return refreshRateList; }
            set { refreshRateList = value; }
        }

        public override string ToString()
        {
            return resolutionLabel;
        }
    }

    /// <summary>
    /// An output refresh rate and the hardware and firmware versions from which it is offered.
    /// </summary>
    public class OutputRefreshRate
    {
        private int refreshRateId;
        private string refreshRateLabel = string.Empty;
        private double hwVersion;
        private double fwVersion;

        public OutputRefreshRate()
        {
        }

        public OutputRefreshRate(int nId, string strLabel, double dHwVersion, double dFwVersion)
        {
            refreshRateId = nId;
            refreshRateLabel = strLabel;
            hwVersion = dHwVersion;
            fwVersion = dFwVersion;
        }

        public int RefreshRateId
        {
            get { return refreshRateId; }
            set { refreshRateId = value; }
        }

        public string RefreshRateLabel
        {
            get { return refreshRateLabel; }
            set { refreshRateLabel = value; }
        }

        public double HWVersion
        {
            get { return hwVersion; }
            set { hwVersion = value; }
        }

        public double FWVersion
        {
            get { return fwVersion; }
            set { fwVersion = value; }
        }

        public override string ToString()
        {
            return refreshRateLabel;
        }

        /// <summary>
        /// Two rates are the same rate when their device codes match, so a rate of one table is
        /// found among the combo items built from another (IN1508 EDID rate lists).
        /// </summary>
        public override bool Equals(object obj)
        {
            OutputRefreshRate other = obj as OutputRefreshRate;
            return other != null && other.refreshRateId == refreshRateId;
        }

        public override int GetHashCode()
        {
            return refreshRateId;
        }
    }
}
