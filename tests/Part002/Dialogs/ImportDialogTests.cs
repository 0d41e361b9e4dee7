/*
 * Drives the import dialogs opened by ImportDrivers through DialogScript, then checks each file's
 * status column and which packages reach the folder registered by DriverFolder. One test imports
 * from disk: a copy of a catalogued file, a new package and a zip archive holding another package.
 * The other copies from a device folder after one source file is deleted between listing and
 * copying. The catalog is built first in both tests, so there is something to match files against.
 */
using System;
using System.IO;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Forms;
using Tests.Part002.Catalog;
using Xunit;

namespace Tests.Part002.Dialogs
{
    [Collection("WinForms")]
    public class ImportDialogTests
    {
        /// <summary>
        /// Reads the fourth column (index 3) of the row whose text is the file name;
        /// FindItemWithText returns null when no row matches, so a missing file ends in a
        /// NullReferenceException rather than a failed assertion.
        /// </summary>
        private static string Status(ListView list, string name)
        {
            return list.FindItemWithText(name).SubItems[3].Text;
        }

        [Fact]
        public void ImportsDiskFilesAndArchivedDriversAndSkipsOneAlreadyInTheCatalog()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                string disk = Files.NewFolder("disk-");
                string known = folder.AddSerial("acme_pj100.pke", "Acme", "PJ-100");
                DriverCatalogClient client = new DriverCatalogClient();
                // The catalog is built while only the known package is in the folder, so that
                // package is the entry the copied file must match.
                client.BuildDriverCatalog();
                string same = Path.Combine(disk, "acme_pj100.pke");
                File.Copy(known, same);
                // Copying keeps the content; setting the write time as well makes the copy match
                // the catalogued file on both, and the test expects it to be listed as already in
                // the catalog.
                File.SetLastWriteTime(same, File.GetLastWriteTime(known));
                string fresh = Files.Serial(disk, "brite_lx2.pke", "Brite", "LX-2");
                string archive = Path.Combine(disk, "bundle.gcz");
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(archive)))
                {
                    // The package is written to disk only to get its bytes; it is then stored
                    // under a folder path inside the archive, and the test expects the importer to
                    // find it there by its file name.
                    byte[] zeta = File.ReadAllBytes(Files.Serial(disk, "zeta_gz1.pke", "Zeta", "GZ-1"));
                    zip.PutNextEntry(new ZipEntry("drivers/zeta_gz1.pke"));
                    zip.Write(zeta, 0, zeta.Length);
                }
                string before = null, after = null;

                new DialogScript()
                    .Then<ImportDriverDialog>(d =>
                    {
                        DialogScript.Find<TextBox>(d, "textBoxFiles").Text = same + ";" + fresh + ";" + archive;
                        DialogScript.Find<Button>(d, "bOK").PerformClick();
                    })
                    .Then<ListImportFileFromDiskDialog>(d =>
                    {
                        ListView list = DialogScript.Find<ListView>(d, "listViewDriverFiles");
                        before = Status(list, "acme_pj100.pke") + "|" + Status(list, "brite_lx2.pke") + "|" + Status(list, "zeta_gz1.pke");
                        DialogScript.Find<Button>(d, "bImport").PerformClick();
                        // The statuses are read again straight after the click with no wait, so
                        // this test depends on the import finishing inside the click handler.
                        after = Status(list, "acme_pj100.pke") + "|" + Status(list, "brite_lx2.pke") + "|" + Status(list, "zeta_gz1.pke");
                        d.Close();
                    })
                    .Run(client.ImportDrivers);

                Assert.Equal("Already in Driver Catalog|Waiting...|Waiting...", before);
                Assert.Equal("Already in Driver Catalog|Complete|Complete", after);
                Assert.True(File.Exists(folder.File("brite_lx2.pke")));
                Assert.True(File.Exists(folder.File("zeta_gz1.pke")));
            }
        }

        [Fact]
        public void DownloadsDeviceFilesAndReportsTheOneThatFails()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                string device = Files.NewFolder("device-");
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                Files.Serial(device, "acme_pj300.pke", "Acme", "PJ-300");
                string gone = Files.Serial(device, "gone_x.pke", "Gone", "X");
                ListView list = null;
                Button viewLog = null;

                new DialogScript()
                    .Then<ImportDriverDialog>(d =>
                    {
                        DialogScript.Find<RadioButton>(d, "radioButtonDevice").Checked = true;
                        DialogScript.Find<TextBox>(d, "textBoxDevice").Text = device;
                        DialogScript.Find<Button>(d, "bOK").PerformClick();
                    })
                    .Then<ListImportDriverFileDialog>(d =>
                    {
                        list = DialogScript.Find<ListView>(d, "listViewDriverFiles");
                        viewLog = DialogScript.Find<Button>(d, "btViewLog");
                        // Deleting the file after the list dialog has shown it but before Begin
                        // makes that one copy fail while the other still completes.
                        File.Delete(gone);
                        DialogScript.Find<Button>(d, "btBegin").PerformClick();
                    })
                    .Until<ListImportDriverFileDialog>(d => viewLog.Enabled)
                    .Then<ListImportDriverFileDialog>(d => d.Close())
                    .Run(client.ImportDrivers);

                Assert.Equal("Completed", Status(list, "acme_pj300.pke"));
                Assert.NotEqual("Completed", Status(list, "gone_x.pke"));
                Assert.True(File.Exists(folder.File("acme_pj300.pke")));
                Assert.False(File.Exists(folder.File("gone_x.pke")));
            }
        }
    }
}
