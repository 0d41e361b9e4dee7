// Stand-in for Lanterex.IO.Compression.Package.LzssPackage of the maker's compression library: a
// package of LZSS-compressed member files. The maker's byte layout is not known; this one is
//   "LZPK", int32 member count, then per member: int32 name length, UTF-8 name,
//   int64 time stamp (seconds since 1970, UTC), int64 size, int32 coded length, LZSS-coded bytes
// (all integers little-endian). Write makes such a package.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Lanterex.IO.Compression.LZSS;

namespace Lanterex.IO.Compression.Package
{
    public class LzssPackage
    {
        private static readonly byte[] Magic = Encoding.ASCII.GetBytes("LZPK");
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// One member of a package.
        /// </summary>
        public class PackageFile
        {
            internal byte[] codedData;

            internal PackageFile(string filename, DateTime timestamp, long uncompressedSize, byte[] codedData)
            {
                Filename = filename;
                Timestamp = timestamp;
                UncompressedSize = uncompressedSize;
                this.codedData = codedData;
            }

            /// <summary>
            /// Full member name, e.g. "drv.xml".
            /// </summary>
            public string Filename { get; private set; }

            /// <summary>
            /// Member name without its extension, e.g. "drv".
            /// </summary>
            public string Name
            {
                get { return Path.GetFileNameWithoutExtension(Filename); }
            }

            /// <summary>
            /// Extension with its dot, e.g. ".xml".
            /// </summary>
            public string Extension
            {
                get { return Path.GetExtension(Filename); }
            }

            /// <summary>
            /// Last write time of the member (local time).
            /// </summary>
            public DateTime Timestamp { get; private set; }

            public long UncompressedSize { get; private set; }
        }

        protected List<PackageFile> members = new List<PackageFile>();

        /// <summary>
        /// Reads the package table; throws InvalidDataException when the data is not a package.
        /// </summary>
        protected void Load(Stream stream)
        {
            List<PackageFile> files = new List<PackageFile>();
            try
            {
                BinaryReader reader = new BinaryReader(stream);
                byte[] magic = reader.ReadBytes(Magic.Length);
                if (magic.Length != Magic.Length || Encoding.ASCII.GetString(magic) != "LZPK")
                {
                    throw new InvalidDataException("The data is not an LZSS package.");
                }
                int count = reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    string name = Encoding.UTF8.GetString(ReadExactly(reader, reader.ReadInt32()));
                    DateTime timestamp = Epoch.AddSeconds(reader.ReadInt64()).ToLocalTime();
                    long size = reader.ReadInt64();
                    byte[] coded = ReadExactly(reader, reader.ReadInt32());
                    files.Add(new PackageFile(name, timestamp, size, coded));
                }
            }
            catch (EndOfStreamException e)
            {
                throw new InvalidDataException("The LZSS package is truncated.", e);
            }
            catch (ArgumentOutOfRangeException e)
            {
                throw new InvalidDataException("The LZSS package is damaged.", e);
            }
            members = files;
        }

        /// <summary>
        /// Decodes a member; throws InvalidDataException when its size does not match.
        /// </summary>
        protected static byte[] Decode(PackageFile file)
        {
            byte[] data = LzssUtil.Decode(file.codedData);
            if (data.LongLength != file.UncompressedSize)
            {
                throw new InvalidDataException("The package member " + file.Filename + " is damaged.");
            }
            return data;
        }

        /// <summary>
        /// Writes a package holding the given members, each stamped with timestamp.
        /// </summary>
        public static void Write(Stream output, IEnumerable<KeyValuePair<string, byte[]>> files, DateTime timestamp)
        {
            List<KeyValuePair<string, byte[]>> list = new List<KeyValuePair<string, byte[]>>(files);
            BinaryWriter writer = new BinaryWriter(output);
            writer.Write(Magic);
            writer.Write(list.Count);
            foreach (KeyValuePair<string, byte[]> file in list)
            {
                byte[] name = Encoding.UTF8.GetBytes(file.Key);
                byte[] coded = LzssUtil.Encode(file.Value);
                writer.Write(name.Length);
                writer.Write(name);
                writer.Write((long)(timestamp.ToUniversalTime() - Epoch).TotalSeconds);
                writer.Write(file.Value.LongLength);
                writer.Write(coded.Length);
                writer.Write(coded);
            }
            writer.Flush();
        }

        private static byte[] ReadExactly(BinaryReader reader, int count)
        {
            byte[] bytes = reader.ReadBytes(count);
            if (bytes.Length != count)
            {
                throw new EndOfStreamException();
            }
            return bytes;
        }
    }
}
