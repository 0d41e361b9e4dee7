// Stand-in for Lanterex.Communication.FileTransfer.DeviceFileInfo of the maker's device communication
// library: a file on a device (the device stand-in lists a folder).
using System;

namespace Lanterex.Communication.FileTransfer
{
    public class DeviceFileInfo
    {
        public DeviceFileInfo(string name, string fullName, long length, DateTime lastModifiedTime)
        {
            Name = name;
            FullName = fullName;
            Length = length;
            LastModifiedTime = lastModifiedTime;
        }

        /// <summary>
        /// File name, e.g. "drv.pke".
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Path on the device, e.g. "\drivers\drv.pke".
        /// </summary>
        public string FullName { get; private set; }

        public long Length { get; private set; }

        public DateTime LastModifiedTime { get; private set; }
    }
}
