// Stand-in for Lanterex.Communication.FileTransfer.FailedDevice of the maker's device communication
// library: a device whose transfer of a file failed, with the reason.
namespace Lanterex.Communication.FileTransfer
{
    public class FailedDevice
    {
        public FailedDevice(LanterexDevice device, LanterexFile file, string reason)
        {
            Device = device;
            File = file;
            Reason = reason;
        }

        public LanterexDevice Device { get; private set; }

        public LanterexFile File { get; private set; }

        public string Reason { get; private set; }
    }
}
