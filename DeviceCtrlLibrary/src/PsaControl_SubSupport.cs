
/*
 * Declares the enums and one delegate type nested inside the partial PsaControl class. Most are
 * private to the class, and InpNum is public. Each enum starts at zero and counts up by one.
 */
namespace DeviceCtrlLibrary
{
    public partial class PsaControl
    {
        private enum FontCountry
            : int
        {
            /// <summary>
            /// France is 0 and each following entry counts up by one, so UnitedStates is 7.
            /// </summary>
            France = 0,
            Germany,
            Russia,
            Spain,
            FrenchSwitzerland,
            GermanSwitzerland,
            UnitedKingdom,
            UnitedStates,
        }

        /// <summary>
        /// Unknown is 0, and One through Seven take the values 1 through 7, so a value equals its
        /// input number.
        /// </summary>
        public enum InpNum
            : int
        {
            Unknown = 0,
            One = 1,
            Two,
            Three,
            Four,
            Five,
            Six,
            Seven
        }

        private enum InpSettingItem
            : int
        {
            PixelPhase = 0,
            TotalPixel,
            ActivePixel,
            ActiveLine,
            HorzStart,
            VertStart,
        }

        private enum PictItem
            : int
        {
            Color = 0,
            Tint,
            Brightness,
            Contrast,
            Detail,
            HorzPosition,
            VertPositon,
            HorzSize,
            VertSize,
            Zoom
        }

        /// <summary>
        /// Delegate type for a callback that takes no arguments and returns nothing.
        /// </summary>
        private delegate void SaveConfigurationCallback();

        private enum ScanOutpStandard
            : int
        {
            /// <summary>
            /// Ntsc is 0 and Pal is 1.
            /// </summary>
            Ntsc = 0,
            Pal
        }

        private enum ScanPictItem
            : int
        {
            HorzPosition = 0,
            VertPositon,
            HorzSize,
            VertSize
        }

        private enum ViewPortWindow
            : int
        {
            /// <summary>
            /// Program is the only member and is 0.
            /// </summary>
            Program = 0
        }
    }
}
