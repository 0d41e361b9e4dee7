// Stand-in for Lanterex.IO.Compression.ZipArchive of the maker's compression library: zip archives,
// optionally password protected, read through the NuGet package SharpZipLib.
using System;
using System.IO;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;
using Lanterex.IO.Compression.Archiver;

namespace Lanterex.IO.Compression
{
    /// <summary>
    /// A zip archive; entries protected by Password are decrypted when read.
    /// </summary>
    public class ZipArchive : BaseArchiver
    {
        private ZipFile zipFile;

        public ZipArchive()
        {
        }

        /// <summary>
        /// Password of the archive's encrypted entries.
        /// </summary>
        public string Password { get; set; }

        public override void OpenArchive(Stream stream, bool ownsStream)
        {
            try
            {
                zipFile = new ZipFile(stream, !ownsStream);
                zipFile.IsStreamOwner = ownsStream;
                if (!string.IsNullOrEmpty(Password))
                {
                    zipFile.Password = Password;
                }
            }
            catch (Exception e)
            {
                throw new ArchiverException(e.Message, e);
            }
        }

        /// <summary>
        /// Writes the named entry's content to the stream.
        /// </summary>
        public void ExtractToStream(string entryName, Stream output)
        {
            ZipEntry entry = FindEntry(entryName);
            if (entry == null)
            {
                throw new ArchiverException("The archive holds no entry " + entryName + ".");
            }
            CopyEntry(entry, output);
        }

        public override void ExtractFiles(string mask)
        {
            if (zipFile == null)
            {
                throw new ArchiverException("The archive is not open.");
            }
            // Windows wildcards over the entry path: "*" within one folder level, "*.*" any name.
            string pattern = Regex.Escape(Normalize(mask).Replace("*.*", "*"))
                .Replace(@"\*", @"[^\\]*").Replace(@"\?", @"[^\\]");
            Regex regex = new Regex("^" + pattern + "$", RegexOptions.IgnoreCase);
            foreach (ZipEntry entry in zipFile)
            {
                if (!entry.IsFile || !regex.IsMatch(Normalize(entry.Name)))
                {
                    continue;
                }
                string target = Path.Combine(BaseDir, Normalize(entry.Name).Replace('\\', Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                using (FileStream output = new FileStream(target, FileMode.Create, FileAccess.Write))
                {
                    CopyEntry(entry, output);
                }
                File.SetLastWriteTime(target, entry.DateTime);
            }
        }

        public override void CloseArchive()
        {
            if (zipFile != null)
            {
                zipFile.Close();
                zipFile = null;
            }
        }

        private ZipEntry FindEntry(string entryName)
        {
            if (zipFile == null)
            {
                throw new ArchiverException("The archive is not open.");
            }
            foreach (ZipEntry entry in zipFile)
            {
                if (entry.IsFile && string.Equals(Normalize(entry.Name), Normalize(entryName), StringComparison.OrdinalIgnoreCase))
                {
                    return entry;
                }
            }
            return null;
        }

        private void CopyEntry(ZipEntry entry, Stream output)
        {
            try
            {
                using (Stream input = zipFile.GetInputStream(entry))
                {
                    input.CopyTo(output);
                }
            }
            catch (Exception e)
            {
                // a wrong password or a damaged entry
                throw new ArchiverException(e.Message, e);
            }
        }

        private static string Normalize(string name)
        {
            return name.Replace('/', '\\');
        }
    }
}
