using System;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Converts a raw video shutdown delay value into seconds by multiplying it by a factor, and
    /// formats the result for display. The seconds value is cached and recomputed whenever the raw
    /// value or the factor is set, so both must go through their properties to keep it current. A
    /// flag marks the default value, which changes only the displayed text, not equality.
    /// </summary>
    public class VideoShutdownDelay
    {
        #region Data
        int m_nVideoShutdownDelaySISCmdValue = 0;
        bool m_bIsDefaultVideoShutdownDelaySISCmdValue = false;
        /// <summary>
        /// Derived field: it equals the raw value times the factor after every setter and after
        /// construction.
        /// </summary>
        double m_dVideoShutdownDelayInSeconds = 0.0;//in seconds
        double m_dVideoShutdownDelayFactor;
        #endregion

        #region Public Properties

        public int VideoShutdownDelaySISCmdValue
        {
            set { m_nVideoShutdownDelaySISCmdValue = value; UpdateVideoShutdownDelayInSeconds(); }
            get { return m_nVideoShutdownDelaySISCmdValue; }
        }

        private void UpdateVideoShutdownDelayInSeconds()
        {
            m_dVideoShutdownDelayInSeconds = m_nVideoShutdownDelaySISCmdValue * m_dVideoShutdownDelayFactor;
        }
        public double VideoShutdownDelayInSeconds
        {
            get { return m_dVideoShutdownDelayInSeconds; }
        }

        public double VideoShutdownDelayFactor
        {
            set { m_dVideoShutdownDelayFactor = value; UpdateVideoShutdownDelayInSeconds(); }
            get { return m_dVideoShutdownDelayFactor; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// The fields are assigned directly and the seconds are computed once at the end, so the
        /// order of the assignments does not matter.
        /// </summary>
        public VideoShutdownDelay(int nVideoShutdownDelaySISCmdValue, bool bIsDefaultVideoShutdownDelaySISCmdValue, double dVideoShutdownDelayFactor)
        {
            m_nVideoShutdownDelaySISCmdValue = nVideoShutdownDelaySISCmdValue;
            m_dVideoShutdownDelayFactor = dVideoShutdownDelayFactor;
            m_bIsDefaultVideoShutdownDelaySISCmdValue = bIsDefaultVideoShutdownDelaySISCmdValue;
            UpdateVideoShutdownDelayInSeconds();
        }

        /// <summary>
        /// Value 4 with factor 0.5 shows "2.00 seconds", or "2.00 seconds (default)" when the
        /// default flag is set.
        /// </summary>
        public override string ToString()
        {
            String strVideoShutdownDelay = String.Format("{0:F2} seconds", m_dVideoShutdownDelayInSeconds);
            if (m_bIsDefaultVideoShutdownDelaySISCmdValue)
            {
                strVideoShutdownDelay = String.Format("{0:F2} seconds (default)", m_dVideoShutdownDelayInSeconds);
            }

            return strVideoShutdownDelay;
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            VideoShutdownDelay vsd = obj as VideoShutdownDelay;
            if (vsd == null)
                return false;

            // The default flag is not compared, so a default and a non-default entry with the same
            // value and factor are equal.
            return this.m_nVideoShutdownDelaySISCmdValue == vsd.m_nVideoShutdownDelaySISCmdValue
                && this.m_dVideoShutdownDelayFactor == vsd.m_dVideoShutdownDelayFactor;
        }

        public override int GetHashCode()
        {
            // Hashes only the raw value, which equal instances always share.
            return m_nVideoShutdownDelaySISCmdValue.GetHashCode();
        }
        #endregion
    }
}
