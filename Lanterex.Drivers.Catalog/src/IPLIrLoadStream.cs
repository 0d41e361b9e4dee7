using System;
using System.IO;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// In-memory reader of an IR file that decrypts each byte using a running accumulator; the
    /// base of the file-backed IPLIrLoadFile.
    /// </summary>
    public class IPLIrLoadStream
    {
        protected string filename;
        protected long filesize;
        protected byte accumulator;
        protected bool isEncrypted;

        MemoryStream memorystream;

        public IPLIrLoadStream()
        {
            filename = "";
            filesize = 0;
            accumulator = 0;
            isEncrypted = true;
        }

        public IPLIrLoadStream(MemoryStream stream)
            : this()
        {
            memorystream = stream;
        }

        public virtual void Close()
        {
            memorystream = null;
        }

        /// <summary>
        /// Rewinds the stream for reading; non-zero when a stream is there.
        /// </summary>
        public virtual int Open()
        {
            if (memorystream == null)
                return 0;

            filesize = memorystream.Length;
            memorystream.Seek(0, SeekOrigin.Begin);
            return 1;
        }

        public virtual void SetPosition(long position)
        {
            memorystream.Position = position;
        }

        public virtual long QueryPosition()
        {
            return memorystream.Position;
        }

        public virtual int ReadUnencrypted()
        {
            int z = -1;
            if (memorystream != null)
            {
                // Still updates the accumulator, so a following encrypted read chains from this
                // byte.
                int b = memorystream.ReadByte();
                if (b < 0)
                    return -1;
                accumulator = (byte)b;
                z = accumulator;
            }
            return z;
        }

        /// <summary>
        /// Each plain byte is (previous byte + cipher byte) XOR 0x4d, kept to 8 bits.
        /// </summary>
        public virtual int Read()
        {
            int z = -1;
            if (memorystream != null)
            {
                int b = memorystream.ReadByte();
                if (b < 0)
                    return -1;
                byte x = (byte)b;
                int y = accumulator + (x & 0xff);
                y = y ^ 0x4d;
                accumulator = (byte)y;
                z = accumulator;
            }
            return z;
        }

        /// <summary>
        /// Zeros the target first, then returns the count actually read, or -1 when no stream is
        /// open.
        /// </summary>
        public virtual int Read(byte[] pTarget, int length)
        {
            if (memorystream != null)
            {
                int amt = 0;
                Utility.MemSet(ref pTarget, length, 0);
                amt = length;

                int i = 0;
                while (amt > 0)
                {
                    int temp = Read();
                    if (temp < 0)
                        break;

                    pTarget[i] = (byte)temp;
                    amt--;
                    i++;
                }

                amt = length - amt;
                return amt;
            }
            return -1;
        }

        /// <summary>
        /// Sets the running key; call after SetPosition and before reading.
        /// </summary>
        public virtual int Seed(int encryptionSeed)
        {
            accumulator = (byte)encryptionSeed;

            return (accumulator);
        }

        public virtual int ReadBEShort()
        {
            int x = (Read() << 8) | Read();
            return x;
        }

        public virtual int ReadBELong()
        {
            int x = (ReadBEShort() << 16) | (ReadBEShort());
            return x;
        }
    }
}
