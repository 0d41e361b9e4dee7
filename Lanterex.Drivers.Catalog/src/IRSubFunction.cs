/*
 * Holds one sub-function read from a load stream: a control byte, a frequency divider, a time
 * granularity, up to fifteen time values and a list of selector bytes split into header and
 * repeating parts, followed by a checksum. Each stream constructor reads these fields in that
 * fixed order, then stores the values through SetTimeValues and SetTimeSelectors. The Query
 * methods expose the stored fields. The Acquire methods turn selectors into cycle counts by
 * pairing two time values and scaling by the granularity.
 */
namespace Lanterex.Drivers.Catalog
{
    [System.Serializable]
    public class IRSubFunction
    {
        public IRSubFunction()
        {
        }

        public IRSubFunction(IRSubFunction source)
        {
        }

        /// <summary>
        /// Reads in order: one value through ReadUnencrypted, whose result is not kept; the control
        /// byte; two big-endian shorts for the divider and granularity; header length, repeat
        /// length and the counts byte; then the time values and selectors; and last the checksum.
        /// </summary>
        public IRSubFunction(IPLIrLoadFile stream)
        {
            mpTimeValues = null;
            mpTimeSelectors = null;
            mTimeCount = 0;
            mSelectorCount = 0;
            stream.ReadUnencrypted();
            mControlInfo = (char)stream.Read();
            mFrequencyDiv = (ushort)stream.ReadBEShort();
            mTimeValueGranularity = (ushort)stream.ReadBEShort();
            mHeaderLength = (char)stream.Read();
            mRepeatLength = (char)stream.Read();
            mTimeRepeatCounts = (char)stream.Read();
            // The low four bits give the time count, 0 to 15, so the 16-entry buffer always fits;
            // a counts byte of 0x23 gives three time values.
            int timeCount = mTimeRepeatCounts & 15;
            if (timeCount > 0)
            {
                ushort[] pvalues = new ushort[16];
                
                for (int i = 0; i < timeCount; i++)
                {
                    pvalues[i] = (ushort)stream.ReadBEShort();
                }
                // Selectors are read only when there is at least one time value. Time values and
                // selectors are stored only when the header and repeat lengths together give at
                // least one selector; otherwise both stay empty and their counts stay 0.
                int selectorCount = mHeaderLength + mRepeatLength;
                if (selectorCount > 0)
                {
                    byte[] pSelectors = new byte[selectorCount];
                    if (pSelectors != null)
                    {
                        stream.Read(pSelectors, selectorCount);
                        SetTimeValues(pvalues, timeCount);
                        SetTimeSelectors(pSelectors, selectorCount);
                    }
                }
            }
            mChecksum = (char)stream.Read();
        }

        /// <summary>
        /// Same field order as the file constructor; only the selector encoding differs.
        /// </summary>
        public IRSubFunction(IPLIrLoadStream stream)
        {
            mpTimeValues = null;
            mpTimeSelectors = null;
            mTimeCount = 0;
            mSelectorCount = 0;
            stream.ReadUnencrypted();
            mControlInfo = (char)stream.Read();
            mFrequencyDiv = (ushort)stream.ReadBEShort();
            mTimeValueGranularity = (ushort)stream.ReadBEShort();
            mHeaderLength = (char)stream.Read();
            mRepeatLength = (char)stream.Read();
            mTimeRepeatCounts = (char)stream.Read();
            int timeCount = mTimeRepeatCounts & 15;
            if (timeCount > 0)
            {
                ushort[] pvalues = new ushort[16];
                for (int i = 0; i < timeCount; i++)
                {
                    pvalues[i] = (ushort)stream.ReadBEShort();
                }
                int selectorCount = mHeaderLength + mRepeatLength;
                if (selectorCount > 0)
                {
                    char[] pChars = new char[selectorCount];
                    // This stream format stores each selector as two bytes, so twice as many bytes
                    // are read and each pair is narrowed to one selector.
                    byte[] pSelectors = new byte[selectorCount * 2];
                    if (pChars != null)
                    {
                        stream.Read(pSelectors, selectorCount * 2);
                        // BlockCopy copies raw bytes, so each char is built in machine byte order.
                        // On a little-endian machine, the cast to byte below keeps the first byte
                        // of each pair.
                        System.Buffer.BlockCopy(pSelectors, 0, pChars, 0, pSelectors.Length);
                        SetTimeValues(pvalues, timeCount);
                        byte[] selectors = new byte[selectorCount];
                        for (int i = 0; i < selectorCount; i++)
                        {
                            selectors[i] = (byte)pChars[i];
                        }
                        SetTimeSelectors(selectors, selectorCount);
                    }
                }
            }
            mChecksum = (char)stream.Read();
        }

