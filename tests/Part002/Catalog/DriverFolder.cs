// Test helper: a driver folder made for one test, named to the catalog through the registry value
// it reads (HKLM\Software\Lanterex\Common DriverPath2, in Mono's own registry), and driver
// packages in the format the Lanterex.IO.Compression stand-in reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using ICSharpCode.SharpZipLib.Zip;
using Lanterex.IO.Compression.Package;
using Microsoft.Win32;

namespace Tests.Part002.Catalog
{
    internal sealed class DriverFolder : IDisposable
    {
        public readonly string Path;

        public DriverFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "drv2-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Lanterex\Common"))
                key.SetValue("DriverPath2", Path);
        }

        public string File(string name)
        {
            return System.IO.Path.Combine(Path, name);
        }

        /// <summary>Descriptor XML of a driver with one model (serial unless a protocol is given).</summary>
        public static string Descriptor(string driverName, int version, string mfg, int mfgId, string model, int modelId,
            string devType, int devTypeId, string protocol = "RS-232")
        {
            string port = protocol == "Ethernet"
                ? "<port_config protocol=\"Ethernet\" default_port=\"23\" is_default=\"true\"/>"
                : "<port_config protocol=\"" + protocol + "\" data_bits=\"8\" stop_bits=\"1\" parity=\"None\" flow_ctrl=\"None\" is_default=\"true\"><bitrate baud=\"9600\" default=\"true\"/></port_config>";
            return "<driver driver_name=\"" + driverName + "\" driver_version=\"" + version + "\" driver_minor_version=\"2\">" +
                "<supported_models><model model_id=\"" + modelId + "\" model_name=\"" + model + "\" mfg_id=\"" + mfgId +
                "\" mfg_name=\"" + mfg + "\" dev_type_id=\"" + devTypeId + "\" dev_type_name=\"" + devType +
                "\" pwr_up=\"30\" pwr_down=\"60\">" + port + "</model></supported_models>" +
                "<commands><command cmd_id=\"1\" cmd_name=\"Power\" cmd_gui_name=\"Power\" cmd_priority=\"1\" cmd_enable=\"1\" set_label=\"pwr\" query_label=\"qpwr\">" +
                "<states><state state_id=\"1\" state_name=\"On\" state_gui_name=\"On\" state_result=\"1\"/></states></command></commands>" +
                "<strings><string string_id=\"1\" string_name=\"pwr\" string_gui_name=\"Power\"/></strings></driver>";
        }

        /// <summary>An LZSS package of the named members.</summary>
        public static byte[] Package(params KeyValuePair<string, byte[]>[] members)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                LzssPackage.Write(ms, members, DateTime.Now);
                return ms.ToArray();
            }
        }

        public static KeyValuePair<string, byte[]> Member(string name, string text)
        {
            return new KeyValuePair<string, byte[]>(name, Encoding.UTF8.GetBytes(text));
        }

        /// <summary>A driver package: &lt;base&gt;.xml, &lt;base&gt;.sc and, when given, &lt;base&gt;.pdf.</summary>
        public static byte[] DriverPackage(string fileName, string descriptorXml, string pdf = null)
        {
            string baseName = fileName.Substring(0, fileName.IndexOf('.'));
            List<KeyValuePair<string, byte[]>> members = new List<KeyValuePair<string, byte[]>>();
            members.Add(Member(baseName + ".xml", descriptorXml));
            members.Add(Member(baseName + ".sc", "script of " + baseName));
            if (pdf != null)
                members.Add(Member(baseName + ".pdf", pdf));
            return Package(members.ToArray());
        }

        /// <summary>Writes a loose serial driver package with one model.</summary>
        public string AddSerial(string fileName, string mfg, string model, int version = 3, string pdf = null)
        {
            string path = File(fileName);
            System.IO.File.WriteAllBytes(path, DriverPackage(fileName,
                Descriptor(fileName, version, mfg, 7, model, 101, "Projector", 4), pdf));
            return path;
        }

        public string Write(string name, byte[] data)
        {
            System.IO.File.WriteAllBytes(File(name), data);
            return File(name);
        }

        /// <summary>
        /// One loose driver of each family (serial with help PDF, Ethernet, HID-USB, HID-serial,
        /// IR) and LanterexMain.pkg holding the serial driver main_dvd.pke, the MLL driver
        /// mll_main.pkep (no .str member) and their catalog entries.
        /// </summary>
        public void AddEveryFamily()
        {
            AddSerial("acme_pj.pke", "Acme", "PJ-100", pdf: "%PDF acme");
            Write("zeta_sw.pkn", DriverPackage("zeta_sw.pkn", Descriptor("zeta_sw.pkn", 2, "Zeta", 8, "SW-8", 102, "Switcher", 5, "Ethernet")));
            Write("hid_kb.pku", Package(Member("hid_kb.xml", Descriptor("hid_kb.pku", 1, "Keyco", 9, "KB-1", 103, "Keypad", 6, "hid_usb")),
                Member("hid_kb.eud", "eud"), Member("hid_kb.pdf", "%PDF kb")));
            Write("hid_ser.pks", DriverPackage("hid_ser.pks", Descriptor("hid_ser.pks", 1, "Keyco", 9, "KS-2", 104, "Keypad", 6, "hid_serial")));
            Write("mll_amp.pkep", Package(Member("mll_amp.xml", Descriptor("mll_amp.pkep", 1, "Ampco", 11, "AMP-1", 106, "Amplifier", 8)),
                Member("mll_amp.sc", "script"), new KeyValuePair<string, byte[]>("mll_amp.str", PasswordZip("mll_amp", "mll_amp.str",
                "<command_strings><commands><command name=\"pwr\"/></commands></command_strings>"))));
            Write("sonex_tv9.eir", IrFile("Sonex", "TV-9", "Television", "4", "sonex_tv9.eir"));
            string catalog = "<serial_drivers><supported_models><model model_id=\"105\" model_name=\"DVD-5\" mfg_id=\"10\" mfg_name=\"Mainco\" dev_type_id=\"7\" dev_type_name=\"Player\" pwr_up=\"0\" pwr_down=\"0\">" +
                "<supported_port_configuations><port_config protocol=\"RS-232\" data_bits=\"8\" stop_bits=\"1\" parity=\"None\" flow_ctrl=\"None\" is_default=\"true\"><bitrate bitrate=\"9600\" default=\"true\"/></port_config></supported_port_configuations>" +
                "<drivers><driver driver_name=\"main_dvd.pke\" driver_version=\"5\" driver_minor_version=\"2\" driver_location=\"0\" driver_type=\"serial\"/></drivers></model></supported_models></serial_drivers>";
            Write("LanterexMain.pkg", Package(
                new KeyValuePair<string, byte[]>("main_dvd.pke", DriverPackage("main_dvd.pke", Descriptor("main_dvd.pke", 5, "Mainco", 10, "DVD-5", 105, "Player", 7), "%PDF main")),
                Member("driver_catalog_serial.xml", catalog),
                new KeyValuePair<string, byte[]>("mll_main.pkep", DriverPackage("mll_main.pkep", Descriptor("mll_main.pkep", 1, "Mainco", 10, "MX-1", 107, "Player", 7), "%PDF mll")),
                Member("driver_catalog_mll.xml", catalog.Replace("main_dvd.pke", "mll_main.pkep").Replace("DVD-5", "MX-1"))));
        }

        /// <summary>A zip holding one entry, encrypted with the password (an MLL driver's .str member).</summary>
        public static byte[] PasswordZip(string password, string entry, string text)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                using (ZipOutputStream zip = new ZipOutputStream(ms))
                {
                    zip.Password = password;
                    zip.PutNextEntry(new ZipEntry(entry));
                    byte[] data = Encoding.UTF8.GetBytes(text);
                    zip.Write(data, 0, data.Length);
                    zip.CloseEntry();
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// An IR file with one function ("Power", no sub-functions) and the header tags 0x81
        /// manufacturer, 0x82 model, 0x83 device type, 0x84 version, 0x89 file name, in the IR
        /// stream cipher.
        /// </summary>
        public static byte[] IrFile(string mfg, string model, string devType, string version, string fileName, byte checksum = 18)
        {
            // type, count 1, function offset 5, header offset 5, checksum | function: 0 sub-functions,
            // 85 | name table 4, tag offset 7 | "Power" | tags
            List<byte> plain = new List<byte> { 2, 1, 0, 5, 0, 5, checksum, 0, 85, 0, 4, 0, 7 };
            plain.AddRange(Encoding.ASCII.GetBytes("Power"));
            foreach (KeyValuePair<int, string> tag in new[] {
                new KeyValuePair<int, string>(0x81, mfg), new KeyValuePair<int, string>(0x82, model),
                new KeyValuePair<int, string>(0x83, devType), new KeyValuePair<int, string>(0x84, version),
                new KeyValuePair<int, string>(0x89, fileName) })
            {
                byte[] text = Encoding.ASCII.GetBytes(tag.Value);
                plain.Add((byte)(text.Length + 2));
                plain.Add((byte)tag.Key);
                plain.AddRange(text);
            }
            plain.Add(0);

            // Byte 0 is plain; each block starts from its seed: function (7) with its length 0,
            // header (9) with 5, name (13) with 4, tags (18) with 7.
            Dictionary<int, int> seeds = new Dictionary<int, int> { { 7, 0 }, { 9, 5 }, { 13, 4 }, { 18, 7 } };
            byte[] cipher = new byte[plain.Count];
            int prev = plain[0];
            cipher[0] = plain[0];
            for (int i = 1; i < plain.Count; i++)
            {
                if (seeds.ContainsKey(i)) prev = seeds[i];
                cipher[i] = (byte)(((plain[i] ^ 0x4D) - prev) & 0xFF);
                prev = plain[i];
            }
            return cipher;
        }

        public void Dispose()
        {
            try { Directory.Delete(Path, true); } catch (Exception) { }
        }
    }
}
