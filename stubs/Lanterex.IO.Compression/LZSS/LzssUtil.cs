// Stand-in for Lanterex.IO.Compression.LZSS.LzssUtil of the maker's compression library: LZSS coding
// (4096-byte ring buffer, matches of 3 to 18 bytes, one flag byte before each group of eight items,
// bit set = literal byte, clear = 12-bit ring position and 4-bit length).
using System;
using System.IO;

namespace Lanterex.IO.Compression.LZSS
{
    public static class LzssUtil
    {
        private const int N = 4096;
        private const int F = 18;
        private const int THRESHOLD = 2;

        /// <summary>
        /// Decodes LZSS data; null in, null out.
        /// </summary>
        public static byte[] Decode(byte[] data)
        {
            if (data == null)
            {
                return null;
            }
            byte[] ring = new byte[N];
            for (int k = 0; k < N - F; k++)
            {
                ring[k] = 0x20;
            }
            int r = N - F;
            int flags = 0;
            int pos = 0;
            MemoryStream output = new MemoryStream(data.Length * 2);
            while (true)
            {
                flags >>= 1;
                if ((flags & 0x100) == 0)
                {
                    if (pos >= data.Length)
                    {
                        break;
                    }
                    flags = data[pos++] | 0xFF00;
                }
                if ((flags & 1) != 0)
                {
                    if (pos >= data.Length)
                    {
                        break;
                    }
                    byte c = data[pos++];
                    output.WriteByte(c);
                    ring[r] = c;
                    r = (r + 1) & (N - 1);
                }
                else
                {
                    if (pos + 1 >= data.Length)
                    {
                        break;
                    }
                    int i = data[pos++];
                    int j = data[pos++];
                    i |= (j & 0xF0) << 4;
                    j = (j & 0x0F) + THRESHOLD;
                    for (int k = 0; k <= j; k++)
                    {
                        byte c = ring[(i + k) & (N - 1)];
                        output.WriteByte(c);
                        ring[r] = c;
                        r = (r + 1) & (N - 1);
                    }
                }
            }
            return output.ToArray();
        }

        /// <summary>
        /// Encodes data so that Decode gives it back (used to make packages and update catalogs).
        /// </summary>
        public static byte[] Encode(byte[] data)
        {
            MemoryStream output = new MemoryStream();
            int[] head = new int[1 << 16];
            int[] prev = new int[data.Length];
            for (int k = 0; k < head.Length; k++)
            {
                head[k] = -1;
            }
            byte[] group = new byte[1 + 8 * 2];
            int groupLength = 1;
            int items = 0;
            int p = 0;
            while (p < data.Length)
            {
                int bestLength = 0;
                int bestSource = 0;
                if (p + THRESHOLD < data.Length)
                {
                    int steps = 0;
                    for (int s = head[Hash(data, p)]; s >= 0 && p - s <= N - F && steps < 256; s = prev[s], steps++)
                    {
                        int length = 0;
                        while (length < F && p + length < data.Length && data[s + length] == data[p + length])
                        {
                            length++;
                        }
                        if (length > bestLength)
                        {
                            bestLength = length;
                            bestSource = s;
                            if (length == F)
                            {
                                break;
                            }
                        }
                    }
                }
                int advance;
                if (bestLength > THRESHOLD)
                {
                    int ringPos = (N - F + bestSource) & (N - 1);
                    group[groupLength++] = (byte)(ringPos & 0xFF);
                    group[groupLength++] = (byte)(((ringPos >> 4) & 0xF0) | (bestLength - (THRESHOLD + 1)));
                    advance = bestLength;
                }
                else
                {
                    group[0] |= (byte)(1 << items);
                    group[groupLength++] = data[p];
                    advance = 1;
                }
                for (int k = 0; k < advance; k++, p++)
                {
                    if (p + THRESHOLD < data.Length)
                    {
                        int h = Hash(data, p);
                        prev[p] = head[h];
                        head[h] = p;
                    }
                }
                if (++items == 8)
                {
                    output.Write(group, 0, groupLength);
                    group[0] = 0;
                    groupLength = 1;
                    items = 0;
                }
            }
            if (items > 0)
            {
                output.Write(group, 0, groupLength);
            }
            return output.ToArray();
        }

        private static int Hash(byte[] data, int p)
        {
            return ((data[p] << 8) ^ (data[p + 1] << 4) ^ data[p + 2]) & 0xFFFF;
        }
    }
}