        public int IsExactMatch(IRSubFunction Source)
        {
            return 1;
        }

        public int Matches(IRSubFunction pSource, float marginOfError, float dividerMarginOfError)
        {
            return 1;
        }

        /// <summary>
        /// Copies the stored checksum out through pChecksum. Returns 1 only when it equals the
        /// character '4', otherwise 0.
        /// </summary>
        public int IsValid(ref char pChecksum)
        {
            pChecksum = mChecksum;
            return mChecksum == '4' ? 1 : 0;
        }

        private void SetTimeValueGranularity(ushort granularity)
        {
            mTimeValueGranularity = granularity;
        }

        private void SetControlInfoByte(char bitField)
        {
            mControlInfo = bitField;
        }

        private void SetFrequencyDiv(ushort div)
        {
            mFrequencyDiv = div;
        }

        private void SetHeaderLength(char headerLength)
        {
            mHeaderLength = headerLength;
        }

        private void SetRepeatingLength(char repeatingLength)
        {
            mRepeatLength = repeatingLength;
        }

        private void SetRepeatAndTimeCounts(char counts)
        {
            mTimeRepeatCounts = counts;
        }

        /// <summary>
        /// Copies the whole source array, 16 entries when called from the constructors, but
        /// mTimeCount limits which of them QueryTimeValue returns.
        /// </summary>
        private void SetTimeValues(ushort[] Values, int count)
        {
            if (mpTimeValues != null)
            {
                mpTimeValues = null;
            }
            mTimeCount = 0;
            if (Values != null && count > 0)
            {
                mTimeCount = count;
                mpTimeValues = new ushort[Values.Length];
                if (mpTimeValues != null)
                {
                    System.Buffer.BlockCopy(Values, 0, mpTimeValues, 0, Values.Length * sizeof(ushort));
                }
            }
        }

        /// <summary>
        /// Copies exactly count bytes. A null array or a count of 0 leaves no selectors and
        /// mSelectorCount at 0.
        /// </summary>
        private void SetTimeSelectors(byte[] Values, int count)
        {
            if (mpTimeSelectors != null)
            {
                mpTimeSelectors = null;
            }
            mSelectorCount = 0;
            if (Values != null && count > 0)
            {
                mSelectorCount = count;
                mpTimeSelectors = new byte[mSelectorCount];
                if (mpTimeSelectors != null)
                {
                    System.Buffer.BlockCopy(Values, 0, mpTimeSelectors, 0, mSelectorCount);
                }
            }
        }

        public ushort QueryTimeValueGranularity()
        {
            return mTimeValueGranularity;
        }

        public int QueryTimeCount()
        {
            return mTimeCount;
        }

        public int QuerySelectorCount()
        {
            return mSelectorCount;
        }

        public char QueryControlInfo()
        {
            return mControlInfo;
        }

        public ushort QueryFrequencyDiv()
        {
            return mFrequencyDiv;
        }

        public char QueryRepeatAndTimeCounts()
        {
            return mTimeRepeatCounts;
        }

        public char QueryHeaderLength()
        {
            return mHeaderLength;
        }

        public char QueryRepeatingLength()
        {
            return mRepeatLength;
        }

