/*
 * Exposes each embedded test-pattern PNG as a Bitmap, loaded from the assembly's manifest
 * resources by name every time a property is read. Each property passes its own name to GetBitmap,
 * which adds the namespace prefix and the .png extension, opens the resource stream and returns a
 * copy of the decoded image. A name with no matching resource gives null instead of an exception.
 */
using System.Drawing;

namespace DeviceCtrlLibrary.Properties
{
    /// <summary>
    /// The test-pattern pictures, embedded as blank placeholder images.
    /// </summary>
    internal static class Resources
    {
        private static Bitmap GetBitmap(string name)
        {
            // The full resource name is built from the property's name, e.g. testpat_blue reads
            // "DeviceCtrlLibrary.Properties.testpat_blue.png"; the lookup is case-sensitive.
            using (var stream = typeof(Resources).Assembly.GetManifestResourceStream("DeviceCtrlLibrary.Properties." + name + ".png"))
            {
                if (stream == null)
                {
                    return null;
                }
                // GDI+ reads the stream lazily: copy so the bitmap outlives it.
                using (var image = new Bitmap(stream))
                {
                    return new Bitmap(image);
                }
            }
        }

        /// <summary>
        /// Every read decodes a new Bitmap, so repeated reads cost a decode each and each returned
        /// image belongs to its caller.
        /// </summary>
        internal static Bitmap testpat_133crop
        {
            get { return GetBitmap("testpat_133crop"); }
        }

        internal static Bitmap testpat_178crop
        {
            get { return GetBitmap("testpat_178crop"); }
        }

        internal static Bitmap testpat_185crop
        {
            get { return GetBitmap("testpat_185crop"); }
        }

        internal static Bitmap testpat_235crop
        {
            get { return GetBitmap("testpat_235crop"); }
        }

        internal static Bitmap testpat_altpix
        {
            get { return GetBitmap("testpat_altpix"); }
        }

        internal static Bitmap testpat_blue
        {
            get { return GetBitmap("testpat_blue"); }
        }

        internal static Bitmap testpat_colorbars
        {
            get { return GetBitmap("testpat_colorbars"); }
        }

        internal static Bitmap testpat_crosshatch
        {
            get { return GetBitmap("testpat_crosshatch"); }
        }

        internal static Bitmap testpat_crosshatch4_4
        {
            get { return GetBitmap("testpat_crosshatch4_4"); }
        }

        internal static Bitmap testpat_grayscale
        {
            get { return GetBitmap("testpat_grayscale"); }
        }

        internal static Bitmap testpat_ramp
        {
            get { return GetBitmap("testpat_ramp"); }
        }

        internal static Bitmap testpat_rasterbrdr
        {
            get { return GetBitmap("testpat_rasterbrdr"); }
        }

        internal static Bitmap testpat_white
        {
            get { return GetBitmap("testpat_white"); }
        }

        internal static Bitmap testpat_safe
        {
            get { return GetBitmap("testpat_safe"); }
        }
    }
}
