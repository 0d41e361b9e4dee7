/*
 * Handler signatures for extended sub-item events, including end of editing.
 */
using System.Windows.Forms;


namespace DeviceCtrlLibrary
{
    public delegate void ExtendedSubItemEventHandler(object sender, ExtendedSubItemEventArgs e);

    public delegate void ExtendedSubItemEndEditingEventHandler(object sender, ExtendedSubItemEndEditingEventArgs e);
}
