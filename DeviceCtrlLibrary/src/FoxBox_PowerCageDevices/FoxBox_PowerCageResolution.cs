using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DeviceCtrlLibrary.FoxBox_PowerCageDevices;
namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    /// <summary>
    /// This class is used to save the FOXBOX_SR Resolution.
    /// </summary>
    public class FoxBox_PowerCageResolution
    {
        /// <summary>
        /// Resolution
        /// </summary>
        private FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RESOLUTIONS m_eResolution;

        /// <summary>
        /// Resolution
        /// </summary>
        public FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RESOLUTIONS Resolution
        {
            get { return m_eResolution; }
            set { m_eResolution = value; }
        }

        private string m_strResDescription = String.Empty;

        /// <summary>
        /// Resolution Description
        /// </summary>
        public string ResolutionDescription
        {
            get { return m_strResDescription; }
            set { m_strResDescription = value; }
        }

        /// <summary>
        /// Width
        /// </summary>
        private int width;

        /// <summary>
        /// Width
        /// </summary>
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        /// <summary>
        /// Height
        /// </summary>
        private int height;

        /// <summary>
        /// Height
        /// </summary>
        public int Height
        {
            get { return height; }
            set { height = value; }
        }

        private ArrayList m_refreshRatesList;

        /// <summary>
        /// this is the RefreshRate List for this Resolution only
        /// </summary>
        public ArrayList RefreshRateList
        {
            get { return m_refreshRatesList; }
            set { m_refreshRatesList = value; }
        }

        /// <summary>
        /// Default
        /// </summary>
        private FoxBox_PowerCageRefreshRate m_defaultRefreshRate;

        /// <summary>
        /// Default
        /// </summary>
        public FoxBox_PowerCageRefreshRate DefaultRefreshRate
        {
            get { return m_defaultRefreshRate; }
            set { m_defaultRefreshRate = value; }
        }

        /// <summary>
        /// Constructor to create a FOXBOX_SR_Resolution object
        /// </summary>
        /// <param name="eResolution">Resolution</param>
        /// <param name="strDescription">Resolution Description</param>
        /// <param name="width">Width of the resolution</param>
        /// <param name="height">Height of the resolution</param>
        /// <param name="defaultRate">Default Refresh Rate of the resolution</param>
        public FoxBox_PowerCageResolution(FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RESOLUTIONS eResolution, string strDescription, int width, int height, FoxBox_PowerCageRefreshRate defaultRate)
        {
            // The constructor never creates RefreshRateList, so it stays null until a caller
            // assigns one.
            InitResolution(eResolution, strDescription, width, height, defaultRate);
        }


        /// <summary>
        /// Inits the resolution for a particular input and this is mainly used to configure resolutions and refresh
        /// rate for a Device dynamically
        /// </summary>
        /// <param name="eResolution"></param>
        /// <param name="strDescription"></param>
        /// <param name="nWidth"></param>
        /// <param name="nHeight"></param>
        /// <param name="defaultRate"></param>
        public void InitResolution(FoxBox_PowerCageCtrlDataModel.FOXBOX_PowerCage_SR_HDMI_RESOLUTIONS eResolution, string strDescription, int nWidth, int nHeight, FoxBox_PowerCageRefreshRate defaultRate)
        {
            // Overwrites every field except RefreshRateList, so a resolution reconfigured at run
            // time keeps whatever rate list it already had.
            m_eResolution = eResolution;
            m_strResDescription = strDescription;
            width = nWidth;
            height = nHeight;
            m_defaultRefreshRate = defaultRate;
        }


        public override string ToString()
        {
            // A null description throws here; an empty one falls back to the size, for example
            // width 1920 and height 1080 give "1920 x 1080".
            if (m_strResDescription.Equals(String.Empty))
            {
                return String.Format("{0} x {1}", width, height);
            }
            else
            {
                return m_strResDescription;
            }

        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            FoxBox_PowerCageResolution res = obj as FoxBox_PowerCageResolution;

            if (res == null)
            {
                return false;
            }

            // A resolution whose RefreshRateList was never assigned equals only another such
            // resolution with the same Resolution value.
            if (this.m_refreshRatesList == null || res.m_refreshRatesList == null)
            {
                return (this.m_refreshRatesList == res.m_refreshRatesList) && (this.m_eResolution == res.m_eResolution);
            }
            bool bSameRates = (this.m_refreshRatesList.Count == res.m_refreshRatesList.Count);
            if (!bSameRates)
            {
                return false;
            }
            // Rates are compared position by position, so the same rates in a different order make
            // two resolutions unequal.
            for (int nCount = 0; nCount < m_refreshRatesList.Count; nCount++)
            {
                // The != here compares object references on ArrayList elements, not
                // FoxBox_PowerCageRefreshRate.Equals, so two lists holding separately built rates
                // with the same values still count as different.
                if (m_refreshRatesList[nCount] != res.m_refreshRatesList[nCount])
                {
                    return false;
                }
            }


            return (this.m_eResolution == res.m_eResolution);
        }

        public override int GetHashCode()
        {
            return m_eResolution.GetHashCode();
        }
    }
}
