/*
 * Delegates passing a control, one with a rectangle, to a callback.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public delegate void ScreenUpdateDelegate(Control cont, Rectangle rect);

    public delegate void SelectedControlDelegate(Control cont);
}
