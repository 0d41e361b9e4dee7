using System.Collections.ObjectModel;
using Lanterex.Drivers.Catalog;
using Xunit;

namespace Tests.Part002.Catalog
{
    [Collection("WinForms")]
    public class BuildCatalogTests
    {
        [Fact]
        public void BuildsCatalogFromLooseSerialPackageAndFindsItsModel()
        {
            using (DriverFolder folder = new DriverFolder())
            {
                folder.AddSerial("acme_pj.pke", "Acme", "PJ-100");

                DriverCatalogClient client = new DriverCatalogClient();
                client.BuildDriverCatalog();

                Model model = client.GetModel((int)driverTypes.DRIVERTYPE_SERIAL, "acme_pj.pke", "PJ-100");
                Assert.NotNull(model);
                Assert.Equal("Acme", model.ManufacturerName);
                Assert.Equal(1, client.DriverCount);
            }
        }
    }
}
