/*
 * Loads IR files made by DriverFolder.IrFile. A well-formed file yields the model's header tags
 * and its single Power function. A file whose checksum byte differs from the default 18 fails to
 * load and leaves the model name empty.
 */
using System.IO;
using Lanterex.Drivers.Catalog;
using Xunit;

namespace Tests.Part002.Catalog
{
    public class IrDriverTests
    {
        [Fact]
        public void LoadsIrFileHeaderTags()
        {
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, DriverFolder.IrFile("Sonex", "TV-9", "Television", "4.1", "sonex_tv9.eir"));
            IRDriver driver = new IRDriver();

            Assert.True(driver.Load(path));
            Assert.Equal("Sonex", driver.IrModel.ManufacturerName);
            Assert.Equal("TV-9", driver.IrModel.ModelName);
            Assert.Equal("Television", driver.IrModel.DeviceTypeName);
            // The version tag "4.1" comes back as version 4.
            Assert.Equal(4, driver.IrModel.Version);
            Assert.Equal("sonex_tv9.eir", driver.DriverFileName);
            Assert.Single(driver.IrFunctions);
            // An IRHeader built from the loaded header returns the same model tag 0x82.
            Assert.Equal(driver.IrHeader.GetMiscTagString(0x82), new IRHeader(driver.IrHeader).GetMiscTagString(0x82));
            File.Delete(path);
        }

        [Fact]
        public void RejectsIrFileWithWrongChecksum()
        {
            IRDriver driver = new IRDriver();
            byte[] data = DriverFolder.IrFile("Sonex", "TV-9", "Television", "4", "x.eir", checksum: 17);
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, data);

            Assert.False(driver.Load(path));
            Assert.True(string.IsNullOrEmpty(driver.IrModel.ModelName));
            File.Delete(path);
        }
    }
}
