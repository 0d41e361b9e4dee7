/*
 * Handler for mouse-up that receives a rectangle argument.
 */
using System.Drawing;

namespace DeviceCtrlLibrary
{
    public delegate void MouseUpRectDelegate(Rectangle rect);
}
