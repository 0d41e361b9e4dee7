// Stand-in for Lanterex.Communication.FileTransfer.LanterexFile of the maker's device communication
// library: one file to transfer, from a device path to a folder on this machine.
using System.IO;

namespace Lanterex.Communication.FileTransfer
{
    public class LanterexFile
    {
        /// <summary>
        /// sourceOnDevice: device path ("\dir\name"); destinationFolder: folder on this machine.
        /// </summary>
        public LanterexFile(string sourceOnDevice, string destinationFolder)
        {
            SourcePath = sourceOnDevice;
            DestinationFolder = destinationFolder;
        }

        public string SourcePath { get; private set; }

        public string DestinationFolder { get; private set; }

        /// <summary>
        /// Name of the file without its device folder.
        /// </summary>
        public string SourceFileName
        {
            get { return SourcePath.Substring(SourcePath.LastIndexOf('\\') + 1); }
        }

        /// <summary>
        /// Path of the copy on this machine.
        /// </summary>
        public string DestinationPath
        {
            get { return Path.Combine(DestinationFolder, SourceFileName); }
        }
    }
}
