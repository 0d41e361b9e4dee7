/*
 * Flags are the ASCII bytes '0' and '1', the same as FoxBox_PowerCageDevices.PresetFlag.
 */
namespace DeviceCtrlLibrary.RGB300
{
    public static class PresetFlag
    {
        public const byte OFF = (byte)'0'; // 0x30
        public const byte ON  = (byte)'1'; // 0x31
    }
}
