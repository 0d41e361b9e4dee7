/*
 * Reads a file byte by byte, either raw or decoded through a one-byte rolling accumulator that
 * every read method shares. Open must run before any read or position call, since it creates the
 * FileStream and records filesize; Close closes it. Seed sets the accumulator so a decoded run
 * starts from a known value, and the multi-byte readers build values from successive decoded
 * bytes.
 */
using System;
using System.IO;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    public  class IPLIrLoadFile : IPLIrLoadStream
    {
        FileStream filestream;

        public String Filename
        {
            set { filename = value; }
            get { return filename; }
        }

        public override void Close()
        {
            filestream.Close();
        }

        public override int Open()
        {
            int opened = 1;
            // File.OpenRead throws if the file is missing or unreadable; otherwise the method
            // returns 1.
            filestream = File.OpenRead(filename);
            filestream.Seek(0, SeekOrigin.End);
            filesize = filestream.Length;
            filestream.Seek(0, SeekOrigin.Begin);

            return opened;
        }

        public IPLIrLoadFile(string strFilename, bool bEncrypted)
        {
            filesize = 0;
            accumulator = 0;
            this.filename = strFilename;
            this.isEncrypted = bEncrypted;
        }

        public override void SetPosition(long position)
        {
            filestream.Position = position;
        }

        public override long QueryPosition()
        {
            return filestream.Position;
        }

        public override int ReadUnencrypted()
        {
            int z = -1;
            if (filestream != null)
            {
                int b = filestream.ReadByte();
                if (b < 0)
                    return -1;
                // Raw reads also update the accumulator, so a following decoded Read chains from
                // this byte.
                accumulator = (byte)b;
                z = accumulator;
            }
            return z;
        }

        public override int Read()
        {
            int z = -1;
            if (filestream != null)
            {
                int b = filestream.ReadByte();
                if (b < 0)
                    return -1;
                byte x = (byte)b;
                // Each output byte is (accumulator + input) XOR 0x4d, keeping the low byte, and
                // becomes the next accumulator; for example accumulator 0x10 and input 0x20 give
                // 0x30 ^ 0x4d = 0x7d. At end of file -1 is returned and the accumulator is
                // unchanged.
                int y = accumulator + (x & 0xff);
                y = y ^ 0x4d;
                accumulator = (byte)y;
                z = accumulator;
            }
            return z;
        }

        public override int Read(byte[] pTarget, int length)
        {
            if (filestream != null)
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

                amt = length - amt; //Length - Amt
                return amt;
            }
            return -1;
        }

        public override int Seed(int encryptionSeed)
        {
            accumulator = (byte)encryptionSeed;

            return (accumulator);
        }

        public override int ReadBEShort()
        {
            int x = (Read() << 8) | Read();
            return x;
        }

        public override int ReadBELong()
        {
            int x = (ReadBEShort() << 16) | (ReadBEShort());
            return x;
        }
    }

}
