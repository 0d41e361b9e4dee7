/*
 * Writes integers as separate bytes, most significant first, with an option to leave some bytes
 * unencrypted. The byte-level Write, WriteUnencrypted and Seed methods are virtual and return 0
 * here, so output only happens in a class that overrides them.
 */
namespace Lanterex.Drivers.Catalog
{
    public class IRSaveStream
    {
        /// <summary>
        /// Encryption flag given at construction; it is stored and returned as it is, and the write
        /// helpers do not consult it.
        /// </summary>
        protected int mIsEncrypted;

        public IRSaveStream(int isEncrypted)
        {
            mIsEncrypted = isEncrypted;
        }

        public int IsEncrypted()
        {
            return mIsEncrypted;
        }

        protected virtual int Write(long value)
        {
            return 0;
        }

        protected virtual int WriteUnencrypted(int value)
        {
            return 0;
        }

        protected virtual int Write(object pSrc, int length)
        {
            return 0;
        }

        protected virtual int Seed(int encryptionSeed)
        {
            return 0;
        }

        /// <summary>
        /// Sends bits 8–15 and then bits 0–7 through Write, so 0x1234 goes out as 0x12 then 0x34.
        /// Only the second call's result is returned.
        /// </summary>
        private int WriteLEShort(int value)
        {
            Write((long)((value & 65280) >> 8));
            return Write((long)(value & 255));
        }

        private int WriteLELong(int value)
        {
            // The mask is a long, so the top byte comes out in the range 0–255 even for negative
            // ints after sign extension.
            Write((value & 4278190080L) >> 24);
            Write((long)((value & 16711680) >> 16));
            Write((long)((value & 65280) >> 8));
            return Write((long)(value & 255));
        }

        /// <summary>
        /// The high byte always goes out unencrypted. The low byte does too only when
        /// allBytesUnencrypted is positive; otherwise it goes through Write.
        /// </summary>
        private int WriteUnencryptedLEShort(int value, int allBytesUnencrypted)
        {
            WriteUnencrypted((value & 65280) >> 8);
            value &= 255;
            if (allBytesUnencrypted > 0)
            {
                return WriteUnencrypted(value);
            }
            return Write((long)value);
        }

        /// <summary>
        /// With allBytesUnencrypted 0, only the first of the four bytes is written unencrypted: the
        /// upper half's low byte and both lower bytes go through Write. With a positive flag, all
        /// four are unencrypted.
        /// </summary>
        private int WriteUnencryptedLELong(int value, int allBytesUnencrypted)
        {
            WriteUnencryptedLEShort(value >> 16, allBytesUnencrypted);
            value &= 65535;
            if (allBytesUnencrypted > 0)
            {
                return WriteUnencryptedLEShort(value, 1);
            }
            return WriteLEShort(value);
        }
    }
}
