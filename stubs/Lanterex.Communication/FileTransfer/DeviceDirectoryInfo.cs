// Stands in for Lanterex.Communication.FileTransfer.DeviceDirectoryInfo of the maker's device
// communication library: a directory on a device. The device control panels only name it as the
// return type of their GetDeviceDirectory event; no member of it is used.
namespace Lanterex.Communication.FileTransfer
{
    public class DeviceDirectoryInfo
    {
    }
}
