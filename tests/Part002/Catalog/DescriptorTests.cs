/*
 * Checks DriverDescriptor loading from a file, a stream and an XPath navigator. It also checks the
 * first-generation validator's duplicate-ID check and a round trip through FirstGenerationWriter.
 * All tests start from one descriptor text: version 3, a single model PJ-100 and a single Power
 * command.
 */
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using Lanterex.Drivers.Catalog;
using Xunit;

namespace Tests.Part002.Catalog
{
    public class DescriptorTests
    {
        private static readonly string Xml = DriverFolder.Descriptor("acme_pj.pke", 3, "Acme", 7, "PJ-100", 101, "Projector", 4);

        [Fact]
        public void LoadsFromFileStreamAndNavigator()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, Xml);
            DriverDescriptor fromFile = new DriverDescriptor();
            DriverDescriptor fromStream = new DriverDescriptor();
            DriverDescriptor fromNavigator = new DriverDescriptor();

            // Load returns the problems it met, so an empty result means each source loaded
            // without any.
            Assert.Empty(fromFile.Load(path));
            Assert.Empty(fromStream.Load(new MemoryStream(Encoding.UTF8.GetBytes(Xml))));
            Assert.Empty(fromNavigator.Load(new XPathDocument(new StringReader(Xml))));
            foreach (DriverDescriptor d in new[] { fromFile, fromStream, fromNavigator })
            {
                Assert.Equal(3, d.DriverVersion);
                Assert.Equal("PJ-100", Assert.Single(d.Models).ModelName);
                Assert.Equal("Power", Assert.Single(d.Commands).LanterexName);
            }
            File.Delete(path);
        }

        [Fact]
        public void ValidatorReportsDuplicateCommands()
        {
            // A second command with cmd_id 1 is inserted just before the closing commands tag, so
            // two commands share one ID.
            string twice = Xml.Replace("</commands>",
                "<command cmd_id=\"1\" cmd_name=\"Power\" cmd_gui_name=\"Power\" cmd_priority=\"1\" cmd_enable=\"1\" set_label=\"pwr2\" query_label=\"qpwr2\"><states/></command></commands>");
            DriverDescriptor descriptor = new DriverDescriptor();
            descriptor.Load(new MemoryStream(Encoding.UTF8.GetBytes(twice)));
            FirstGenerationValidator validator = new FirstGenerationValidator();

            // Validate returns the number of errors it found and lists their text in
            // ValidationErrors.
            Assert.True(validator.Validate(descriptor) > 0);
            Assert.Contains(validator.ValidationErrors, e => e.Contains("two or more commands with ID 1"));

            DriverDescriptor good = new DriverDescriptor();
            good.Load(new MemoryStream(Encoding.UTF8.GetBytes(Xml)));
            // The unchanged descriptor yields no errors.
            Assert.Equal(0, new FirstGenerationValidator().Validate(good));
        }

        [Fact]
        public void WriterOutputLoadsBackWithEqualCommands()
        {
            DriverDescriptor original = new SerialDriverDescriptor();
            original.Load(new MemoryStream(Encoding.UTF8.GetBytes(Xml)));

            // Write produces an XmlDocument, which Load accepts directly.
            XmlDocument written = new FirstGenerationWriter().Write(original);
            DriverDescriptor reloaded = new SerialDriverDescriptor();
            reloaded.Load(written);

            // The writer's document holds the commands subtree only.
            Command c = Assert.Single(original.Commands), r = Assert.Single(reloaded.Commands);
            // Each command field and the first state are compared one by one between the two
            // loads.
            Assert.Equal(c.Id, r.Id);
            Assert.Equal(c.LanterexName, r.LanterexName);
            Assert.Equal(c.FriendlyName, r.FriendlyName);
            Assert.Equal(c.CommandVariable, r.CommandVariable);
            Assert.Equal(c.StatusVariable, r.StatusVariable);
            Assert.Equal(c.IsEnabled, r.IsEnabled);
            Assert.Equal(c.States[0].LanterexName, r.States[0].LanterexName);
            Assert.Equal(c.States[0].DownResult, r.States[0].DownResult);
        }
    }
}
