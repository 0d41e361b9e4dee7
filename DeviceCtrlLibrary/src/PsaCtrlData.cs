/*
 * PsaCtrlData extends CtrlData by passing the input and output arrays straight to the base
 * constructor. It adds a set of integer settings, each starting at -1, and a 16-byte user preset
 * buffer. Each property stores or returns its value without any check or side effect.
 * IsValidUserPreset range-checks a preset number on its own and does not look at the buffer.
 */
namespace DeviceCtrlLibrary
{
    public class PsaCtrlData : CtrlData
    {
        public PsaCtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps)
            : base(devInps, devOutps)
        {
        }

        /// <summary>
        /// Each of these fields starts at -1 until its property is set. The setters accept any int,
        /// so -1 or any other value can be stored back.
        /// </summary>
        private int annotationDisplay = -1;
        private int cursorDisplay = -1;
        private int menuDisplay = -1;
        private int menuDuration = -1;
        private int osdClockHorzPosition = -1;
        private int osdClockVertPosition = -1;
        private int osdClockDisplayMode = -1;
        private int osdCaptureMode = -1;
        private int dropShadow = -1;

        /// <summary>
        /// Default buffer of 16 zeroed bytes. The valid preset range of 1 to 16 gives the same
        /// count.
        /// </summary>
        private byte[] userPresets = new byte[16];

        public int AnnotationDisplay
        {
            set
            {
                annotationDisplay = value;
            }
            get
            {
                return annotationDisplay;
            }
        }

        public int CursorDisplay
        {
            set
            {
                cursorDisplay = value;
            }
            get
            {
                return cursorDisplay;
            }
        }

        public int MenuDisplay
        {
            set
            {
                menuDisplay = value;
            }
            get
            {
                return menuDisplay;
            }
        }

        public int MenuDuration
        {
            set
            {
                menuDuration = value;
            }
            get
            {
                return menuDuration;
            }
        }

        public int OsdClockHorzPosition
        {
            set
            {
                osdClockHorzPosition = value;
            }
            get
            {
                return osdClockHorzPosition;
            }
        }

        public int OsdClockVertPosition
        {
            set
            {
                osdClockVertPosition = value;
            }
            get
            {
                return osdClockVertPosition;
            }
        }

        public int OsdClockDisplayMode
        {
            set
            {
                osdClockDisplayMode = value;
            }
            get
            {
                return osdClockDisplayMode;
            }
        }

        public int OsdCaptureMode
        {
            set
            {
                osdCaptureMode = value;
            }
            get
            {
                return osdCaptureMode;
            }
        }

        public int DropShadow
        {
            set
            {
                dropShadow = value;
            }
            get
            {
                return dropShadow;
            }
        }

        /// <summary>
        /// Check for validity of the user preset number
        /// </summary>
        /// <param name="nPreset">User preset number</param>
        /// <returns>Valid or not</returns>
        public bool IsValidUserPreset(int nPreset)
        {
            // The false start value is overwritten in both branches below.
            bool returnValue = false;

            // Both bounds are inclusive. For example, 1 and 16 pass, while 0, 17 and any negative
            // number fail.
            if ((1 <= nPreset) && (nPreset <= 16))
            {
                returnValue = true;
            }
            else
            {
                returnValue = false;
            }

            return returnValue;
        }

        /// <summary>
        /// The getter hands out the stored array itself, so writing into the returned array changes
        /// this object's presets. The setter keeps whatever reference it is given, with no length
        /// or null check.
        /// </summary>
        public byte[] UserPresetsArray
        {
            get
            {
                return userPresets;
            }
            set
            {
                userPresets = value;
            }
        }
    }
}
