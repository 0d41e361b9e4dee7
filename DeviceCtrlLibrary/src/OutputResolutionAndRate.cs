/*
 * Extends an output resolution with a refresh-rate string. Both constructors pass the base class a
 * new, empty OutputRefreshRate and keep the rate text in this class. ToString returns the base
 * label, or falls back to a width × height @ rate string.
 */
using System;

namespace DeviceCtrlLibrary
{
    public class OutputResolutionAndRate : OutputResolution
    {
        #region Members

        private string refreshRate;
        
        public string RefreshRate
        {
            get { return refreshRate; }
            set{ refreshRate = value; }
        }

        #endregion
        #region Constructor

        public OutputResolutionAndRate():base()
        {
        }

        /// <summary>
        /// The label sent to the base class is built from the arguments, so 1920, 1080 and "60Hz"
        /// give "1920 x 1080 @ 60Hz".
        /// </summary>
        public OutputResolutionAndRate(int nID, int nWidth, int nHeight, string strRefreshRate, double nHwVer, double nFwVer ) 
            : base( nID, string.Format( "{0} x {1} @ {2}", nWidth, nHeight, strRefreshRate ), nWidth, nHeight, nHwVer, nFwVer, new OutputRefreshRate() )
        {
            this.refreshRate = strRefreshRate;
        }

        public OutputResolutionAndRate( int nID, string strLabel, int nWidth, int nHeight, double nHwVer, double nFwVer, string strRefreshRate )
            : base( nID, strLabel, nWidth, nHeight, nHwVer, nFwVer, new OutputRefreshRate() )
        {
            this.refreshRate = strRefreshRate;

        }

        #endregion 

        #region ToString

        public override string ToString()
        {
            // Only an empty label makes ToString rebuild the text from Width, Height and the
            // stored rate. Any other label is returned unchanged.
            if( ResolutionLabel.Equals( string.Empty ) )
            {
                return string.Format( "{0} x {1} @ {2}", Width, Height, refreshRate );
            }

            return ResolutionLabel;
        }

        #endregion
    }
}
