using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DeviceCtrlLibrary
{
    static class MonochromeBitmap
    {
        /// <summary>
        /// Returns a new 1bpp image of the same size and only reads the source. Pixels with
        /// brightness of at least 0.5 get a set bit; all others stay clear.
        /// </summary>
        public static Bitmap BitmapTo1Bpp( Bitmap img )
        {
            int w = img.Width;
            int h = img.Height;
            var dst = new Bitmap( w, h, PixelFormat.Format1bppIndexed );
            var bmpdata = dst.LockBits( new Rectangle( 0, 0, w, h ), ImageLockMode.ReadWrite, PixelFormat.Format1bppIndexed );
            for( int y = 0; y < h; ++y )
            {
                // One bit per pixel, rounded up to whole bytes: width 10 needs 2 bytes, and pixel
                // 9 goes to byte 1 under mask 0x40.
                byte[] scan = new byte[ ( w + 7 ) / 8 ];
                for( int x = 0; x < w; ++x )
                {
                    // Desired pixelcolor
                    var color = img.GetPixel(x, y);

                    // Convert to brightness, will be between 0.0 and 1.0
                    // brightness = (max(R,G,B) + min(R,G,B)) / 2
                    var brightness = color.GetBrightness();

                    // Bitmap will only contain two colors, black or white, so check if it has a minimal brightness.
                    if( brightness >= 0.5 )
                        scan[ x / 8 ] |= (byte)( 0x80 >> ( x % 8 ) );
                }

                // Rows are Stride bytes apart, and Stride may exceed scan.Length, so each row is
                // copied to its own offset.
                Marshal.Copy( scan, 0, (System.IntPtr)( (long)bmpdata.Scan0 + (long)bmpdata.Stride * y ), scan.Length );
            }

            dst.UnlockBits( bmpdata );

            return dst;
        }
    }
}
