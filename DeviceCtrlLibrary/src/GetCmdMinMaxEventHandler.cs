/*
 * Takes CmdMinMaxEventArgs by ref, so handlers can pass values back.
 */
namespace DeviceCtrlLibrary
{
    public delegate void GetCmdMinMaxEventHandler(object sender, ref CmdMinMaxEventArgs evt);
}
