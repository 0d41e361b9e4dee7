/*
 * Drives the IN1508 panel through a PanelHarness opened inside every test, reaching its private
 * members by reflection with Field and Call. Most steps call a handler or setter and assert right
 * away, without pumping messages. Tests compare three things: h.Device's stored values, the
 * received commands counted by Count, and the panel's own record read through Data. Menu jobs that
 * open dialogs run inside WithDialogs, and Run waits on Globals.processDone until the job's thread
 * has finished.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.IN1508
{
    /// <summary>
    /// The IN1508 panel's jobs, each started as examples/DeviceCtrlHost starts it against the
    /// device stand-in, and driven through the panel's own controls and handlers.
    /// </summary>
    [Collection("WinForms")]
    public class IN1508PanelTests
    {
        internal static T Field<T>(PanelHarness h, string name)
        {
            // GetField returns null for a misspelt name, so GetValue then throws
            // NullReferenceException.
            return (T)typeof(IN1508Control).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(h.Panel);
        }

        /// <summary>
        /// The method is looked up by name alone, so it must not be overloaded or GetMethod throws
        /// AmbiguousMatchException. args must match its parameters, and exceptions come back
        /// wrapped in TargetInvocationException.
        /// </summary>
        internal static object Call(PanelHarness h, string name, params object[] args)
        {
            return typeof(IN1508Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(h.Panel, args);
        }

        internal static string Row(PanelHarness h, string list, CmdName cmdName)
        {
            // FindListViewItem is an instance method of IN1508Control, so the panel is cast before
            // it is called; the second column is the shown value.
            return ((IN1508Control)h.Panel).FindListViewItem(Field<ExtendedListView>(h, list), cmdName).SubItems[1].Text;
        }

        internal static int Count(PanelHarness h, CmdName cmdName, CmdType cmdType)
        {
            // Both name and type must match, so the View queries of a command are counted apart
            // from its Sets.
            return h.Device.Received.Count(c => c.TxClass == cmdName && c.TxType == cmdType);
        }

        internal static IN1508CtrlData Data(PanelHarness h)
        {
            // The cast gives the panel's own record of the device's values, which can be checked
            // apart from what the device stores.
            return (IN1508CtrlData)h.Panel.DeviceData;
        }

        /// <summary>Runs the action while a timer answers the modal dialogs it opens.</summary>
        internal static void WithDialogs(Action action, Func<Form, bool> answer)
        {
            // A Windows Forms timer ticks only while this thread pumps messages, so it answers
            // dialogs only while action is pumping.
            using (Timer timer = new Timer())
            {
                timer.Interval = 50;
                timer.Tick += delegate
                {
                    // ToArray copies the open forms, because answering a dialog closes it and
                    // changes Application.OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (form.Visible && answer(form))
                        {
                            break;
                        }
                    }
                };
                timer.Start();
                action();
            }
        }

        internal static void Click(Form form, string buttonText)
        {
            // Only the form's direct child buttons are searched; First throws if none has exactly
            // this text.
            form.Controls.OfType<Button>().First(b => b.Text == buttonText).PerformClick();
        }

        [Fact]
        public void StartShowsTheDevicesValues()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                Assert.Equal("2.31", h.Panel.FirmwareVersion);
                // Exactly one InfoRequest View is sent during start-up.
                Assert.Equal(1, Count(h, CmdName.InfoRequest, CmdType.View));
                Assert.Equal(6, Data(h).VidInputSelect);
                Assert.True(Field<RadioButton>(h, "btnInput6").Checked);
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));
                Assert.Equal("15", Row(h, "lsvInpSettings", CmdName.PixelPhase));
                Assert.Equal("4:3", Row(h, "lsvInpSettings", CmdName.AspectRatio));
                // The resolution combo holds OutputResolution items, so the check reads the
                // selected item's id.
                Assert.Equal(3, ((OutputResolution)Field<ComboBox>(h, "comboResolution").SelectedItem).ResolutionId);
                Assert.Equal(1, Field<ComboBox>(h, "comboSyncFormat").SelectedIndex);
                Assert.Equal("64", Field<Label>(h, "lblVolume").Text);
                Assert.True(Field<GroupBox>(h, "groupEDIDEmulation").Enabled);
            }
        }

        [Fact]
        public void ChangesAreSentStoredAndShown()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                // video only to input 3
                Call(h, "buttonAudioVideo_Click", Field<Button>(h, "btnSelectVideo"), EventArgs.Empty);
                Call(h, "buttonInput_Click", Field<RadioButton>(h, "btnInput3"), EventArgs.Empty);
                Assert.Equal("3", h.Device.Get(CmdName.InputSelectVideo));
                Assert.Equal("6", h.Device.Get(CmdName.InputSelectAudio));
                Assert.Equal(3, Data(h).VidInputSelect);

                // picture through the list editor
                ExtendedListView images = Field<ExtendedListView>(h, "lsvImageControls");
                // The editor is opened on row 2 and ItemIndex points at the same row; the value 80
                // is committed by calling the MouseUp handler, as releasing the mouse would.
                Call(h, "lsvImageControls_SubItemClicked", images, new ExtendedSubItemEventArgs(images.Items[2], 1));
                images.ItemIndex = images.Items[2];
                Field<NumericUpDnWithUpDnBtnEventHandlers>(h, "numericUpDnImageCtrls").Value = 80;
                Call(h, "numericUpDnImageCtrls_MouseUp", null, null);
                Assert.Equal("80", h.Device.Get(CmdName.Brightness));
                Assert.Equal("80", Row(h, "lsvImageControls", CmdName.Brightness));

                // output resolution 1080p takes its default rate
                ComboBox resolution = Field<ComboBox>(h, "comboResolution");
                // Resolution 15 is sent as 15*2, the id followed by a rate the test does not
                // choose, and the panel's record takes the id 15.
                resolution.SelectedItem = resolution.Items.Cast<OutputResolution>().First(r => r.ResolutionId == 15);
                Call(h, "comboResolution_SelectionChangeCommitted", resolution, EventArgs.Empty);
                Assert.Equal("15*2", h.Device.Get(CmdName.ResolRate));
                Assert.Equal(15, Data(h).SelectedOutput.Resol);

                // test pattern, EDID emulation, volume, executive mode
                ComboBox patterns = Field<ComboBox>(h, "comboTestPatterns");
                patterns.SelectedIndex = 2;
                Call(h, "comboTestPatterns_SelectionChangeCommitted", patterns, EventArgs.Empty);
                Assert.Equal("2", h.Device.Get(CmdName.TestPattern));

                ComboBox edid = Field<ComboBox>(h, "comboEDIDResolution");
                edid.SelectedItem = edid.Items.Cast<OutputResolution>().First(r => r.ResolutionId == 12);
                Call(h, "comboEDIDResolution_SelectionChangeCommitted", edid, EventArgs.Empty);
                // EDID resolution 12 is sent as 12*1, and the panel's record keeps 12.
                Assert.Equal("12*1", h.Device.Get(CmdName.EDIDEmulation));
                Assert.Equal(12, Data(h).EDIDResolution);

                Field<TrackBar>(h, "trackVolume").Value = 30;
                // Setting Value does not raise Scroll, so the handler is called by hand with a
                // null sender.
                Call(h, "trackVolume_Scroll", null, EventArgs.Empty);
                Assert.Equal("30", h.Device.Get(CmdName.Volume));

                RadioButton mode2 = Field<RadioButton>(h, "radioButtonExecutiveMode2");
                // The radio button is checked before its Click handler runs, the same order a real
                // click gives.
                mode2.Checked = true;
                Call(h, "OnExecutiveMode_Click", mode2, EventArgs.Empty);
                Assert.Equal("2", h.Device.Get(CmdName.ExeMode));
                Assert.Equal(2, Data(h).ExecutiveMode);
            }
        }

        [Fact]
        public void PipTurnsOnAndSwaps()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                // Turning PIP on puts the PIP channel at 2 while the main input stays at 6.
                Call(h, "radioPipInput_Click", Field<RadioButton>(h, "radioPIPOn"), EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal(1, Data(h).PipMode);
                Assert.Equal(2, Data(h).PipChannel);
                Assert.True(Field<Button>(h, "btnPipWindow").Visible);

                // The swap exchanges the two channels: the main input becomes 2 and the PIP
                // channel 6.
                Call(h, "btnPIPSwap_Click", null, EventArgs.Empty);
                h.PumpUntilQuiet();
                Assert.Equal(2, Data(h).VidInputSelect);
                Assert.Equal(6, Data(h).PipChannel);
            }
        }

        /// <summary>
        /// Chooses the host's menu item; the work runs on its own thread (its wait dialog needs the
        /// host program's title), so the messages are handled until it is done.
        /// </summary>
        private static void Run(PanelHarness h, string menuItem)
        {
            // A new menu item with the given text is the sender, and the test relies on that text
            // choosing the job.
            h.Panel.SaveRestoreConfiguration(new ToolStripMenuItem(menuItem), EventArgs.Empty);
            // Globals.processDone is polled for at most 10 s; a false result fails the Assert
            // rather than hanging the test.
            Assert.True(h.PumpUntil(() => Globals.processDone, 10000));
        }

        [Fact]
        public void SaveAndRestoreGoThroughTheConfigDialog()
        {
            string local = Path.Combine(Path.GetTempPath(), "in1508-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(local);
            try
            {
                using (PanelHarness h = PanelHarness.Start("IN1508"))
                {
                    // Brightness 90 is set before saving so the file's content can be recognised
                    // later.
                    h.Device.Set(CmdName.Brightness, "90");
                    int replaceDialogs = 0;
                    Func<Form, bool> answer = form =>
                    {
                        if (form is Config)
                        {
                            // the dialog as it opens: all settings
                            ((Config)form).PathFolder = local;
                            Click(form, "OK");
                            return true;
                        }
                        if (form is FileReplace)
                        {
                            replaceDialogs++;
                            // The Yes button is matched by DialogResult, or by its text with '&'
                            // removed, so a mnemonic such as &Yes still matches.
                            form.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes").PerformClick();
                            return true;
                        }
                        return false;
                    };

                    // save: box.cfg comes from the device's folder to this machine
                    WithDialogs(() => Run(h, "Save Configuration"), answer);
                    Assert.True(File.Exists(Path.Combine(local, DeviceStrings.BoxCfg)));
                    Assert.Contains("Brightness=90", File.ReadAllText(Path.Combine(local, DeviceStrings.BoxCfg)));

                    // saving again asks before replacing the file already there
                    WithDialogs(() => Run(h, "Save Configuration"), answer);
                    // The count is still 1 after two saves, because the first save found no file
                    // to replace.
                    Assert.Equal(1, replaceDialogs);

                    // restore: the file goes back and the device takes its settings
                    h.Device.Set(CmdName.Brightness, "10");
                    WithDialogs(() => Run(h, "Restore Configuration"), answer);
                    Assert.True(File.Exists(Path.Combine(Path.Combine(h.DeviceFolder, "nortxe-backup"), DeviceStrings.BoxCfg)));
                    // Exactly one RestoreConfig must have been sent with 2 as its first parameter,
                    // converted because TxParams holds objects.
                    Assert.Equal(1, h.Device.Received.Count(c => c.TxClass == CmdName.RestoreConfig && Convert.ToInt32(c.TxParams[0]) == 2));
                    Assert.Equal("90", h.Device.Get(CmdName.Brightness));

                    // a save after the restore holds the device's values, and the backup in its subfolder
                    // (made here: under MONO_IOMAP the panel makes "nortxe-backup\" as named, but enters it mapped)
                    Directory.CreateDirectory(Path.Combine(local, "nortxe-backup"));
                    // The new save must write 50 into box.cfg while the earlier file, holding 90,
                    // stays in the subfolder.
                    h.Device.Set(CmdName.Brightness, "50");
                    WithDialogs(() => Run(h, "Save Configuration"), answer);
                    Assert.Contains("Brightness=50", File.ReadAllText(Path.Combine(local, DeviceStrings.BoxCfg)));
                    Assert.Contains("Brightness=90", File.ReadAllText(Path.Combine(Path.Combine(local, "nortxe-backup"), DeviceStrings.BoxCfg)));
                }
            }
            finally
            {
                // the save works in the chosen folder
                Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
                // Only IOException is swallowed; any other failure from Delete still fails the
                // test.
                try
                {
                    Directory.Delete(local, true);
                }
                catch (IOException)
                {
                    // the "nortxe-backup\" folder the panel made, which MONO_IOMAP maps away
                }
            }
        }

        [Fact]
        public void ResetsFromTheHostMenu()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                h.Device.Set(CmdName.HorzSize, "640");
                h.Device.Set(CmdName.Volume, "10");
                // This reset puts HorzSize back at 1024 but leaves the volume at 10; the factory
                // reset below then brings the volume to 64 with a single ResetIN1508 Set.
                h.Panel.ResetPictureImagePositionAndSizeControls(null, EventArgs.Empty);
                Assert.Equal("1024", h.Device.Get(CmdName.HorzSize));
                Assert.Equal("10", h.Device.Get(CmdName.Volume));

                h.Panel.ResetToFactoryDefaults(null, EventArgs.Empty);
                Assert.Equal("64", h.Device.Get(CmdName.Volume));
                Assert.Equal(1, Count(h, CmdName.ResetIN1508, CmdType.Set));

                // the audio reset belongs to other models: this one sends nothing
                h.Panel.ResetAudioInputLevels(null, EventArgs.Empty);
                Assert.Equal(0, Count(h, CmdName.ResetAudioInputs, CmdType.Set));
            }
        }

        [Fact]
        public void UserLevelLocksTheAdminControls()
        {
            using (PanelHarness user = PanelHarness.Start("IN1508", 11))
            {
                Assert.False(Field<GroupBox>(user, "grpOutputConfig").Enabled);
                Assert.False(Field<GroupBox>(user, "grpTestPattern").Enabled);
                Assert.False(Field<CheckBox>(user, "checkBoxExecuteMode").Enabled);
                // At user level the zoom and aspect rows show the NotAvailable text instead of
                // values, while the admin panel shows aspect 4:3.
                Assert.Equal(DeviceStrings.NotAvailable, Row(user, "lsvImageZoomPan", CmdName.Zoom));
                Assert.Equal(DeviceStrings.NotAvailable, Row(user, "lsvInpSettings", CmdName.AspectRatio));
            }
            using (PanelHarness admin = PanelHarness.Start("IN1508", 12))
            {
                Assert.True(Field<GroupBox>(admin, "grpOutputConfig").Enabled);
                Assert.True(Field<GroupBox>(admin, "grpTestPattern").Enabled);
                Assert.True(Field<CheckBox>(admin, "checkBoxExecuteMode").Enabled);
                Assert.Equal("4:3", Row(admin, "lsvInpSettings", CmdName.AspectRatio));
            }
        }

        [Fact]
        public void ErrorRepliesAreRetriedOnlyForCriticalCommands()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                h.Device.ErrorReply.Add(CmdName.Brightness);
                h.Device.ErrorReply.Add(CmdName.ResolRate);
                int brightness = Count(h, CmdName.Brightness, CmdType.View);
                int resolRate = Count(h, CmdName.ResolRate, CmdType.View);

                // The query is raised directly with null parameters and two flags, the same way
                // the panel itself sends one.
                Call(h, "RaiseOnCtrlCmdEvent", CmdName.Brightness, CmdType.View, null, true, false);
                // The brightness error adds a single View, so it is not retried, and the row keeps
                // 64.
                Assert.Equal(brightness + 1, Count(h, CmdName.Brightness, CmdType.View));
                Assert.Equal("64", Row(h, "lsvImageControls", CmdName.Brightness));

                // a critical command is tried three times; the message box and the disconnect that
                // follow need the entry assembly's title (tried by hand through examples/DeviceCtrlHost)
                WithDialogs(() => Call(h, "RaiseOnCtrlCmdEvent", CmdName.ResolRate, CmdType.View, null, true, false),
                            form => { if (form != h.Form) { form.Close(); } return false; });
                Assert.Equal(resolRate + 3, Count(h, CmdName.ResolRate, CmdType.View));
            }
        }

        [Fact]
        public void ValueOutsideTheCheckedRangeIsNotSent()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                IN1508Control panel = (IN1508Control)h.Panel;
                // Volume 101, one past MaxHorzPosition and PIP mode 2 are all refused, and none of
                // them sends a Set.
                panel.SetVolume(101);
                panel.SetHorizontalPos(Data(h).SelectedInput.MaxHorzPosition + 1);
                panel.SetPipMode(2);
                Assert.Equal(0, Count(h, CmdName.Volume, CmdType.Set));
                Assert.Equal(0, Count(h, CmdName.HorzPosition, CmdType.Set));
                Assert.Equal(0, Count(h, CmdName.Pip, CmdType.Set));

                // MaxHorzPosition itself is accepted and gives one Set, so the upper bound is
                // inclusive.
                panel.SetHorizontalPos(Data(h).SelectedInput.MaxHorzPosition);
                Assert.Equal(1, Count(h, CmdName.HorzPosition, CmdType.Set));
            }
        }

        [Fact]
        public void ExecutiveMode2NeedsFirmware231()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                // Only the panel's firmware string is lowered to 2.30; mode 2 is then refused, and
                // the device keeps mode 1.
                h.Panel.FirmwareVersion = "2.30";
                RadioButton mode2 = Field<RadioButton>(h, "radioButtonExecutiveMode2");
                mode2.Checked = true;
                Call(h, "OnExecutiveMode_Click", mode2, EventArgs.Empty);
                Assert.Equal("1", h.Device.Get(CmdName.ExeMode));

                // a mode 2 reply is not taken either
                h.Panel.UpdateUserControl(new RespEntry(CmdName.ExeMode, "Exe2", "Exe", true));
                Assert.Equal(1, Data(h).ExecutiveMode);
            }
        }

        [Fact]
        public void IRReceiverBoxIsTheInverseOfTheDeviceValue()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                CheckBox ir = Field<CheckBox>(h, "checkIRReceiverEnable");
                ir.Checked = true;
                // Checking the box sends 0 to the device, while the box stays checked and the
                // panel's record reads 1.
                Call(h, "checkBoxAdvancedFunctions_Click", ir, EventArgs.Empty);
                Assert.Equal("0", h.Device.Get(CmdName.IRReceiverEnable));
                Assert.True(ir.Checked);
                Assert.Equal(1, Data(h).IRRceiverEnable);

                ir.Checked = false;
                // Unchecking reverses both: the device gets 1 and the record reads 0.
                Call(h, "checkBoxAdvancedFunctions_Click", ir, EventArgs.Empty);
                Assert.Equal("1", h.Device.Get(CmdName.IRReceiverEnable));
                Assert.False(ir.Checked);
                Assert.Equal(0, Data(h).IRRceiverEnable);
            }
        }

        [Fact]
        public void MatchOutputEdidSendsZeroForBoth()
        {
            using (PanelHarness h = PanelHarness.Start("IN1508"))
            {
                ComboBox edid = Field<ComboBox>(h, "comboEDIDResolution");
                edid.SelectedIndex = 0;
                // Index 0 is the Auto entry with id 0; it is sent as 0*0, whereas resolution 12 is
                // sent as 12*1 in the test above.
                Assert.Equal((int)IN1508Resolution._Auto_0x0, ((OutputResolution)edid.SelectedItem).ResolutionId);
                Call(h, "comboEDIDResolution_SelectionChangeCommitted", edid, EventArgs.Empty);
                Assert.Equal("0*0", h.Device.Get(CmdName.EDIDEmulation));
            }
        }
    }
}
