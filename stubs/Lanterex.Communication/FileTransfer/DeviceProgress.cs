// Stand-in for Lanterex.Communication.FileTransfer.DeviceProgress of the maker's device communication
// library: the file a device transfer is working on.
namespace Lanterex.Communication.FileTransfer
{
    public class DeviceProgress
    {
        public DeviceProgress(LanterexDevice device, string currentFileName)
        {
            Device = device;
            CurrentFileName = currentFileName;
        }

        public LanterexDevice Device { get; private set; }

        /// <summary>
        /// Device path of the file being transferred.
        /// </summary>
        public string CurrentFileName { get; private set; }
    }
}
