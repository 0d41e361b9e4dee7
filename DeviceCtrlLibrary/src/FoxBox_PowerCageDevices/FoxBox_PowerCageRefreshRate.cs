using System;
using DeviceCtrlLibrary.FoxBox_PowerCageDevices;
namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    /// <summary>
    /// This class is used to save the FOXBOX_SR Refresh Rate.
    /// </summary>
    public class FoxBox_PowerCageRefreshRate
    {
        /// <summary>
        /// Refresh Rate
        /// </summary>
        private FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RefreshRates m_eRefreshRate;
        /// <summary>
        /// Refresh Rate
        /// </summary>
        public FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RefreshRates RefreshRate
        {
            // The rate is set only in the constructor, so the enum value stays fixed for the
            // object's lifetime while the description can be changed.
            get { return m_eRefreshRate; }
        }

        private string m_strRateDescription = String.Empty;

        /// <summary>
        /// Rate description associated with Rate
        /// </summary>
        public string RefreshRateDescription
        {
            get { return m_strRateDescription; }
            set { m_strRateDescription = value; }
        }
        /// <summary>
        /// Constructor to create a FOXBOX_SR_RefreshRate object
        /// </summary>
        /// <param name="eRefreshRates"> Refresh Rate</param>
        /// <param name="strRateDescription">Refresh Rate Description</param>
        public FoxBox_PowerCageRefreshRate(FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RefreshRates eRefreshRates, string strRateDescription)
        {
            m_eRefreshRate = eRefreshRates;
            m_strRateDescription = strRateDescription;
        }


        public override string ToString()
        {
            // Returns the description as given, so a null or empty description shows as nothing in
            // lists that display this object.
            return m_strRateDescription;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            FoxBox_PowerCageRefreshRate refrRate = obj as FoxBox_PowerCageRefreshRate;

            if (refrRate == null)
            {
                return false;
            }

            // Two refresh rates are equal when their enum values match; the description text is
            // ignored, so "60Hz" and "60 Hz" built from the same value compare equal.
            return m_eRefreshRate == refrRate.m_eRefreshRate;
        }

        public override int GetHashCode()
        {
            return m_eRefreshRate.GetHashCode();
        }
    }
}
