/*
 * Drives the RGB300 panel the way a user would, reaching its private controls and handlers through
 * reflection. Each test then checks what the device behind the harness received and what the panel
 * shows. Field and Call find non-public members of RGBToDVI_HDMI300Control by name. Choose and
 * Edit build on them to pick a combo item or edit a list row, then raise the handler that commits
 * it. Each test opens a PanelHarness in a using block. Where the panel keeps working after a
 * handler returns, the test pumps messages with PumpUntil or PumpUntilQuiet before asserting.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using DeviceCtrlLibrary.RGB300;
using Xunit;

namespace Tests.Part001.RGB300
{
    /// <summary>
    /// The RGB300 panel's jobs, each started as examples/DeviceCtrlHost starts it against the
    /// device stand-in (an RGB/HDMI 300A, firmware 1.15), and driven through the panel's own
    /// controls and handlers.
    /// </summary>
    [Collection("WinForms")]
    public class RGB300PanelTests
    {
        /// <summary>
        /// Reads a private instance field of the panel by name. A misspelled name makes GetField
        /// return null and the call throw NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        internal static T Field<T>(PanelHarness h, string name)
        {
            return (T)typeof(RGBToDVI_HDMI300Control).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Panel);
        }

        /// <summary>
        /// Invokes an instance method of any visibility by name. If overloads share the name,
        /// GetMethod throws AmbiguousMatchException. An exception inside the handler arrives
        /// wrapped in TargetInvocationException.
        /// </summary>
        internal static object Call(PanelHarness h, string name, params object[] args)
        {
            return typeof(RGBToDVI_HDMI300Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(h.Panel, args);
        }

        /// <summary>
        /// Returns the text of sub-item 1, the second column, of the row the panel itself maps to
        /// cmdName, so tests read the value as the list displays it.
        /// </summary>
        internal static string Row(PanelHarness h, string list, CmdName cmdName)
        {
            return ((RGBToDVI_HDMI300Control)h.Panel).FindListViewItem(Field<ExtendedListView>(h, list), cmdName).SubItems[1].Text;
        }

        /// <summary>
        /// Counts every command of this name and type received since the harness started, start-up
        /// queries included. Tests that act later therefore take a count first and compare against
        /// it.
        /// </summary>
        internal static int Count(PanelHarness h, CmdName cmdName, CmdType cmdType)
        {
            return h.Device.Received.Count(c => c.TxClass == cmdName && c.TxType == cmdType);
        }

        internal static RGB300CtrlData Data(PanelHarness h)
        {
            return (RGB300CtrlData)h.Panel.DeviceData;
        }

        /// <summary>Picks a combo item as the user does and raises the combo's commit handler.</summary>
        internal static void Choose(PanelHarness h, string combo, string handler, Func<object, bool> item)
        {
            ComboBox box = Field<ComboBox>(h, combo);
            // First throws InvalidOperationException when no item matches the predicate.
            box.SelectedItem = box.Items.Cast<object>().First(item);
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, which WinForms
            // raises only for user changes, so the commit handler is invoked by hand with the
            // combo as sender.
            Call(h, handler, box, EventArgs.Empty);
        }

        /// <summary>Edits a list row's value through the list's own up-down editor.</summary>
        internal static void Edit(PanelHarness h, string list, string clicked, string editor, string committed, CmdName row, int value)
        {
            ExtendedListView view = Field<ExtendedListView>(h, list);
            ListViewItem item = ((RGBToDVI_HDMI300Control)h.Panel).FindListViewItem(view, row);
            // The click handler gets the row and sub-item 1, the value column, as a click on that
            // cell would give it.
            Call(h, clicked, view, new ExtendedSubItemEventArgs(item, 1));
            // The commit handler is called with null sender and args, so nothing about the row
            // reaches it that way; the row is set on the view here instead.
            view.ItemIndex = item;
            Field<NumericUpDnWithUpDnBtnEventHandlers>(h, editor).Value = value;
            Call(h, committed, null, null);
        }

        [Fact]
        public void StartShowsTheDevicesValues()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300"))
            {
                Assert.Equal("1.15", h.Panel.FirmwareVersion);
                // Exactly one InfoRequest and one PowerSaveMode query go out during start; a
                // repeated start-up query would raise these counts.
                Assert.Equal(1, Count(h, CmdName.InfoRequest, CmdType.View));
                Assert.Equal(1, Count(h, CmdName.PowerSaveMode, CmdType.View));
                Assert.True(h.Panel.Enabled);
                Assert.Equal("RGB", Field<Label>(h, "lblOutputFormat").Text);
                // Brightness starts at 64, which later tests use to see a reset or a refused
                // change.
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));
                Assert.Equal("1280", Row(h, "lsvImageControls", CmdName.HorzSize));
                Assert.Equal("15", Row(h, "lsvInpSettings", CmdName.PixelPhase));
                Assert.Equal(9, ((OutputResolution)Field<ComboBox>(h, "comboResolution").SelectedItem).ResolutionId);
                Assert.Equal(9, ((OutputResolution)Field<ComboBox>(h, "comboEDIDResolution").SelectedItem).ResolutionId);
                Assert.Equal(HdmiData.Auto, Field<ComboBox>(h, "mComboHDMIData").SelectedItem);
                Assert.Equal(0, Field<ComboBox>(h, "mComboBoxAudioBitDepth").SelectedIndex);
                Assert.Equal("5 mins", Field<DomainUpDown>(h, "numUpDownMenuDuration").Text);
                Assert.True(Field<RadioButton>(h, "radioBtnAspectModeFollow").Checked);
                Assert.True(Field<CheckBox>(h, "checkAutoMemories").Checked);
            }
        }

        [Fact]
        public void ChangesAreSentStoredAndShown()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300"))
            {
                // picture, position and sampling through the lists' editors
                Edit(h, "lsvImageControls", "lsvImageControls_SubItemClicked", "numericUpDnImageCtrls", "numericUpDnImageCtrls_MouseUp", CmdName.Brightness, 80);
                // Device.Get returns the value the device holds, so each pair of asserts shows the
                // set was sent and the row was rewritten.
                Assert.Equal("80", h.Device.Get(CmdName.Brightness));
                Assert.Equal("80", Row(h, "lsvImageControls", CmdName.Brightness));
                Edit(h, "lsvImageControls", "lsvImageControls_SubItemClicked", "numericUpDnImageCtrls", "numericUpDnImageCtrls_MouseUp", CmdName.HorzPosition, -20);
                Assert.Equal("-20", h.Device.Get(CmdName.HorzPosition));
                Assert.Equal("-20", Row(h, "lsvImageControls", CmdName.HorzPosition));
                Edit(h, "lsvInpSettings", "lsvInpSettings_SubItemClicked", "numericUpDnInputSampling", "numericUpDnInputSampling_MouseUp", CmdName.PixelPhase, 20);
                Assert.Equal("20", Row(h, "lsvInpSettings", CmdName.PixelPhase));

                // the picture dragged in the viewport
                Field<ViewPort>(h, "viewPort").ControlUpdate(Field<Button>(h, "btnOutput"), new System.Drawing.Rectangle(40, 30, 1200, 1000), true);
                // The rectangle (40, 30, 1200, 1000) traced: x 40 becomes HorzPosition "40",
                // replacing the -20 set above. The height 1000 becomes VertSize "1000", and the
                // width 1200 shows in the HorzSize row.
                Assert.Equal("40", h.Device.Get(CmdName.HorzPosition));
                Assert.Equal("1000", h.Device.Get(CmdName.VertSize));
                Assert.Equal("1200", Row(h, "lsvImageControls", CmdName.HorzSize));

                // output, EDID, HDMI data, audio
                Choose(h, "comboEDIDResolution", "comboEDIDResolution_SelectionChangeCommitted", o => ((OutputResolution)o).ResolutionId == 22);
                Assert.Equal("22*8", h.Device.Get(CmdName.EDIDEmulation));
                Choose(h, "mComboHDMIData", "comboHDMIData_SelectionChangeCommitted", o => HdmiData.On.Equals(o));
                Assert.Equal("1", h.Device.Get(CmdName.HdmiData));
                Choose(h, "mComboBoxAudioBitDepth", "comboBoxAudioBitDepth_SelectionChangeCommitted", o => o.ToString() == "24 Bits");
                Assert.Equal("24", h.Device.Get(CmdName.AudioBitDepth));
                // Unlike the combos, setting the track bar's Value in code raises its change
                // event, so the delay reaches the device with no handler call.
                Field<TrackBar>(h, "trackBarAudioDelay").Value = 100;
                Assert.Equal("100", h.Device.Get(CmdName.AudioDelay));
                Field<DomainUpDown>(h, "domainUpDownAudioGain").SelectedItem = "-6";
                Assert.Equal("-6", h.Device.Get(CmdName.InpAudGain));
                // The gain is both sent as "-6" and kept in the panel's data as the number -6.
                Assert.Equal(-6, Data(h).AudioGain);

                // over-scan, aspect, power save, executive mode, menu time-out
                Choose(h, "comboYUVOverScan", "comboYUVOverScan_SelectionChangeCommitted", o => o.ToString() == "5.0%");
                Assert.Equal("2", h.Device.Get(CmdName.OverScan, 2));
                // The Fill radio's click handler is raised directly; the Checked assert shows the
                // panel checks the radio itself.
                Call(h, "radioBtnAspectModeFill_Click", null, EventArgs.Empty);
                Assert.Equal("1", h.Device.Get(CmdName.AspectMode));
                Assert.True(Field<RadioButton>(h, "radioBtnAspectModeFill").Checked);
                // Both boxes share one click handler that tells them apart by sender. Checked is
                // set first and the box passed as sender, and each ends as "1" for its own
                // command.
                foreach (string check in new[] { "checkPowerSaveMode", "checkExecutiveMode" })
                {
                    CheckBox box = Field<CheckBox>(h, check);
                    box.Checked = true;
                    Call(h, "checkBoxAdvancedFunctions_Click", box, EventArgs.Empty);
                }
                Assert.Equal("1", h.Device.Get(CmdName.PowerSaveMode));
                Assert.Equal("1", h.Device.Get(CmdName.ExeMode));
                Field<DomainUpDown>(h, "numUpDownMenuDuration").SelectedItem = "Always On";
                Assert.Equal("0", h.Device.Get(CmdName.MenuDuration));

                // an input preset is saved in its slot
                Field<ComboBox>(h, "comboInputPreset").SelectedIndex = 2;
                Call(h, "btnSaveInputPreset_Click", null, EventArgs.Empty);
                // Slot index 2 traced: of the 16 characters only the third, index 2, is '1', and
                // InputPresetsArray holds the byte '1' at that index.
                Assert.Equal("0010000000000000", h.Device.Get(CmdName.ViewInputPresets));
                Assert.Equal((byte)'1', Data(h).InputPresetsArray[2]);

                // a user preset is saved, then recalled (which reads the picture again)
                ComboBox userPresets = Field<ComboBox>(h, "comboUserPreset");
                userPresets.SelectedIndex = 1;
                Call(h, "buttonUserPreset_Click", Field<Button>(h, "btnSaveUserPreset"), EventArgs.Empty);
                // Saving into index 1 gives "010", a '1' in the second of three places.
                Assert.Equal("010", h.Device.Get(CmdName.ViewUserPresets));
                // Slot 1 is selected again so the recall does not depend on where saving left the
                // combo.
                userPresets.SelectedIndex = 1;
                // Contrast queries counted before the recall are the baseline that shows the
                // picture is read again afterwards.
                int contrastViews = Count(h, CmdName.Contrast, CmdType.View);
                Call(h, "buttonUserPreset_Click", Field<Button>(h, "btnRecallUserPreset"), EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal(1, Count(h, CmdName.RecallUserPreset, CmdType.Set));
                Assert.True(Count(h, CmdName.Contrast, CmdType.View) > contrastViews);

                // the output resolution takes its default rate, then position and size are read again
                Choose(h, "comboResolution", "comboResolution_SelectionChangeCommitted", o => ((OutputResolution)o).ResolutionId == 24);
                // Resolution id 24 goes out as "24*8"; the pump then lets the follow-up reads
                // finish before SelectedOutput is checked.
                Assert.Equal("24*8", h.Device.Get(CmdName.ResolRate));
                h.PumpUntilQuiet();
                Assert.Equal(24, Data(h).SelectedOutput.Resol);

                // a value outside the range the panel checks is not sent
                int delays = Count(h, CmdName.RgbDelay, CmdType.Set);
                Call(h, "SetRGBDelay", 51);
                Assert.Equal(delays, Count(h, CmdName.RgbDelay, CmdType.Set));
            }
        }

        [Fact]
        public void ResetsFromTheHostMenu()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300"))
            {
                // the device pushes its reconfiguration notice once it has reset
                RespEntry reconfig = new RespEntry(CmdName.Reconfig, "Reconfig", null, true);

                // Brightness moves to 80 first so the reset's return to 64 can be seen.
                Edit(h, "lsvImageControls", "lsvImageControls_SubItemClicked", "numericUpDnImageCtrls", "numericUpDnImageCtrls_MouseUp", CmdName.Brightness, 80);
                h.Panel.ResetPictureImagePositionAndSizeControls(null, EventArgs.Empty);
                // The reconfiguration notice is handed to the panel as the device would push it,
                // and only then does the test wait for the row.
                h.Panel.UpdateUserControl(reconfig);
                // PumpUntil's result is asserted, so the test fails if the row never returns to
                // 64.
                Assert.True(h.PumpUntil(() => Row(h, "lsvImageControls", CmdName.Brightness) == "64"));
                // Pumping until quiet keeps this reset's re-read traffic out of the next step.
                h.PumpUntilQuiet();

                Field<DomainUpDown>(h, "numUpDownMenuDuration").SelectedItem = "Always On";
                Assert.Equal("0", h.Device.Get(CmdName.MenuDuration));
                h.Panel.ResetToFactoryDefaults(null, EventArgs.Empty);
                h.Panel.UpdateUserControl(reconfig);
                Assert.True(h.PumpUntil(() => Field<DomainUpDown>(h, "numUpDownMenuDuration").Text == "5 mins"));
                h.PumpUntilQuiet();
                // Only one SystemReset went out across both resets, so the picture reset above
                // sent none.
                Assert.Equal(1, Count(h, CmdName.SystemReset, CmdType.Set));
            }
        }

        [Fact]
        public void UserLevelLocksTheAdminControls()
        {
            // Started with level 11, the panel disables the admin controls and shows brightness as
            // DeviceStrings.NotAvailable. It also marks the viewport's first control read-only.
            using (PanelHarness user = PanelHarness.Start("RGB300", 11))
            {
                Assert.False(Field<Button>(user, "btnAutoImage").Enabled);
                Assert.False(Field<GroupBox>(user, "grpOutputConfig").Enabled);
                Assert.False(Field<CheckBox>(user, "checkExecutiveMode").Enabled);
                Assert.Equal(DeviceStrings.NotAvailable, Row(user, "lsvImageControls", CmdName.Brightness));
                Assert.True(Field<ViewPort>(user, "viewPort").settings.controls[0].readOnly);
            }
            // Level 12 leaves the same controls enabled and shows the real brightness 64.
            using (PanelHarness admin = PanelHarness.Start("RGB300", 12))
            {
                Assert.True(Field<Button>(admin, "btnAutoImage").Enabled);
                Assert.True(Field<GroupBox>(admin, "grpOutputConfig").Enabled);
                Assert.Equal("64", Row(admin, "lsvImageControls", CmdName.Brightness));
                Assert.False(Field<ViewPort>(admin, "viewPort").settings.controls[0].readOnly);
            }
        }

        [Fact]
        public void ErrorReplyIsRetriedForCriticalCommandsOnly()
        {
            using (PanelHarness h = PanelHarness.Start("RGB300"))
            {
                // Brightness replies now come back as errors; the set is sent once, not repeated,
                // and the row keeps 64.
                h.Device.ErrorReply.Add(CmdName.Brightness);
                Edit(h, "lsvImageControls", "lsvImageControls_SubItemClicked", "numericUpDnImageCtrls", "numericUpDnImageCtrls_MouseUp", CmdName.Brightness, 70);
                Assert.Equal(1, Count(h, CmdName.Brightness, CmdType.Set));
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));

                // the input video type is critical: an error reply is asked again, three times in all
                h.Device.ErrorReply.Add(CmdName.InpVidType);
                // The same error for InpVidType leads to three sets of the command.
                Choose(h, "comboInputVidFormat", "comboInputVidFormat_SelectionChangeCommitted", o => o.ToString() == "YUV");
                Assert.Equal(3, Count(h, CmdName.InpVidType, CmdType.Set));
                Assert.Equal(1, Data(h).SelectedInput.InpVidType);
            }
        }
    }
}
