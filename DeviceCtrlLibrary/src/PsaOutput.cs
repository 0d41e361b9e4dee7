/*
 * Holds nine scan converter settings as plain integers on top of the common DeviceOutput settings.
 * Each property reads and writes its own field with no range check and no change notice, so any
 * int is kept exactly as given and validation has to happen wherever the values are set.
 */
namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The PSA output: the common output settings plus the scan converter's.
    /// </summary>
    public class PsaOutput : DeviceOutput
    {
        /// <summary>
        /// All nine fields start at 0, the int default, until a setter runs, and none of them
        /// depends on another, so they can be set in any order.
        /// </summary>
        private int scanEncoderFilter;
        private int scanFlickerFilter;
        private int scanHorzFilter;
        private int scanHorzPosition;
        private int scanHorzSize;
        private int scanVertPosition;
        private int scanVertSize;
        private int scanVidFormat;
        private int scanVidStandard;

        public int ScanEncoderFilter
        {
            get { return scanEncoderFilter; }
            set { scanEncoderFilter = value; }
        }

        public int ScanFlickerFilter
        {
            get { return scanFlickerFilter; }
            set { scanFlickerFilter = value; }
        }

        public int ScanHorzFilter
        {
            get { return scanHorzFilter; }
            set { scanHorzFilter = value; }
        }

        public int ScanHorzPosition
        {
            get { return scanHorzPosition; }
            set { scanHorzPosition = value; }
        }

        public int ScanHorzSize
        {
            get { return scanHorzSize; }
            set { scanHorzSize = value; }
        }

        public int ScanVertPosition
        {
            get { return scanVertPosition; }
            set { scanVertPosition = value; }
        }

        public int ScanVertSize
        {
            get { return scanVertSize; }
            set { scanVertSize = value; }
        }

        public int ScanVidFormat
        {
            get { return scanVidFormat; }
            set { scanVidFormat = value; }
        }

        public int ScanVidStandard
        {
            get { return scanVidStandard; }
            set { scanVidStandard = value; }
        }
    }
}
