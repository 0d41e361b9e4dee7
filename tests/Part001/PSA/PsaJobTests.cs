/*
 * Tests that drive the PSA panel through its own controls and private handlers, then check both
 * the Device object and what the panel shows. Start creates the panel without initialising it, so
 * a test can set the part number and seed Device values or files before InitDeviceControl runs its
 * start-up queries. It then pumps messages until those queries finish. Each test finds private
 * controls with Field and raises handlers with Handler. After each action it pumps with PumpUntil
 * until the Device holds the sent value or the control shows the reply.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.PSA
{
    /// <summary>
    /// The jobs of the PSA panel, started as examples/DeviceCtrlHost starts it (PanelHarness) and
    /// driven through its own controls and handlers against the device stand-in.
    /// </summary>
    [Collection("WinForms")]
    public class PsaJobTests
    {
        /// <summary>
        /// Background colour the tests compare an input radio button against to tell whether the
        /// panel shows that input as selected.
        /// </summary>
        private static readonly Color activeInput = Color.FromArgb(255, 255, 153);

        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null, so
        /// GetValue throws NullReferenceException, and a wrong T throws InvalidCastException.
        /// </summary>
        internal static T Field<T>(object panel, string name)
        {
            return (T)panel.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        internal static void Handler(object panel, string name, object sender)
        {
            // Invokes a private handler with EventArgs.Empty. It is used for events that setting a
            // property does not raise, such as SelectionChangeCommitted and CheckBox.Click.
            panel.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(panel, new object[] { sender, EventArgs.Empty });
        }

        /// <summary>Started with the part number given, after the stand-in's values are changed.</summary>
        internal static PanelHarness Start(int securityLevel = 12, string partNumber = null, Action<PanelHarness> before = null)
        {
            // Passing false stops the harness calling InitDeviceControl, so the part number and
            // the before callback take effect before the start-up queries read the Device.
            PanelHarness harness = PanelHarness.Start("PSA", securityLevel, false);
            if (partNumber != null)
            {
                harness.Panel.PartNumber = partNumber;
            }
            if (before != null)
            {
                before(harness);
            }
            harness.Panel.InitDeviceControl();
            // The last start-up query (zoom) answered.
            harness.PumpUntil(() => Globals.processDone && harness.Device.Received.Any(e => e.TxClass == CmdName.Zoom), 10000);
            harness.PumpUntilQuiet();
            return harness;
        }

        [Fact]
        public void StartShowsTheDeviceValues()
        {
            using (PanelHarness harness = Start(before: h =>
            {
                // The third argument picks the input the value belongs to. Here it is input 1, the
                // one the panel reads at start.
                h.Device.Set(CmdName.Brightness, "70", 1);
                h.Device.Set(CmdName.ResolRate, "9*6");
            }))
            {
                ListView images = Field<ListView>(harness.Panel, "lsvImageControls");
                ComboBox resolution = Field<ComboBox>(harness.Panel, "cmbResolution");

                // Row 2, column 1 of the image list holds the brightness value read at start-up.
                Assert.Equal("70", images.Items[2].SubItems[1].Text);
                // The test expects the seeded rate code "9*6" to appear as the 1280x1024
                // resolution and the 50 rate.
                Assert.Equal("1280x1024", ((OutputResolution)resolution.SelectedItem).ResolutionLabel);
                Assert.Equal(DeviceStrings.Rate50, Field<ComboBox>(harness.Panel, "cmbRate").SelectedItem);
                Assert.Equal(activeInput, Field<RadioButton>(harness.Panel, "radBtnInput1").BackColor);
                Assert.False(Field<RadioButton>(harness.Panel, "radBtnInput7").Enabled);
            }
        }

        [Fact]
        public void InputAndPipSelectionIsSetAndShown()
        {
            using (PanelHarness harness = Start(before: h => h.Device.Set(CmdName.Brightness, "77", 3)))
            {
                RadioButton input3 = Field<RadioButton>(harness.Panel, "radBtnInput3");
                input3.PerformClick();
                Assert.True(harness.PumpUntil(() => input3.BackColor == activeInput));
                // Once the button shows the active colour, the Device must already hold the new
                // input.
                Assert.Equal("3", harness.Device.Get(CmdName.InputSelect));
                // the device's Reconfig notice makes the panel read the new input's settings
                Assert.True(harness.PumpUntil(() => Field<ListView>(harness.Panel, "lsvImageControls").Items[2].SubItems[1].Text == "77"));

                // The value 77 was seeded for input 3, so seeing it proves the panel re-read the
                // settings of the newly selected input.
                RadioButton pip5 = Field<RadioButton>(harness.Panel, "radBtnPipInput5");
                pip5.PerformClick();
                Assert.True(harness.PumpUntil(() => harness.Device.Get(CmdName.Pip) == "5"));
                // A selected PIP input is marked with a colour different from activeInput.
                Assert.True(harness.PumpUntil(() => pip5.BackColor == Color.FromArgb(127, 255, 0)));
                // the re-reads that the Reconfig notices start end before the panel goes
                harness.PumpUntilQuiet();
            }
        }

        [Fact]
        public void PictureValueIsSetAndShown()
        {
            using (PanelHarness harness = Start())
            {
                ExtendedListView images = Field<ExtendedListView>(harness.Panel, "lsvImageControls");
                NumericUpDown editor = Field<NumericUpDown>(harness.Panel, "numUpDownImageControls");
                // Calling SubItemClicked directly with row 2, column 1 opens the numeric editor
                // over the brightness cell.
                harness.Panel.GetType().GetMethod("lsvImageControls_SubItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(harness.Panel, new object[] { images, new ExtendedSubItemEventArgs(images.Items[2], 1) });

                editor.Value = 90;

                // The Device receives 90 while the editor is still open. EndEditing(false) then
                // closes it, and the cell text must follow.
                Assert.True(harness.PumpUntil(() => harness.Device.Get(CmdName.Brightness, 1) == "90"));
                images.EndEditing(false);
                Assert.True(harness.PumpUntil(() => images.Items[2].SubItems[1].Text == "90"));
            }
        }

        [Fact]
        public void ScalerCardOutputIsSetAndShown()
        {
            // With this part number the scaler-card output controls are filled, and start-up
            // leaves the resolution at index 3.
            using (PanelHarness harness = Start(partNumber: "60-968-05"))
            {
                ComboBox resolution = Field<ComboBox>(harness.Panel, "cmbSoResolution");
                ComboBox testPattern = Field<ComboBox>(harness.Panel, "cmbSoTestPattern");
                Assert.Equal(3, resolution.SelectedIndex);

                // Index 8 is expected to reach the Device as "9*8". Test pattern index 2 is sent
                // as "2", and a preview image is then loaded.
                resolution.SelectedIndex = 8;
                Handler(harness.Panel, "cmbSoResolution_SelectionChangeCommitted", resolution);
                testPattern.SelectedIndex = 2;
                Handler(harness.Panel, "cmbSoTestPattern_SelectionChangeCommitted", testPattern);

                PictureBox picture = Field<PictureBox>(harness.Panel, "pictureBoxSoTestPattern");
                Assert.True(harness.PumpUntil(() => picture.Image != null));
                Assert.Equal("2", harness.Device.Get(CmdName.ScalerCardTestPattern));
                Assert.Equal("9*8", harness.Device.Get(CmdName.ScalerCardResolRate));
            }
        }

        [Fact]
        public void OnScreenDisplaySettingsAreSet()
        {
            using (PanelHarness harness = Start())
            {
                CheckBox dropShadow = Field<CheckBox>(harness.Panel, "chbDropShadow");
                ComboBox clock = Field<ComboBox>(harness.Panel, "cmbOsdClockDisplayMode");
                // Setting Checked does not raise Click, so the handler is invoked with the box
                // already checked.
                dropShadow.Checked = true;
                Handler(harness.Panel, "chbDropShadow_Click", dropShadow);
                // The external location button is expected to send OsdCaptureMode "1".
                Field<RadioButton>(harness.Panel, "radioBtnExternalLocation").PerformClick();
                clock.SelectedIndex = 2;
                Handler(harness.Panel, "cmbOsdClockDisplayMode_SelectionChangeCommitted", clock);

                // Only the last of the three settings is awaited. The two checks after it expect
                // the earlier commands to have arrived already.
                Assert.True(harness.PumpUntil(() => harness.Device.Get(CmdName.OsdClockDisplayMode) == "2"));
                Assert.Equal("1", harness.Device.Get(CmdName.DropShadow));
                Assert.Equal("1", harness.Device.Get(CmdName.OsdCaptureMode));
                Assert.True(dropShadow.Checked);
            }
        }

        [Fact]
        public void FontFileIsAppliedAndDeleted()
        {
            // Writing the file before InitDeviceControl lets the start-up listing include it.
            using (PanelHarness harness = Start(before: h => File.WriteAllText(Path.Combine(h.DeviceFolder, "Title.fnt"), "font")))
            {
                ListView fonts = Field<ListView>(harness.Panel, "lsvFontFiles");
                Assert.Equal("Title.fnt", fonts.Items[0].Text);
                // The font tab is shown and given 50 ms of pumping before the item is selected and
                // the handlers run.
                Field<TabControl>(harness.Panel, "tabControlMain").SelectedTab = Field<TabPage>(harness.Panel, "tabPageFont");
                harness.Pump(50);

                fonts.Items[0].Selected = true;
                Handler(harness.Panel, "btnApplyFont_Click", null);
                Label current = Field<Label>(harness.Panel, "lblCurFontFile");
                Assert.True(harness.PumpUntil(() => current.Text == "Title.fnt"));

                // The delete handler acts on the same selected item. Both the list entry and the
                // file in DeviceFolder must go.
                Handler(harness.Panel, "btnDeleteFont_Click", null);
                Assert.True(harness.PumpUntil(() => fonts.Items.Count == 0));
                Assert.False(File.Exists(Path.Combine(harness.DeviceFolder, "Title.fnt")));
            }
        }

        [Fact]
        public void StoredImageIsRecalled()
        {
            using (PanelHarness harness = Start(before: h => File.WriteAllText(Path.Combine(h.DeviceFolder, "Logo.bmp"), "image")))
            {
                ListView images = Field<ListView>(harness.Panel, "lsvImageSave");
                Label shown = Field<Label>(harness.Panel, "labImageDisplay");
                // "None" is shown before any stored image is recalled.
                Assert.Equal("None", shown.Text);
                Field<TabControl>(harness.Panel, "tabControlMain").SelectedTab = Field<TabPage>(harness.Panel, "tabPageImageCapture");
                harness.Pump(50);

                images.Items[0].Selected = true;
                Handler(harness.Panel, "btnImageRecall_Click", null);

                Assert.True(harness.PumpUntil(() => shown.Text == "Logo.bmp"));
                // The Device records the recalled image as "0*Logo.bmp".
                Assert.Equal("0*Logo.bmp", harness.Device.Get(CmdName.CurrentImage));
            }
        }

        [Fact]
        public void UserPresetIsSavedAndOffered()
        {
            using (PanelHarness harness = Start())
            {
                // Index 2 saves the preset labelled "Preset #3". Character 2 of the
                // ViewUserPresets string turns to '1'.
                Field<ComboBox>(harness.Panel, "cmbUserPresetSave").SelectedIndex = 2;
                Field<Button>(harness.Panel, "btnUserPresetSave").PerformClick();

                ComboBox recall = Field<ComboBox>(harness.Panel, "cmbUserPresetRecall");
                Assert.True(harness.PumpUntil(() => recall.Items.Contains("Preset #3")));
                Assert.Equal('1', harness.Device.Get(CmdName.ViewUserPresets)[2]);
                Assert.True(Field<Button>(harness.Panel, "btnUserPresetRecall").Enabled);
            }
        }

        [Fact]
        public void UserLevelLeavesTheAdminControlsDisabled()
        {
            // Level 11 disables the preset save button and the picture and output-configuration
            // groups, but leaves input selection enabled.
            using (PanelHarness harness = Start(securityLevel: 11))
            {
                Assert.False(Field<Button>(harness.Panel, "btnUserPresetSave").Enabled);
                Assert.False(Field<GroupBox>(harness.Panel, "groupBoxPicture").Enabled);
                Assert.False(Field<GroupBox>(harness.Panel, "groupBoxOutpConfig").Enabled);
                Assert.True(Field<GroupBox>(harness.Panel, "groupBoxInputs").Enabled);
            }
        }
    }
}