        /// <summary>
        /// An out-of-range index returns 0 instead of throwing. AcquireCycleCount relies on this
        /// when a selector nibble points past the time count.
        /// </summary>
        public ushort QueryTimeValue(int index)
        {
            if (mpTimeValues != null && index >= 0 && index < mTimeCount)
            {
                return mpTimeValues[index];
            }
            return 0;
        }

        public byte QueryTimeSelector(int index)
        {
            if (mpTimeSelectors != null && index >= 0 && index < mSelectorCount)
            {
                return mpTimeSelectors[index];
            }
            return 0;
        }

        /// <summary>
        /// Divides 66,000,000 by the stored divider, so a divider of 1650 gives 40000. A divider of
        /// 0 returns 0 instead of dividing.
        /// </summary>
        public int QueryCarrier()
        {
            if(mFrequencyDiv > 0) {
                int ret = 66000000 / mFrequencyDiv;
                return ret;
            }
            return 0;
        }

        /// <summary>
        /// The selector's high nibble indexes the on time and the low nibble the off time. With
        /// selector 0x21, time value 2 = 10, time value 1 = 20 and granularity 8, it sets on 10 and
        /// off 20 and returns (10 + 20) * 8 = 240. An invalid index returns 0 and leaves both ref
        /// values untouched.
        /// </summary>
        public int AcquireCycleCount(int index, ref int pOnCount, ref int pOffCount)
        {
            int ret = 0;
            if (mpTimeSelectors != null && index >= 0 && index < mSelectorCount)
            {
                int selector = mpTimeSelectors[index];
                int onTimeIndex = selector >> 4;
                int offTimeIndex = selector & 15;
                int onCount = QueryTimeValue(onTimeIndex);
                int offCount = QueryTimeValue(offTimeIndex);
                pOnCount = onCount;
                pOffCount = offCount;
                ret = onCount + offCount;
                ret *= mTimeValueGranularity;
            }
            return ret;
        }

        /// <summary>
        /// Sums the cycle counts of selectors 0 to mHeaderLength - 1; indexes at or past
        /// mSelectorCount add 0.
        /// </summary>
        public int AcquireHeaderCycleCount()
        {
            int ret = 0;
            if (mpTimeSelectors != null)
            {
                int pOn = 0;
                int pOff = 0;
                for (int index = 0; index < mHeaderLength; index++) {
                ret += AcquireCycleCount(index, ref pOn, ref pOff);
                }
            }
            return ret;
        }

        /// <summary>
        /// Sums the selectors from mHeaderLength to the end, which is the repeat part.
        /// </summary>
        public int AcquireRepeatingCycleCount()
        {
            int ret = 0;
            if (mpTimeSelectors != null)
            {
                int pOn = 0;
                int pOff = 0;
                for (int index = mHeaderLength; index < mSelectorCount; index++)
                {
                    ret += AcquireCycleCount(index, ref pOn, ref pOff);
                }
            }
            return ret;
        }

        private int AcquireCycleCount()
        {
            int ret = AcquireHeaderCycleCount();
            ret += AcquireRepeatingCycleCount();
            return ret;
        }

        /// <summary>
        /// Adds 10 fixed bytes, two per time value and one per selector; three time values with
        /// header 2 and repeat 4 give 10 + 6 + 6 = 22.
        /// </summary>
        public int QueryMarshalSize()
        {
            int ret = 10;
            ret += (mTimeRepeatCounts & 15) * 2;
            ret += mHeaderLength + mRepeatLength;
            return ret;
        }

        public int Marshal(IRSaveStream pStream)
        {
            return 0;
        }

        /// <summary>
        /// The header length, repeat length, counts byte and checksum are single stream bytes held
        /// as char.
        /// </summary>
        private char mControlInfo;
        private ushort mFrequencyDiv;
        private ushort mTimeValueGranularity;
        private char mHeaderLength;
        private char mRepeatLength;
        private char mTimeRepeatCounts;
        private ushort[] mpTimeValues;
        private byte[] mpTimeSelectors;
        private int mTimeCount;
        private int mSelectorCount;
        private char mChecksum;
    }
}
