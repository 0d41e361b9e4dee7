/*
 * PsaInput extends DeviceInput so that setting a video type recomputes the inherited capability
 * flags: color, horizontal/vertical start, pixel phase/total pixel and active pixel/line.
 * InpVidType and InpRealVidType apply the same rules, each to its own backing field. Both write
 * the same flags, so whichever setter runs last decides them. The InpVidStandard setter derives
 * isTint from the standard and from inpVidType as it is at that moment. For isTint to match the
 * current type, InpVidType must be set first.
 */
namespace DeviceCtrlLibrary
{
    internal class PsaInput : DeviceInput
    {
        /// <summary>
        /// PIP input numbers; INPUT_PIP_OFF is PIP off.
        /// </summary>
        public enum InputType
        {
            INPUT_PIP_OFF = 0,
            INPUT_1,
            INPUT_2,
            INPUT_3,
            INPUT_4,
            INPUT_5,
            INPUT_6,
            INPUT_7,
        }

        /// <summary>
        /// Backing field for InpRealVidType, starting at 0. Setting it leaves inpVidType unchanged.
        /// </summary>
        private int inpRealVidType = 0;
        public override int InpVidType
        {
            set
            {
                inpVidType = value;

                // Types 4, 5 and 6 mark the input as color. For example, type 3 clears isColor.
                if ((6 == inpVidType) || (5 == inpVidType) || (4 == inpVidType))
                {
                    isColor = true;
                }
                else
                {
                    isColor = false;
                }

                // Types 1 and 2 enable all three geometry flags. Any other type clears
                // horizontal/vertical start and pixel phase but keeps active pixel/line. For
                // example, type 3 ends with only isActivePixelLine true.
                if ((1 == inpVidType) || (2 == inpVidType))
                {
                    isHorzVertStart = true;
                    isPixPhaseTotalPixel = true;
                    isActivePixelLine = true;
                }
                else
                {
                    isHorzVertStart = false;
                    isPixPhaseTotalPixel = false;
                    if (9 == inpVidType)
                    {
                        isActivePixelLine = false;
                    }
                    else
                    {
                        isActivePixelLine = true;
                    }
                }

                return;
            }

            get
            {
                return inpVidType;
            }
        }

        public int InpRealVidType
        {
            set
            {
                // This overwrites the same inherited flags that the InpVidType setter writes.
                inpRealVidType = value;

                if ((6 == inpRealVidType) || (5 == inpRealVidType) || (4 == inpRealVidType))
                {
                    isColor = true;
                }
                else
                {
                    isColor = false;
                }

                if ((1 == inpRealVidType) || (2 == inpRealVidType))
                {
                    isHorzVertStart = true;
                    isPixPhaseTotalPixel = true;
                    isActivePixelLine = true;
                }
                else
                {
                    isHorzVertStart = false;
                    isPixPhaseTotalPixel = false;
                    // This test reads inpRealVidType, so type 9 also drops active pixel/line here.
                    if (9 == inpRealVidType)
                    {
                        isActivePixelLine = false;
                    }
                    else
                    {
                        isActivePixelLine = true;
                    }
                }
 
                return;
            }

            get
            {
                return inpRealVidType;
            }
        }

        public override int InpVidStandard
        {
            set
            {
                inpVidStandard = value;

                // isTint is true only for types 5 or 6 with standard 1 or 3. For example, type 5
                // with standard 1 gives true, while type 4 with standard 1 or type 6 with standard
                // 2 gives false.
                if ((6 == inpVidType) || (5 == inpVidType))
                {
                    if ((1 == inpVidStandard) || (3 == inpVidStandard))
                    {
                        isTint = true;
                    }
                    else
                    {
                        isTint = false;
                    }
                }
                else
                {
                    isTint = false;
                }

                return;
            }

            get
            {
                return inpVidStandard;
            }
        }
    }
}
