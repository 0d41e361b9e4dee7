// Stand-in for Lanterex.IO.Compression.Archiver.ArchiverException of the maker's compression library:
// the error an archive raises when it cannot be opened or read (bad archive, wrong password).
using System;

namespace Lanterex.IO.Compression.Archiver
{
    /// <summary>
    /// Raised when an archive cannot be opened or an entry cannot be read.
    /// </summary>
    [Serializable]
    public class ArchiverException : Exception
    {
        public ArchiverException(string message)
            : base(message)
        {
        }

        public ArchiverException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
