// Stand-in for Lanterex.IO.Compression.Archiver.BaseArchiver of the maker's compression library:
// the archive base class that opens an archive file and extracts entries below a base folder.
using System;
using System.IO;

namespace Lanterex.IO.Compression.Archiver
{
    /// <summary>
    /// An archive opened from a file or a stream; entries are extracted below BaseDir.
    /// </summary>
    public abstract class BaseArchiver
    {
        /// <summary>
        /// Path of the archive file opened by OpenArchive(FileMode, FileAccess).
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Folder that ExtractFiles writes into, keeping each entry's folders.
        /// </summary>
        public string BaseDir { get; set; }

        /// <summary>
        /// Opens the archive file named by FileName.
        /// </summary>
        public void OpenArchive(FileMode mode, FileAccess access)
        {
            Stream stream;
            try
            {
                stream = new FileStream(FileName, mode, access);
            }
            catch (Exception e)
            {
                throw new ArchiverException(e.Message, e);
            }
            OpenArchive(stream, true);
        }

        /// <summary>
        /// Opens the archive held in a stream; ownsStream closes the stream with the archive.
        /// </summary>
        public abstract void OpenArchive(Stream stream, bool ownsStream);

        /// <summary>
        /// Extracts every entry whose name matches the mask (e.g. "drivers\*.*") below BaseDir.
        /// </summary>
        public abstract void ExtractFiles(string mask);

        /// <summary>
        /// Closes the archive and, when it owns it, its stream.
        /// </summary>
        public abstract void CloseArchive();
    }
}
