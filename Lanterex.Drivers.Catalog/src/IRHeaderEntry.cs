/*
 * Holds one typed header entry as an ID and a byte buffer. When set from an ID and bytes, IDs of
 * 0xf0 and above count as binary: 255 gets a 4-byte buffer, the rest store nothing, and lower IDs
 * go through Utility.gfcnTIPLIrSetString. The three-argument path instead sizes the buffer from an
 * explicit length.
 */
using System;
using System.Collections.Generic;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class IRHeaderEntry
    {
        private int mDataLength;
        private int mId;
        private byte[] mpStr;

        /// <summary>
        /// Reads length bytes from the stream into a new buffer and leaves the ID at 0; with length
        /// 0 or less the buffer stays null.
        /// </summary>
        public IRHeaderEntry(int length, IPLIrLoadFile stream)
        {
            mId = 0;
            mDataLength = 0;
            if (length > 0)
            {
                mDataLength = length;
                mpStr = new byte[length];
                System.Buffer.SetByte(mpStr,0,0x00);

                stream.Read(mpStr, length);
            }
        }

        public IRHeaderEntry(IRHeaderEntry source)
        {
            mId = 0;
            mDataLength = 0;
            // mDataLength is not copied; Set derives it again from the ID.
            Set(source.mId, source.mpStr);
        }

        public IRHeaderEntry(int Id, byte[] strName)
        {
            mId = 0;
            mDataLength = 0;
            Set(Id, strName);
        }

        public IRHeaderEntry(int Id, int Length, byte[] Data)
        {
            mId = 0;
            mDataLength = 0;
            Set(Id, Length, Data);
        }

        public String queryData()
        {
            return mpStr == null ? String.Empty : System.Text.Encoding.ASCII.GetString(mpStr);
        }

        public int QueryId()
        {
            return mId;
        }

        public void Set(int id, int length, byte[] strData)
        {
            mDataLength = 0;
            Set(id,length);
            if (strData.Length > 0)
            {
                // strData must not be longer than length, or CopyTo throws ArgumentException.
                strData.CopyTo(mpStr,0);
            }
        }

        public void Set(int id, byte[] strData)
        {
            mDataLength = 0;
            if (IsBinary(id) > 0)
            {
                int k;
                int j = id;
                if (j == 255)
                {
                    k = 4;
                }
                else
                {
                    k = 0;
                }

                // Binary IDs 0xf0 to 0xfe get k = 0 and store nothing, keeping the earlier buffer.
                if (k > 0)
                {
                    Set(id, k, strData);
                }
            }
            else
            {
                Utility.gfcnTIPLIrSetString(ref mpStr, strData);
            }

            mId = id;
        }

        public void Set(int id, int bufferSize)
        {
            String tempString = "";
            // Resets through the two-argument Set with ID 0 before assigning the real ID and a
            // zero-filled buffer of bufferSize bytes; with bufferSize 0 or less no new buffer is
            // allocated.
            Set(0, Convert.FromBase64String(tempString));
            mId = id;
            mDataLength = bufferSize;
            if (mDataLength > 0)
            {
                mpStr = new byte[mDataLength];
                Utility.MemSet(ref mpStr, mDataLength, 0x00);
            }
        }

        public int QueryDataLength()
        {
            int z = 0;
            if (mpStr != null)
            {
                z = mDataLength;
                // A non-positive stored length falls back to the buffer size; a null buffer gives
                // 0.
                if (z <= 0)//Should never be zero
                {
                    z = mpStr.Length;
                }
            }
            return z;
        }

        public int QueryMarshalSize()
        {
            // Returns 1 plus the data length, so an entry without a buffer counts as 1.
            int z = 1;
            if (mpStr != null)
            {
                z += QueryDataLength();
            }
            return z;
        }

        public int IsBinary()
        {
            if (mId >= 0xf0) //240
            {
                return (1);
            }
            return 0;
        }

        public int IsBinary(int id)
        {
            if (id >= 0xf0)
            {
                return (1);
            }

            return 0;
        }

    }
}
