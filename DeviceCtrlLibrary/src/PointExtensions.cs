using System.Drawing;

namespace DeviceCtrlLibrary
{
    public static class PointExtensions
    {
        /// <summary>
        /// The size with the point's X as width and Y as height.
        /// </summary>
        public static Size ToSize(this Point point)
        {
            return new Size(point.X, point.Y);
        }
    }
}
