/*
 * Checks catalog behaviour that unfolds over time or across builds: the folder watcher and its
 * status events, the bad-package list, a total rebuild, building from an uncompressed folder, and
 * writing a driver's PDF help. Tests waiting on the watcher poll with WaitFor instead of a fixed
 * sleep. Builds in one test share the same DriverFolder, so later catalogs see files earlier ones
 * wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Lanterex.Drivers.Catalog;
using Xunit;

namespace Tests.Part002.Catalog
{
    [Collection("WinForms")]
    public class CatalogJobTests
    {
        /// <summary>
        /// Polls up to 100 times with 100 ms sleeps, about 10 s, then checks once more and returns
        /// that result, so a condition met during the last sleep still counts.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        [Fact]
        public void WatchedFolderAddsAndRemovesDriversAndSaysSo()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100");
                DriverCatalogClient client = new DriverCatalogClient();
                List<DriverCatalogStatus> events = new List<DriverCatalogStatus>();
                // The handler adds under a lock because events can arrive on the watcher's thread
                // while the test reads the list.
                client.EventReceived += e => { lock (events) events.Add(e.status); };
                client.BuildDriverCatalog();
                // The watcher starts on its own thread once the build is done.
                Thread.Sleep(500);

                // A package added after the build is picked up by the watcher, which raises a
                // REFRESH status.
                folder.AddSerial("zeta_pj.pke", "Zeta", "ZP-2");
                Assert.True(WaitFor(() => client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "zeta_pj.pke", "ZP-2") != null));
                Assert.True(WaitFor(() => { lock (events) return events.Contains(DriverCatalogStatus.REFRESH); }));

                // Deleting it removes the model and raises REMOVE_SERIAL_DRIVER, leaving the one
                // driver built at start.
                File.Delete(folder.File("zeta_pj.pke"));
                Assert.True(WaitFor(() => client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "zeta_pj.pke", "ZP-2") == null));
                Assert.True(WaitFor(() => { lock (events) return events.Contains(DriverCatalogStatus.REMOVE_SERIAL_DRIVER); }));
                Assert.Equal(1, client.DriverCount);
            }
        }

        [Fact]
        public void BrokenPackageIsListedBadSkippedAndTakenWhenReplaced()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                string bad = folder.Write("broken.pke", Encoding.ASCII.GetBytes("not a package"));
                // DriverCatalog is used directly here. The text file fails to load, is skipped and
                // is recorded in driver_catalog_baddriverlist.xml.
                DriverCatalog catalog = new DriverCatalog();
                catalog.BuildDriverCatalog();

                Assert.Equal(0, catalog.DriverCount);
                Assert.Contains("nm=\"broken.pke\"", File.ReadAllText(folder.File("driver_catalog_baddriverlist.xml")));
                // The entry takes name, location, size and timestamp from the file on disk, so it
                // matches the file as it stands.
                Drvr listed = new Drvr();
                listed.nm = "broken.pke";
                listed.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
                listed.sz = new FileInfo(bad).Length;
                listed.ts = Utility.ConvertDateTimeToCTime(new FileInfo(bad).LastWriteTime);

                // A fresh catalog reads the bad list, reports the unchanged file bad and does not
                // load it.
                DriverCatalog next = new DriverCatalog();
                next.BuildDriverCatalog();
                Assert.True(next.IsDriverBad(listed));
                Assert.Equal(0, next.DriverCount);

                // After a valid package is written under the same name, the next build loads it.
                folder.AddSerial("broken.pke", "Acme", "PJ-100");
                DriverCatalog replaced = new DriverCatalog();
                replaced.BuildDriverCatalog();
                Assert.Equal(1, replaced.DriverCount);
            }
        }

        [Fact]
        public void TotalRebuildDropsRemovedDriversAndUncompressedBuildReadsPlainMllStrings()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100");
                folder.AddSerial("zeta_pj.pke", "Zeta", "ZP-2");
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                Assert.Equal(2, client.DriverCount);

                File.Delete(folder.File("zeta_pj.pke"));
                // After the file is deleted, TotalRebuildCatalog leaves one driver and no ZP-2
                // model.
                client.TotalRebuildCatalog();
                Assert.Equal(1, client.DriverCount);
                Assert.Null(client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "zeta_pj.pke", "ZP-2"));

                // An MLL driver whose .str member is plain XML, not a password zip.
                string dev = Path.Combine(folder.Path, "dev");
                Directory.CreateDirectory(dev);
                // The package's three members are the descriptor, the script and the strings file,
                // each named for the driver.
                File.WriteAllBytes(Path.Combine(dev, "mll_amp.pkep"), DriverFolder.Package(
                    DriverFolder.Member("mll_amp.xml", DriverFolder.Descriptor("mll_amp.pkep", 1, "Ampco", 11, "AMP-1", 106, "Amplifier", 8)),
                    DriverFolder.Member("mll_amp.sc", "script"),
                    DriverFolder.Member("mll_amp.str", "<command_strings><commands><command name=\"pwr\"/></commands></command_strings>")));
                // BuildUncompressedDrivers adds drivers from the given folder to this same client.
                client.BuildUncompressedDrivers(dev);
                Assert.NotNull(client.GetDriver(driverTypes.DRIVERTYPE_MLL, "mll_amp.pkep"));
            }
        }

        [Fact]
        public void HelpPdfIsWrittenForTheViewer()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100", pdf: "%PDF acme help");
                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();
                // The PDF is expected in the temp folder under the driver's base name. It is
                // deleted first so only this call can have written it.
                string pdf = Path.Combine(Path.GetTempPath(), "acme_pj.pdf");
                File.Delete(pdf);

                client.ViewPDFHelpFile("acme_pj.pke");

                Assert.Equal("%PDF acme help", File.ReadAllText(pdf));
                // An unknown driver name gives false.
                Assert.False(client.ViewPDFHelpFile("unknown.pke"));
            }
        }
    }
}
