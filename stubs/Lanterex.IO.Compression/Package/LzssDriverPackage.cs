// Stand-in for Lanterex.IO.Compression.Package.LzssDriverPackage of the maker's compression library:
// a driver package (an LzssPackage) opened from a file or a stream, its members listed and extracted.
using System;
using System.IO;

namespace Lanterex.IO.Compression.Package
{
    public class LzssDriverPackage : LzssPackage
    {
        /// <summary>
        /// The members of an open package.
        /// </summary>
        public class Files
        {
            private readonly LzssDriverPackage package;

            internal Files(LzssDriverPackage package)
            {
                this.package = package;
            }

            public int Count
            {
                get { return package.members.Count; }
            }

            public LzssPackage.PackageFile this[int index]
            {
                get { return package.members[index]; }
            }

            /// <summary>
            /// Content of the member at index.
            /// </summary>
            public byte[] Extract(int index)
            {
                return Decode(package.members[index]);
            }

            /// <summary>
            /// Content of the named member (name compared without case), or null when the package
            /// holds none.
            /// </summary>
            public byte[] Extract(string filename)
            {
                string wanted = filename.TrimEnd('\0');
                foreach (LzssPackage.PackageFile file in package.members)
                {
                    if (string.Equals(file.Filename, wanted, StringComparison.OrdinalIgnoreCase))
                    {
                        return Decode(file);
                    }
                }
                return null;
            }
        }

        private readonly Files archiveFiles;

        public LzssDriverPackage()
        {
            archiveFiles = new Files(this);
        }

        public Files ArchiveFiles
        {
            get { return archiveFiles; }
        }

        /// <summary>
        /// Opens the package file; throws when it cannot be read or is no package.
        /// </summary>
        public bool Open(string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                return Open(stream);
            }
        }

        /// <summary>
        /// Opens the package held in a stream; throws InvalidDataException when it is no package.
        /// </summary>
        public bool Open(Stream stream)
        {
            Load(stream);
            return true;
        }

        /// <summary>
        /// Forgets the members of the open package.
        /// </summary>
        public void Close()
        {
            members.Clear();
        }
    }
}
