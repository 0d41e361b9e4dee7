// Stand-in for Lanterex.Communication.FileTransfer.TransferItem of the maker's device communication
// library: a queued file and its device.
namespace Lanterex.Communication.FileTransfer
{
    public class TransferItem
    {
        public TransferItem(LanterexDevice device, LanterexFile file)
        {
            Device = device;
            File = file;
        }

        public LanterexDevice Device { get; private set; }

        public LanterexFile File { get; private set; }
    }
}
