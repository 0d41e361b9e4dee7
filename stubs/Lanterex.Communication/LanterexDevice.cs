// Stand-in for Lanterex.Communication.LanterexDevice of the maker's device communication library:
// a device whose file system is a folder on this machine.
using System.Collections.Generic;
using System.IO;
using Lanterex.Communication.FileTransfer;

namespace Lanterex.Communication
{
    public class LanterexDevice
    {
        /// <summary>
        /// Connection state of a device.
        /// </summary>
        public enum DeviceState
        {
            NoSSL,
            Disconnected
        }

        /// <summary>
        /// folder: the folder standing for the device's file system.
        /// </summary>
        public LanterexDevice(string folder)
        {
            Folder = folder;
        }

        /// <summary>
        /// The folder standing for the device's file system.
        /// </summary>
        public string Folder { get; private set; }

        /// <summary>
        /// Every file on the device, named by device paths ("\dir\name").
        /// </summary>
        public DeviceFileInfo[] GetFiles()
        {
            List<DeviceFileInfo> files = new List<DeviceFileInfo>();
            string root = Path.GetFullPath(Folder).TrimEnd(Path.DirectorySeparatorChar);
            foreach (string path in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                FileInfo info = new FileInfo(path);
                string devicePath = path.Substring(root.Length).Replace(Path.DirectorySeparatorChar, '\\');
                files.Add(new DeviceFileInfo(info.Name, devicePath, info.Length, info.LastWriteTime));
            }
            return files.ToArray();
        }

        /// <summary>
        /// Path on this machine of a device path.
        /// </summary>
        internal string LocalPath(string devicePath)
        {
            return Path.Combine(Folder, devicePath.TrimStart('\\').Replace('\\', Path.DirectorySeparatorChar));
        }

        public override string ToString()
        {
            return Folder;
        }
    }
}
