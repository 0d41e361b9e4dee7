using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.DVS304
{
    /// <summary>
    /// The jobs of the DVS304 panel (DVSControl), started as examples/DeviceCtrlHost starts it,
    /// against the device stand-in, driven through its own controls and handlers.
    /// </summary>
    [Collection("WinForms")]
    public class DVS304PanelTests : IClassFixture<DVS304Ui>
    {
        /// <summary>
        /// xUnit builds one instance of this fixture for all the tests of the class and disposes it
        /// after the last one.
        /// </summary>
        private readonly DVS304Ui ui;

        public DVS304PanelTests(DVS304Ui ui)
        {
            this.ui = ui;
        }

        /// <summary>
        /// Counts the logged commands with this name and type. Callers compare the count before and
        /// after an action, because earlier tests add to the same log.
        /// </summary>
        private int Sent(CmdName name, CmdType type)
        {
            return ui.Device.Received.Count(e => e.TxClass == name && e.TxType == type);
        }

        [Fact]
        public void StartShowsTheDeviceValues()
        {
            Assert.Equal("2.06", ui.Panel.FirmwareVersion);
            Assert.Equal("Composite", ui.Ui(() => ui.Field<Label>("lblCtrlInp1Format").Text));
            Assert.Equal("YUVi", ui.Ui(() => ui.Field<Label>("lblCtrlInp2Format").Text));
            Assert.Equal("64", ui.ItemText("lsvImageControls", CmdName.Brightness));
            Assert.Equal("1024", ui.ItemText("lsvInpSettings", CmdName.ActivePixel));
            Assert.Equal(50, ui.Ui(() => ui.Field<TrackBar>("trackVolume").Value));
            Assert.Equal("3 sec", ui.Ui(() => ui.Field<ComboBox>("comboOSDDuration").Text));
            // The EDID box is checked by the EdidId of its selected item, not by its text.
            Assert.Equal(40, ui.Ui(() => ((EdidEmulation)ui.Field<ComboBox>("comboEDIDEmulation").SelectedItem).EdidId));
        }

        [Fact]
        public void ChangedSettingsAreSentStoredAndShown()
        {
            // input switching through the input buttons
            int input = ui.Device.CurrentInput == 2 ? 3 : 2;
            // The chosen input differs from the device's current one (3 when it is on 2, otherwise
            // 2), so the click really changes the input and a set goes out whatever earlier tests
            // left.
            RadioButton button = ui.Field<RadioButton>("radioInput" + input);
            ui.Ui(() => button.PerformClick());
            ui.WaitQuiet();
            Assert.Equal(input.ToString(), ui.Device.Get(CmdName.InputSelect));
            Assert.Contains(input.ToString(), ui.Ui(() => ui.Field<Label>("lblCurrentVideoInput").Text));

            // a picture value through the image list's editor
            ListView images = ui.Field<ListView>("lsvImageControls");
            NumericUpDown editor = ui.Field<NumericUpDown>("numericUpDnImageCtrls");
            ListViewItem contrast = ui.Ui(() => images.Items.Cast<ListViewItem>().First(i => Equals(i.Tag, CmdName.Contrast)));
            // The handler is called directly with the contrast item and sub-item 1, as a click on
            // its value cell would trigger it. The next change to the numeric editor's Value is
            // then taken as the contrast and sent as 80.
            ui.Call("lsvImageControls_SubItemClicked", images, new ExtendedSubItemEventArgs(contrast, 1));
            ui.Ui(() => editor.Value = 80);
            ui.WaitQuiet();
            Assert.Equal("80", ui.Device.Get(CmdName.Contrast));
            Assert.Equal("80", ui.ItemText("lsvImageControls", CmdName.Contrast));

            // freeze, which locks the picture lists while on
            CheckBox freeze = ui.Field<CheckBox>("checkFreeze");
            ui.Ui(() => freeze.Checked = true);
            // Setting Checked in code raises CheckedChanged but not Click, so the Click handler is
            // called by hand after each change.
            ui.Call("checkFreeze_Click", freeze, EventArgs.Empty);
            Assert.Equal("1", ui.Device.Get(CmdName.Freeze));
            // While freeze is on, the image list is disabled. Unchecking and calling the handler
            // again sets the device back to "0".
            Assert.False(ui.Ui(() => images.Enabled));
            ui.Ui(() => freeze.Checked = false);
            ui.Call("checkFreeze_Click", freeze, EventArgs.Empty);
            Assert.Equal("0", ui.Device.Get(CmdName.Freeze));

            // output resolution: sent with the resolution's default rate
            ComboBox resolutions = ui.Field<ComboBox>("comboResolution");
            ui.Ui(() => resolutions.SelectedItem = resolutions.Items.Cast<OutputResolution>().First(r => r.ResolutionId == 2));
            // Setting SelectedItem in code does not raise SelectionChangeCommitted, so the handler
            // is called directly.
            ui.Call("comboResolution_SelectionChangeCommitted", resolutions, EventArgs.Empty);
            ui.WaitQuiet();
            // The stored ResolRate joins the resolution id 2 and the rate code with "*". The rate
            // box then shows the rate the panel chose for it.
            Assert.Equal("2*2", ui.Device.Get(CmdName.ResolRate));
            Assert.Equal("60 Hz", ui.Ui(() => ui.Field<ComboBox>("comboRefreshRate").Text));
        }

        [Fact]
        public void FilmModeTickedInTheGridIsSentOnce()
        {
            DataGridView grid = ui.Field<DataGridView>("dataGridViewInputConfig");
            DataGridViewCell cell = ui.Ui(() => grid.Rows[0].Cells["ColumnFilmMode"]);
            int sets = Sent(CmdName.FilmMode, CmdType.Set);
            // a click on the cell: the mouse goes down on it, then the tick changes its value
            ui.Call("dataGridViewInputConfig_CellMouseDown", grid,
                    new DataGridViewCellMouseEventArgs(cell.ColumnIndex, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            // Exactly one more FilmMode set is expected: the mouse-down followed by the value
            // change sends it once.
            ui.Ui(() => cell.Value = !Convert.ToBoolean(cell.Value));
            ui.WaitQuiet();
            Assert.Equal(sets + 1, Sent(CmdName.FilmMode, CmdType.Set));
        }

        [Fact]
        public void ConfigurationIsSavedAndRestored()
        {
            // A fresh folder for each run means no file is there on the first pass, so the replace
            // prompt can only come on the second.
            string local = Path.Combine(Path.GetTempPath(), "dvs304-config-" + Guid.NewGuid().ToString("N"));
            string workingDirectory = Directory.GetCurrentDirectory();
            Directory.CreateDirectory(local);
            try
            {
                // The first pass writes the configuration file. The second finds it, and the
                // panel's FileReplace form is answered with "Yes to All".
                for (int pass = 0; pass < 2; pass++)
                {
                    // It is posted with BeginInvoke, not run through a blocking call, so the test
                    // thread stays free to find the Config form it opens and press OK.
                    ui.Panel.BeginInvoke(new Action(() => ui.Panel.SaveRestoreConfiguration(new ToolStripMenuItem("Save Configuration"), EventArgs.Empty)));
                    Config save = ui.WaitForForm<Config>();
                    ui.Ui(() => { save.PathFolder = local; save.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(); });
                    if (pass == 1)
                    {
                        // the file saved by the first pass is there: the panel asks before replacing it
                        FileReplace replace = ui.WaitForForm<FileReplace>();
                        Assert.NotNull(replace);
                        ui.Ui(() => replace.Controls.OfType<Button>().First(b => b.Text == "Yes to All").PerformClick());
                    }
                    ui.WaitQuiet();
                }
                Assert.True(File.Exists(Path.Combine(local, DeviceStrings.BoxCfg)));

                ui.Panel.BeginInvoke(new Action(() => ui.Panel.SaveRestoreConfiguration(new ToolStripMenuItem("Restore Configuration"), EventArgs.Empty)));
                Config restore = ui.WaitForForm<Config>();
                ui.Ui(() => { restore.PathFolder = local; restore.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(); });
                // The restore is checked on the device side, where a copy appears in its
                // "nortxe-backup" folder. That can happen after the click returns, so the file is
                // polled for.
                Assert.True(SpinWaitFile(Path.Combine(ui.DeviceFolder, "nortxe-backup", DeviceStrings.BoxCfg)));
            }
            finally
            {
                // saving moves the working directory (to the folder, then the program's folder)
                Directory.SetCurrentDirectory(workingDirectory);
                // The working directory is set back before deleting, because Windows cannot delete
                // a folder that is still the process's current directory.
                Directory.Delete(local, true);
            }
        }

        /// <summary>
        /// Polls up to 200 times at 25 ms, about five seconds in all. It then returns whether the
        /// file exists, so a file that never appears gives false rather than an exception.
        /// </summary>
        private static bool SpinWaitFile(string file)
        {
            for (int n = 0; n < 200 && !File.Exists(file); n++)
            {
                System.Threading.Thread.Sleep(25);
            }
            return File.Exists(file);
        }

        [Fact]
        public void ResetsRestoreTheDeviceValues()
        {
            ui.Device.Set(CmdName.Contrast, "90");
            ui.Ui(() => ui.Panel.ResetPictureImagePositionAndSizeControls(null, EventArgs.Empty));
            ui.WaitQuiet();
            // After the reset the list shows 64, even though the device was given 90 just before.
            Assert.Equal("64", ui.ItemText("lsvImageControls", CmdName.Contrast));

            ui.Ui(() => ui.Panel.ResetAudioInputLevels(null, EventArgs.Empty));
            ui.WaitQuiet();
            Assert.Equal(1, Sent(CmdName.ResetAudioInputs, CmdType.Set));
            // The panel is enabled again once the audio reset is done.
            Assert.True(ui.Ui(() => ui.Panel.Enabled));
        }

        [Fact]
        public void UserLevelLocksTheAdminControls()
        {
            Assert.True(ui.Ui(() => ui.Field<GroupBox>("grpOutputConfig").Enabled));
            Assert.NotEqual(DeviceStrings.NotAvailable, ui.ItemText("lsvImageControls", CmdName.Brightness));

            // A separate panel is started at level 11 and disposed at the end of the block, so the
            // shared panel keeps its admin state for the other tests.
            using (DVS304Ui user = DVS304Ui.Start(11))
            {
                Assert.False(user.Ui(() => user.Field<GroupBox>("grpOutputConfig").Enabled));
                Assert.False(user.Ui(() => user.Field<DataGridView>("dataGridViewInputConfig").Enabled));
                Assert.Equal(DeviceStrings.NotAvailable, user.ItemText("lsvImageControls", CmdName.Brightness));
                Assert.True(user.Ui(() => user.Field<ViewPort>("viewPort").settings.controls[0].readOnly));
            }
        }

        [Fact]
        public void ErrorRepliesAreRetriedOnlyForCriticalCommands()
        {
            // Both commands get error replies. They are cleared in finally so that later tests on
            // the shared device get normal replies again.
            ui.Device.ErrorReply.Add(CmdName.InfoRequest);
            ui.Device.ErrorReply.Add(CmdName.Detail);
            try
            {
                int info = Sent(CmdName.InfoRequest, CmdType.View);
                // InfoRequest is treated as critical, so its error reply makes the panel try it
                // three times in all: info + 3.
                ui.Call("GetInfo", true);
                Assert.Equal(info + 3, Sent(CmdName.InfoRequest, CmdType.View));

                // the error reply to a picture value is taken at once and shows it not available
                int detail = Sent(CmdName.Detail, CmdType.View);
                // Detail is not retried: it is sent once, and its list entry shows the
                // not-available text.
                ui.Call("RaiseOnCtrlCmdEvent", CmdName.Detail, CmdType.View, null, true, false);
                Assert.Equal(detail + 1, Sent(CmdName.Detail, CmdType.View));
                Assert.Equal(DeviceStrings.NotAvailable, ui.ItemText("lsvImageControls", CmdName.Detail));
            }
            finally
            {
                ui.Device.ErrorReply.Clear();
            }
        }

        [Fact]
        public void PipWindowGetsTheSizeLimitsOfTheOutputResolution()
        {
            RadioButton pip = ui.Field<RadioButton>("radioPIPInput2");
            ui.Ui(() => pip.PerformClick());
            ui.WaitQuiet();
            try
            {
                Assert.Equal("2", ui.Device.Get(CmdName.Pip));
                Assert.True(ui.Ui(() => ui.Field<Button>("btnPipWindow").Visible));
                // 1024 x 768 (code 4) is read from its name; 720p (code 17) from the fixed table
                var limits = ui.Ui(() => ((DVSControl)ui.Panel).GetSizeLimitsForPipMode(4));
                Assert.Equal(new System.Drawing.Size(1024, 768), limits[1]);
                Assert.Equal(new System.Drawing.Size(1280, 720), ui.Ui(() => ((DVSControl)ui.Panel).GetSizeLimitsForPipMode(17))[1]);
            }
            finally
            {
                // PIP is switched off even when an assertion fails, so later tests start without a
                // PIP window. The check after the block confirms "0".
                RadioButton off = ui.Field<RadioButton>("radioPIPInput0");
                ui.Ui(() => off.PerformClick());
                ui.WaitQuiet();
            }
            Assert.Equal("0", ui.Device.Get(CmdName.Pip));
        }

        [Fact]
        public void ValueOutsideTheCheckedRangeIsNotSent()
        {
            int volume = Sent(CmdName.Volume, CmdType.Set);
            // 101 lies outside the checked range, so no set is sent. The call with 50 sends
            // exactly one.
            ui.Ui(() => ((DVSControl)ui.Panel).SetVolume(101));
            Assert.Equal(volume, Sent(CmdName.Volume, CmdType.Set));
            ui.Ui(() => ((DVSControl)ui.Panel).SetVolume(50));
            Assert.Equal(volume + 1, Sent(CmdName.Volume, CmdType.Set));

            int pip = Sent(CmdName.Pip, CmdType.Set);
            // PIP mode 5 is rejected the same way, and the Pip set count does not change.
            ui.Ui(() => ((DVSControl)ui.Panel).SetPipMode(5));
            Assert.Equal(pip, Sent(CmdName.Pip, CmdType.Set));
        }
    }
}
