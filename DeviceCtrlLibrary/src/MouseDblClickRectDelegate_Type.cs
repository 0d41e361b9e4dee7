/*
 * Handler for a mouse double-click that receives a rectangle.
 */
using System.Drawing;

namespace DeviceCtrlLibrary
{
    public delegate void MouseDoubleClickDelegate(Rectangle rect);
}
