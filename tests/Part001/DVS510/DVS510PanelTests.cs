/*
 * Drives the DVS510 panel through a PanelHarness opened inside every test, reaching the panel's
 * private controls and handlers by reflection through Field and Handler. Each step changes
 * something through a control or handler, waits with h.PumpUntilQuiet, and then checks both the
 * device's stored value (h.Device.Get) and what the panel shows. Commands are counted from
 * h.Device.Received with Count. Menu jobs that open modal dialogs run inside WithDialogs, whose
 * timer answers those dialogs while the job blocks the test's thread. DVS510RuleTests imports
 * these static helpers with a static using, so changing their signatures changes both classes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.DVS510
{
    /// <summary>
    /// The DVS510 panel's jobs, each started as examples/DeviceCtrlHost starts it against the
    /// device stand-in, and driven through the panel's own controls and handlers.
    /// </summary>
    [Collection("WinForms")]
    public class DVS510PanelTests
    {
        /// <summary>
        /// GetField returns null for a misspelt name, so GetValue then throws
        /// NullReferenceException; a field of another type fails the cast with
        /// InvalidCastException.
        /// </summary>
        internal static T Field<T>(PanelHarness h, string name)
        {
            return (T)typeof(DVS510Control).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Panel);
        }

        /// <summary>
        /// Calls the handler directly with the usual (sender, e) pair, without raising any control
        /// event. GetMethod throws AmbiguousMatchException if the name is overloaded, and an
        /// exception thrown inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        internal static void Handler(PanelHarness h, string name, object sender, EventArgs e)
        {
            typeof(DVS510Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(h.Panel, new object[] { sender, e });
        }

        /// <summary>
        /// Finds the row whose command is cmdName and returns its second column (SubItems[1]), the
        /// value the list shows for it.
        /// </summary>
        internal static string Row(PanelHarness h, string list, CmdName cmdName)
        {
            return DVS510Mgr.FindListViewItem(Field<ExtendedListView>(h, list), cmdName).SubItems[1].Text;
        }

        /// <summary>
        /// A View and a Set of the same command are counted apart, because both the name and the
        /// type must match.
        /// </summary>
        internal static int Count(PanelHarness h, CmdName cmdName, CmdType cmdType)
        {
            return h.Device.Received.Count(c => c.TxClass == cmdName && c.TxType == cmdType);
        }

        /// <summary>
        /// Runs the action while a timer answers the modal dialogs it opens (on this thread).
        /// </summary>
        internal static void WithDialogs(Action action, Func<Form, bool> answer)
        {
            // This is a Windows Forms timer, so it ticks only while messages are pumped on this
            // thread. It can answer a dialog only while action is pumping messages, for example
            // inside a modal dialog's loop or a harness pump.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // ToArray copies the open forms first, because answering a dialog closes it
                    // and so changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        // Once answer reports that it has handled a form, the loop stops for this
                        // tick; the next tick, 50 ms later, looks at the open forms again.
                        if (form.Visible && answer(form))
                        {
                            break;
                        }
                    }
                };
                timer.Start();
                // The timer is disposed as soon as action returns, so a dialog that opens after
                // that is not answered.
                action();
            }
        }

        /// <summary>
        /// Only the form's direct children are searched, so a button inside a panel or group box is
        /// not found. First throws if no button's text matches exactly.
        /// </summary>
        internal static void Click(Form form, string buttonText)
        {
            form.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick();
        }

        [Fact]
        public void StartShowsTheDevicesValues()
        {
            // No control is touched in this test, so every value asserted below comes from the
            // start-up queries alone.
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                Assert.Equal("1.00", h.Panel.FirmwareVersion);
                Assert.Contains("5", Field<Label>(h, "lblSelectedVideoInput").Text);
                Assert.True(Field<RadioButton>(h, "radioInput5").Checked);
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));
                Assert.Equal("16", Row(h, "lsvInpSettings", CmdName.PixelPhase));
                // The resolution combo holds OutputResolutionAndRate items, so the check reads the
                // selected item's ResolutionId rather than its text.
                Assert.Equal(20, ((OutputResolutionAndRate)Field<ComboBox>(h, "comboResolution").SelectedItem).ResolutionId);
                Assert.Equal("50", Field<Label>(h, "lblVolume").Text);
                Assert.Equal("Fill", Row(h, "lsvAdvancedSettings", CmdName.AspectRatio));
                Assert.Equal("Stereo", Row(h, "lsvAdvancedAudioSettings", CmdName.AudioFormat));
            }
        }

        [Fact]
        public void ChangesAreSentStoredAndShown()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                // input button
                Field<RadioButton>(h, "radioInput3").PerformClick();
                h.PumpUntilQuiet();
                Assert.Equal("3", h.Device.Get(CmdName.InputSelect));
                Assert.Contains("3", Field<Label>(h, "lblSelectedVideoInput").Text);

                // volume
                TrackBar volume = Field<TrackBar>(h, "trackVolume");
                // Setting a TrackBar's Value does not raise Scroll, which fires only on mouse or
                // keyboard input, so the handler is called by hand afterwards.
                volume.Value = 70;
                Handler(h, "trackVolume_Scroll", volume, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("70", h.Device.Get(CmdName.Volume));
                Assert.Equal("70", Field<Label>(h, "lblVolume").Text);

                // zoom and test pattern
                Field<NumericUpDnWithUpDnBtnEventHandlers>(h, "numericUpDnZoom").Value = 150;
                // No handler is called after these two assignments; the test relies on the events
                // that the assignments themselves raise.
                Field<ComboBox>(h, "mComboxTestPatterns").SelectedIndex = 1;
                h.PumpUntilQuiet();
                // The input was switched to 3 above, so zoom is read for 3. In the same way,
                // brightness is read for 5 in other tests while input 5 is selected.
                Assert.Equal("150", h.Device.Get(CmdName.Zoom, 3));
                Assert.Equal("150", Field<ExtendedListView>(h, "lsvImageZoomPan").Items[0].SubItems[1].Text);
                Assert.Equal("1", h.Device.Get(CmdName.TestPattern));

                // an input preset saved with its name
                ComboBox inputPresets = Field<ComboBox>(h, "comboInputPreset");
                inputPresets.SelectedIndex = 0;
                // SelectionChangeCommitted is raised only by a user's choice, so the handler is
                // called after SelectedIndex is set.
                Handler(h, "comboInputPreset_SelectionChangeCommitted", inputPresets, EventArgs.Empty);
                h.PumpUntilQuiet();
                Field<TextBox>(h, "txtInputPresetName").Text = "Studio";
                Field<Button>(h, "btnSaveInputPreset").PerformClick();
                h.PumpUntilQuiet();
                // Combo index 0 is preset 1: the first character of the device's preset list
                // becomes '1', and the name is stored under 1.
                Assert.Equal('1', h.Device.Get(CmdName.ViewInputPresets)[0]);
                Assert.Equal("Studio", h.Device.Get(CmdName.InpPresetName, 1));

                // an advanced setting through its list row and editor: "Follow" is aspect ratio 2
                Field<TabControl>(h, "tabControlMain").SelectedTab = Field<TabPage>(h, "tabAdvancedSetup");
                ExtendedListView advanced = Field<ExtendedListView>(h, "lsvAdvancedSettings");
                // The event args name the row and column 1, the value cell, as a click on that
                // cell would.
                Handler(h, "OnLsvAvancedFunctions_SubItemClicked", advanced,
                        new ExtendedSubItemEventArgs(DVS510Mgr.FindListViewItem(advanced, CmdName.AspectRatio), 1));
                ComboBox aspect = Field<ComboBox>(h, "comboAspectRatio");
                Assert.True(aspect.Visible, "editor");
                // Editor index 1 is sent as device value 2 and shown as Follow, so here the index
                // and the device value are not the same number.
                aspect.SelectedIndex = 1;
                Handler(h, "comboAdvancedSettings_SelectionChangeCommitted", aspect, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("2", h.Device.Get(CmdName.AspectRatio));
                Assert.Equal("Follow", Row(h, "lsvAdvancedSettings", CmdName.AspectRatio));

                // over-scan of the row's video format (row 2: YUVp/HDTV)
                ExtendedListView video = Field<ExtendedListView>(h, "lsvAdvancedVideoSettings");
                // Row 2 is picked by position because over-scan is stored per video format. Get
                // therefore passes the format's enum value as its second argument.
                Handler(h, "OnLsvAvancedFunctions_SubItemClicked", video, new ExtendedSubItemEventArgs(video.Items[2], 1));
                ComboBox overScan = Field<ComboBox>(h, "comboOverScan");
                overScan.SelectedIndex = 2;
                Handler(h, "comboOverScan_SelectionChangeCommitted", overScan, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("2", h.Device.Get(CmdName.OverScan, (int)DVS510VideoFormat.YUVp_HDTV));
                // Index 2 reaches the device as 2, but the row shows the percentage text rather
                // than the index.
                Assert.Equal("5.0 %", video.Items[2].SubItems[1].Text);

                // treble through its numeric editor: +3.0 dB is 10 on the device
                ExtendedListView audio = Field<ExtendedListView>(h, "lsvAdvancedAudioSettings");
                Handler(h, "OnLsvAvancedFunctions_SubItemClicked", audio,
                        new ExtendedSubItemEventArgs(DVS510Mgr.FindListViewItem(audio, CmdName.Treble), 1));
                // The editor's value is set directly; the device receives its own scaled number
                // while the row keeps the one-decimal text.
                Field<NumericUpDnWithUpDnBtnEventHandlers>(h, "numericUpDnAudioTrebleAndBass").Value = 3.0m;
                h.PumpUntilQuiet();
                Assert.Equal("10", h.Device.Get(CmdName.Treble));
                Assert.Equal("3.0", Row(h, "lsvAdvancedAudioSettings", CmdName.Treble));

                // PIP button; while PIP is on, the aspect ratio is not available
                Field<RadioButton>(h, "radioPipInput6").PerformClick();
                h.PumpUntilQuiet();
                Assert.Equal("6", h.Device.Get(CmdName.Pip));
                Assert.True(Field<Button>(h, "btnPIPSwap").Enabled, "swap");
                // The row showed Follow a few steps earlier and now shows the NotAvailable text
                // instead of the stored value.
                Assert.Equal(DeviceStrings.NotAvailable, Row(h, "lsvAdvancedSettings", CmdName.AspectRatio));
            }
        }

        [Fact]
        public void ListEditorArrowStepsTheShownValue()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                ExtendedListView images = Field<ExtendedListView>(h, "lsvImageControls");
                Handler(h, "lsvPictureControls_SubItemClicked", images,
                        new ExtendedSubItemEventArgs(DVS510Mgr.FindListViewItem(images, CmdName.Brightness), 1));
                // One step up from the start value 64 gives 65, which is both stored on the device
                // for input 5 and written back into the row.
                Field<NumericUpDnWithUpDnBtnEventHandlers>(h, "numericUpDnImageCtrls").UpButton();
                h.PumpUntilQuiet();
                Assert.Equal("65", h.Device.Get(CmdName.Brightness, 5));
                Assert.Equal("65", Row(h, "lsvImageControls", CmdName.Brightness));
            }
        }

        [Fact]
        public void ChoicesInTheIOGridAreSent()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                Field<TabControl>(h, "tabControlMain").SelectedTab = Field<TabPage>(h, "tabIOConfig");
                DataGridView grid = Field<DataGridView>(h, "mDataGridViewIOConfig");
                // input 5 (row 4): an item chosen in a cell's combo box, kept when the grid moves on
                foreach (string column in new[] { "ColumnVideoType", "ColumnEdidEmulation" })
                {
                    // Each column is edited as a user would edit it: make the cell current, open
                    // its editor, pick item 2 in the hosted ComboBox, then move to ColumnInput.
                    // Changing the current cell ends the edit and commits the value.
                    grid.CurrentCell = grid.Rows[4].Cells[column];
                    grid.BeginEdit(true);
                    ((ComboBox)grid.EditingControl).SelectedIndex = 2;
                    grid.CurrentCell = grid.Rows[4].Cells["ColumnInput"];
                    h.PumpUntilQuiet();
                }
                // Row 4 is input 5 and video-type item 2 is format 3, so the newest InpVidType Set
                // carries 5 and 3.
                Assert.Equal("5,3", string.Join(",", h.Device.Received.Last(c => c.TxClass == CmdName.InpVidType && c.TxType == CmdType.Set).TxParams));
                // The expected EDID id is read from the cell's own item 2 rather than written as a
                // fixed number.
                EdidEmulation chosen = (EdidEmulation)((DataGridViewComboBoxCell)grid.Rows[4].Cells["ColumnEdidEmulation"]).Items[2];
                Assert.Equal(chosen.EdidId.ToString(), h.Device.Get(CmdName.EDIDEmulation, 5));
            }
        }

        [Fact]
        public void ConfigurationIsSavedAndRestoredThroughTheConfigDialog()
        {
            // A new folder under the temp path receives the saved box.cfg; the finally block
            // removes it even when an assertion fails.
            string local = Path.Combine(Path.GetTempPath(), "dvs510-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            try
            {
                using (PanelHarness h = PanelHarness.Start("DVS510"))
                {
                    bool replaceAsked = false;
                    // answer fills the Config dialog with the folder and confirms it, and it
                    // answers FileReplace with Yes while noting that it was asked. Any other form
                    // is left open, and the loop goes on.
                    Func<Form, bool> answer = form =>
                    {
                        Config config = form as Config;
                        if (config != null)
                        {
                            config.PathFolder = local;
                            Click(config, "OK");
                            return true;
                        }
                        if (form is FileReplace)
                        {
                            replaceAsked = true;
                            Click(form, "Yes");
                            return true;
                        }
                        return false;
                    };
                    // Only the items' text differs, so the test relies on the sender's text to
                    // choose between saving and restoring.
                    ToolStripMenuItem save = new ToolStripMenuItem("Save Configuration");
                    ToolStripMenuItem restore = new ToolStripMenuItem("Restore Configuration");

                    WithDialogs(() =>
                    {
                        h.Panel.SaveRestoreConfiguration(save, EventArgs.Empty);
                        // The wait joins Enabled to the file's presence, and gives up after 10 s,
                        // which fails the Assert.
                        Assert.True(h.PumpUntil(() => h.Panel.Enabled && File.Exists(Path.Combine(local, DeviceStrings.BoxCfg)), 10000));
                        // The folder starts empty, so the first save must not ask to replace a
                        // file.
                        Assert.False(replaceAsked);

                        h.Panel.SaveRestoreConfiguration(save, EventArgs.Empty);
                        // The second save finds box.cfg already there, so the replace dialog must
                        // have been asked and answered.
                        Assert.True(h.PumpUntil(() => replaceAsked && h.Panel.Enabled, 10000));

                        // the device's values change, and the saved ones come back
                        h.Device.Set(CmdName.Brightness, "10", 5);
                        h.Panel.SaveRestoreConfiguration(restore, EventArgs.Empty);
                        // Exactly one RestoreConfig Set may have been sent; a second one would
                        // mean the restore ran twice.
                        Assert.True(h.PumpUntil(() => h.Panel.Enabled && Count(h, CmdName.RestoreConfig, CmdType.Set) == 1, 10000));
                    }, answer);
                    // The timer is gone by now; the commands that follow the restore are let run
                    // out before the checks.
                    h.PumpUntilQuiet();

                    Assert.True(File.Exists(Path.Combine(Path.Combine(h.DeviceFolder, "nortxe-backup"), DeviceStrings.BoxCfg)));
                    Assert.Equal("64", h.Device.Get(CmdName.Brightness, 5));
                    Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));
                }
            }
            finally
            {
                // the save works in the chosen folder (DVS510Control.SaveConfiguration)
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // The folder is deleted only after the current directory has been moved back out
                // of it.
                Directory.Delete(local, true);
            }
        }

        [Fact]
        public void ResetsOfTheMenuRestoreTheStartValues()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                // Each reset below first moves a value away from its start value on the device
                // itself, so the check afterwards shows the reset put it back: gain 6 to 0,
                // brightness 10 to 64, and volume 10 to 50 twice.
                h.Device.Set(CmdName.InpAudGain, "6", 5);
                h.Panel.ResetAudioInputLevels(item, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("0", h.Device.Get(CmdName.InpAudGain, 5));

                h.Device.Set(CmdName.Brightness, "10", 5);
                h.Panel.ResetPictureImagePositionAndSizeControls(item, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("64", h.Device.Get(CmdName.Brightness, 5));
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));

                h.Device.Set(CmdName.Volume, "10");
                // The factory reset is checked on the shown volume label. The absolute reset is
                // checked on the device's value and on exactly one AbsoluteReset Set.
                h.Panel.ResetToFactoryDefaults(item, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("50", Field<Label>(h, "lblVolume").Text);

                h.Device.Set(CmdName.Volume, "10");
                h.Panel.ResetToAbsoluteDefaults(item, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal("50", h.Device.Get(CmdName.Volume));
                Assert.Equal(1, Count(h, CmdName.AbsoluteReset, CmdType.Set));
            }
        }

        [Fact]
        public void UserLevelLocksTheAdminControls()
        {
            // The two harnesses are opened one after the other, and the first is disposed before
            // the second starts, so the panels never run at the same time.
            using (PanelHarness user = PanelHarness.Start("DVS510", (int)EnumSecurityLevel.User))
            {
                Assert.False(Field<GroupBox>(user, "grpOutputConfig").Enabled);
                Assert.False(Field<ExtendedListView>(user, "lsvAdvancedSettings").Enabled);
                Assert.False(Field<DataGridView>(user, "mDataGridViewIOConfig").Enabled);
                Assert.False(Field<Button>(user, "btnSaveUserPreset").Enabled);
                Assert.True(Field<ViewPort>(user, "mViewPort").settings.controls[0].readOnly);
            }
            using (PanelHarness admin = PanelHarness.Start("DVS510", (int)EnumSecurityLevel.Admin))
            {
                Assert.True(Field<GroupBox>(admin, "grpOutputConfig").Enabled);
                Assert.True(Field<ExtendedListView>(admin, "lsvAdvancedSettings").Enabled);
                Assert.True(Field<DataGridView>(admin, "mDataGridViewIOConfig").Enabled);
                Assert.True(Field<Button>(admin, "btnSaveUserPreset").Enabled);
                Assert.False(Field<ViewPort>(admin, "mViewPort").settings.controls[0].readOnly);
            }
        }

        [Fact]
        public void ErrorReplyToACriticalCommandIsTriedThreeTimes()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                // (the message box and the disconnect that follow need the host's title: tried
                // through examples/DeviceCtrlHost)
                h.Device.ErrorReply.Add(CmdName.InputSelect);
                Field<RadioButton>(h, "radioInput3").PerformClick();
                h.PumpUntilQuiet();

                Assert.Equal(3, Count(h, CmdName.InputSelect, CmdType.Set));
                Assert.Equal("5", h.Device.Get(CmdName.InputSelect));
                Assert.Contains("5", Field<Label>(h, "lblSelectedVideoInput").Text);
            }
        }
    }
}
