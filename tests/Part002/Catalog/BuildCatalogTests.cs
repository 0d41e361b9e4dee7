/*
 * Builds a driver catalog from a throwaway driver folder and checks its answers. Each test makes a
 * DriverFolder, which points the catalog at itself through a machine-wide registry value, fills it
 * with packages, then calls Build so a fresh client scans that folder. Because that registry value
 * is shared by the whole process, the class sits in the WinForms collection, whose members xUnit
 * does not run in parallel.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Lanterex.Drivers.Catalog;
using Lanterex.Drivers.Catalog.Data_Objects;
using Xunit;

namespace Tests.Part002.Catalog
{
    [Collection("WinForms")]
    public class BuildCatalogTests
    {
        /// <summary>
        /// Every client is new, so each call scans the folder again, and a later call can read the
        /// cache files an earlier one wrote.
        /// </summary>
        private static DriverCatalogClient Build()
        {
            DriverCatalogClient client = new DriverCatalogClient();
            client.BuildDriverCatalog();
            return client;
        }

        [Fact]
        public void BuildsCatalogFromLooseSerialPackageAndFindsItsModel()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                // AddSerial files the model under manufacturer id 7, model id 101 and device type
                // Projector with id 4, at version 3 unless given.
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100");

                DriverCatalogClient client = Build();

                // GetModel takes the driver type as an int, then the package file name and the
                // model name.
                Model model = client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "acme_pj.pke", "PJ-100");
                Assert.NotNull(model);
                Assert.Equal("Acme", model.ManufacturerName);
                Assert.Equal(1, client.DriverCount);
            }
        }

        [Fact]
        public void BuildsEveryFamilyWritesCachesAndReadsThemBack()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                // Writes one loose driver of each family plus LanterexMain.pkg, which holds
                // main_dvd.pke and mll_main.pkep with their catalog XML.
                folder.AddEveryFamily();

                DriverCatalogClient client = Build();

                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "acme_pj.pke", "PJ-100"));
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_ETHERNET, "zeta_sw.pkn", "SW-8"));
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_HID_USB, "hid_kb.pku", "KB-1"));
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_HID_SERIAL, "hid_ser.pks", "KS-2"));
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_IR, "sonex_tv9.eir", "TV-9"));
                // main_dvd.pke is found although it is a member of LanterexMain.pkg, not a loose
                // file.
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "main_dvd.pke", "DVD-5"));
                Assert.NotNull(client.GetModel((int)driverTypes.DRIVERTYPE_MLL, "mll_amp.pkep", "AMP-1"));
                // One cache file per family plus the loose driver list must exist after the build;
                // the family name is the assertion message.
                foreach (string cache in new[] { "serial", "ethernet", "ir", "mll", "hidusb", "hidserial", "loosedriverlist" })
                    Assert.True(File.Exists(folder.File("driver_catalog_" + cache + ".xml")), cache);
                Assert.Contains("<ethernet_drivers>", File.ReadAllText(folder.File("driver_catalog_ethernet.xml")));
                // the main package's MLL driver has no .str strings, so it is not handed out half loaded
                Assert.Null(client.GetDriver(driverTypes.DRIVERTYPE_MLL, "mll_main.pkep"));

                // A second client over the same folder, which now holds the caches, must still
                // find the serial, IR and Ethernet models.
                DriverCatalogClient second = Build();
                Assert.NotNull(second.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "acme_pj.pke", "PJ-100"));
                Assert.NotNull(second.GetModel((int)driverTypes.DRIVERTYPE_IR, "sonex_tv9.eir", "TV-9"));
                Assert.NotNull(second.GetModel((int)driverTypes.DRIVERTYPE_ETHERNET, "zeta_sw.pkn", "SW-8"));
                // read back from the Ethernet cache, the list's first manufacturer keeps its device type
                Assert.Contains(second.GetManufacturers(new[] { driverTypes.DRIVERTYPE_ETHERNET }, new[] { 5 }), m => m.ManufacturerName == "Zeta");
            }
        }

        [Fact]
        public void AnswersQueries()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100", version: 3);
                folder.AddSerial("acme_pj2.pke", "Acme", "PJ-100", version: 4);
                Build();
                // Manufacturer names are known from the cache files the first build wrote.
                DriverCatalogClient client = Build();
                driverTypes[] serial = { driverTypes.DRIVERTYPE_SERIAL };

                // Both packages name manufacturer Acme, so a single id comes back for the name,
                // and it maps back to that name.
                int acme = client.LookManufacturerID("Acme");
                Assert.Equal("Acme", client.LookManufacturerName(acme));
                Assert.Contains(client.GetManufacturers(serial, new int[0]), m => m.ManufacturerName == "Acme");
                Assert.Contains(client.GetDeviceTypes(serial, new[] { acme }), d => d.DeviceTypeName == "Projector");
                // The 4 is the Projector device type id AddSerial writes; with latest false both
                // versions of PJ-100 count, with true only the version 4 driver is kept.
                Assert.Equal(2, client.GetModels(driverTypes.DRIVERTYPE_SERIAL, acme, 4, false).Count);
                Collection<Model> latest = client.GetModels(driverTypes.DRIVERTYPE_SERIAL, acme, 4, true);
                Assert.Equal(4, Assert.Single(latest).Version);
                // OR within a criterion, AND across criteria.
                Assert.Equal(2, client.GetModels(serial, new[] { acme, 999 }, new[] { 4 }, false).Count);
                Assert.Empty(client.GetModels(serial, new[] { acme }, new[] { 999 }, false));
                Assert.Equal(2, client.DriverCount);
                Assert.Equal(2, client.AllModelCount);
                // The script is the .sc member DriverPackage writes as "script of" plus the file
                // name up to its first dot.
                Assert.Equal("script of acme_pj2", ((SerialDriver)client.GetDriver(driverTypes.DRIVERTYPE_SERIAL, "acme_pj2.pke")).DriverScript);
                Assert.Equal((int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR, client.GetDriverLocation("acme_pj.pke"));
                Assert.Equal("Lanterex.Drivers.Catalog", client.GetDriverCatalogVersion().Name);
            }
        }

        [Fact]
        public void ExportsLooseAndPackagedDrivers()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddEveryFamily();
                DriverCatalogClient client = Build();
                string dest = Path.Combine(folder.Path, "out");
                Directory.CreateDirectory(dest);

                // A loose package is copied byte for byte.
                Assert.True(client.CopyDriverToFile("acme_pj.pke", dest));
                Assert.Equal(File.ReadAllBytes(folder.File("acme_pj.pke")), File.ReadAllBytes(Path.Combine(dest, "acme_pj.pke")));
                // a copy that fails, here onto a file that is there already, says so
                Assert.False(client.CopyDriverToFile("acme_pj.pke", dest));
                // This driver lives inside LanterexMain.pkg and has no loose file to compare with,
                // so only its presence is checked.
                Assert.True(client.CopyDriverToFile("main_dvd.pke", dest));
                Assert.True(File.Exists(Path.Combine(dest, "main_dvd.pke")));
                Assert.True(client.CopyDriverToFile("hid_ser.pks", dest));
                Assert.Equal(File.ReadAllBytes(folder.File("hid_ser.pks")), File.ReadAllBytes(Path.Combine(dest, "hid_ser.pks")));
                using (Stream stream = client.CopyDriverToStream("main_dvd.pke"))
                    Assert.True(stream.Length > 0);
                // Only a driver inside the main package is handed out as a stream.
                Assert.Null(client.CopyDriverToStream("acme_pj.pke"));
            }
        }
    }
}
