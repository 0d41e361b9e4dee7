using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Helper functions shared by the catalog: byte and string conversions, C time stamps, the
    /// driver folder and the language of the dialogs.
    /// </summary>
    public static class Utility
    {
        private static readonly DateTime cTimeOrigin = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Turns the bytes into a string, one character per byte of text; NUL bytes are kept.
        /// </summary>
        public static string ConvertByteArrayToString(byte[] bytes)
        {
            if (bytes == null)
                return "";
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Copies the bytes into the ushort array, two bytes per entry, low byte first.
        /// </summary>
        public static void ConvertByteArrayToUShortArray(byte[] bytes, ushort[] target)
        {
            for (int i = 0; i < target.Length && (2 * i + 1) < bytes.Length; i++)
            {
                target[i] = (ushort)(bytes[2 * i] | (bytes[2 * i + 1] << 8));
            }
        }

        /// <summary>
        /// Swaps the two bytes of a 16-bit value.
        /// </summary>
        public static ushort IPLIrReverseByteOrder(char value)
        {
            return (ushort)(((value & 0xFF) << 8) | ((value >> 8) & 0xFF));
        }

        /// <summary>
        /// Seconds since 1970-01-01 UTC.
        /// </summary>
        public static long ConvertDateTimeToCTime(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - cTimeOrigin).TotalSeconds;
        }

        /// <summary>
        /// Waits for a named mutex. When its last owner ended without releasing it, this thread
        /// owns it all the same, so the wait counts as acquired and the caller releases it.
        /// </summary>
        public static bool WaitForMutex(Mutex mutex)
        {
            try
            {
                return mutex.WaitOne();
            }
            catch (AbandonedMutexException)
            {
                return true;
            }
        }

        /// <summary>
        /// The driver folder: registry value DriverPath2 of HKLM\Software\Lanterex\Common, else
        /// Lanterex\Driver2 under the common documents folder.
        /// </summary>
        public static string GetDriverInstallationFolderPath()
        {
            string path = null;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\Lanterex\Common"))
                {
                    if (key != null)
                        path = key.GetValue("DriverPath2") as string;
                }
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(path))
                path = Win32NativeMethods.GetCommonDocumentsFolder(Win32NativeMethods.CSIDL.COMMON_DOCUMENTS) + @"\Lanterex\Driver2";

            return path;
        }

        /// <summary>
        /// True when a file can be created (and removed again) in the folder.
        /// </summary>
        public static bool IsDriver2Writable(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, Path.GetRandomFileName());
                using (File.Create(probe))
                {
                }
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the first length bytes of the buffer to value.
        /// </summary>
        public static void MemSet(ref byte[] buffer, int length, byte value)
        {
            for (int i = 0; i < length && i < buffer.Length; i++)
                buffer[i] = value;
        }

        /// <summary>
        /// Parses an invariant float, 0 when the text is not one.
        /// </summary>
        public static float TryParseFloat(string text)
        {
            float result;
            if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
                result = 0;
            return result;
        }

        /// <summary>
        /// Parses an invariant integer, 0 when the text is not one.
        /// </summary>
        public static int TryParseInt(string text)
        {
            int result;
            if (!int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
                result = 0;
            return result;
        }

        /// <summary>
        /// Replaces the target with a NUL-terminated copy of the source string bytes (up to the
        /// source's first NUL).
        /// </summary>
        public static void gfcnTIPLIrSetString(ref byte[] target, byte[] source)
        {
            int length = 0;
            if (source != null)
            {
                while (length < source.Length && source[length] != 0)
                    length++;
            }
            target = new byte[length + 1];
            if (length > 0)
                Array.Copy(source, target, length);
        }

        /// <summary>
        /// Applies the control's resources for the culture to it and to all its child controls.
        /// </summary>
        public static void ChangeControlLanguage(Control control, CultureInfo culture, object resources = null)
        {
            ComponentResourceManager manager = resources as ComponentResourceManager;
            if (manager == null)
                manager = new ComponentResourceManager(control.GetType());
            manager.ApplyResources(control, "$this", culture);
            ApplyChildResources(control, manager, culture);
        }

        private static void ApplyChildResources(Control parent, ComponentResourceManager manager, CultureInfo culture)
        {
            foreach (Control child in parent.Controls)
            {
                manager.ApplyResources(child, child.Name, culture);
                ApplyChildResources(child, manager, culture);
            }
        }
    }
}
