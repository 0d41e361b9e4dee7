/*
 * Extends the base output settings with one more value of a resolution-and-rate type.
 */
using System.Net.Sockets;

namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    public class FoxBox_PowerCageDeviceOutput : DeviceOutput
	{
        /// <summary>
        /// Not linked to the inherited Resol and Rate integers, so setting one leaves the other
        /// unchanged.
        /// </summary>
        private FoxBox_PowerCageResolutionAndRate m_resolutionAndRefreshRate;
        public FoxBox_PowerCageResolutionAndRate ResolutionAndRefreshRate
        {
            get { return m_resolutionAndRefreshRate; }
            set { m_resolutionAndRefreshRate = value; }
        }
	}

}
