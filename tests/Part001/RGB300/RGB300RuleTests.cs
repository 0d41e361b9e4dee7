/*
 * Checks how firmware version and board limit the panel's queries and features, and the re-query
 * after a reconfiguration notice. The helpers come from RGB300PanelTests. In the first two tests
 * the firmware or part number is set on the panel before InitDeviceControl is called and pumped,
 * so start-up runs against those values.
 */
using System.Linq;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;
using static Tests.Part001.RGB300.RGB300PanelTests;

namespace Tests.Part001.RGB300
{
    /// <summary>
    /// The rules the RGB300 jobs rest on: what the firmware and the board allow, and the
    /// re-query after the device's reconfiguration notice.
    /// </summary>
    [Collection("WinForms")]
    public class RGB300RuleTests
    {
        [Fact]
        public void OlderFirmwareAsksAndOffersLess()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300", 12, false))
            {
                // The version is set before InitDeviceControl so the start-up queries are chosen
                // for 1.02, below both thresholds named next.
                h.Panel.FirmwareVersion = "1.02";
                h.Panel.InitDeviceControl();
                h.PumpUntilQuiet();

                // aspect mode needs 1.14, power save 1.07
                Assert.Equal(0, Count(h, CmdName.AspectMode, CmdType.View));
                Assert.Equal(0, Count(h, CmdName.PowerSaveMode, CmdType.View));

                // the device's own version reply drops the outputs newer firmware brings (1600x900: 1.15)
                h.Panel.UpdateUserControl(new RespEntry(CmdName.FirmwareVersion, "Ver1.14", "Ver", true));
                // The version reply passed in after start is what the resolution list reflects: at
                // 1.14 it lacks 1600x900 yet keeps 2048x1080.
                ComboBox resolutions = Field<ComboBox>(h, "comboResolution");
                Assert.DoesNotContain(resolutions.Items.Cast<OutputResolution>(), r => r.ResolutionId == (int)RGBToDVI_HDMI300Resolutions._1600x900);
                Assert.Contains(resolutions.Items.Cast<OutputResolution>(), r => r.ResolutionId == (int)RGBToDVI_HDMI300Resolutions._2048x1080);
            }
        }

        [Fact]
        public void HdmiDataNeedsBoard2OrThe300A()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300", 12, false))
            {
                h.Panel.PartNumber = "60-906-01";
                // Part number and board version 1.50 are in place before start, so the HDMI data
                // and audio bit depth combos start disabled.
                h.Device.Set(CmdName.PCBVer, "1.50");
                h.Panel.InitDeviceControl();
                h.PumpUntilQuiet();

                ComboBox hdmi = Field<ComboBox>(h, "mComboHDMIData");
                Assert.False(hdmi.Enabled);
                Assert.Equal("N/A", hdmi.SelectedItem);
                Assert.False(Field<ComboBox>(h, "mComboBoxAudioBitDepth").Enabled);

                // a 2.0 board has it
                h.Panel.UpdateUserControl(new RespEntry(CmdName.PCBVer, "Pcb2.00", "Pcb", true));
                // The board reply alone, with no new InitDeviceControl, enables the combo with
                // three items.
                Assert.True(hdmi.Enabled);
                Assert.Equal(3, hdmi.Items.Count);
            }
        }

        [Fact]
        public void ReconfigurationNoticeIsFollowedByARequery()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300"))
            {
                int asked = Count(h, CmdName.InfoRequest, CmdType.View);
                // The reconfiguration timer is cut to 10 ms so the delayed re-query runs within
                // the pump wait.
                Field<Timer>(h, "mReconfigTimer").Interval = 10;
                // Brightness changes on the device behind the panel. The row reading "100"
                // afterwards proves the re-query read the picture again.
                h.Device.Set(CmdName.Brightness, "100");

                h.Panel.UpdateUserControl(new RespEntry(CmdName.Reconfig, "Reconfig", null, true));
                Assert.True(h.PumpUntil(() => Count(h, CmdName.InfoRequest, CmdType.View) > asked));
                h.PumpUntilQuiet();
                Assert.Equal("100", Row(h, "lsvImageControls", CmdName.Brightness));
            }
        }
    }
}
