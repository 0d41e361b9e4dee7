/*
 * Checks the rules that the DVS510 panel's jobs depend on, using a PanelHarness opened inside
 * every test. The checks cover five rules: start-up sends only View commands, a grid change is
 * sent once for its row's input, a saved user preset becomes recallable, a value outside the
 * device's range is held back, and an error on an ordinary command is not retried. Field, Handler,
 * Row and Count come from DVS510PanelTests through the static using, so these checks reach the
 * panel by the same reflection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Xunit;
using static Tests.Part001.DVS510.DVS510PanelTests;

namespace Tests.Part001.DVS510
{
    /// <summary>
    /// The rules the DVS510 panel's jobs rest on: what is sent, what is not, and what a failed
    /// command leaves behind.
    /// </summary>
    [Collection("WinForms")]
    public class DVS510RuleTests
    {
        [Fact]
        public void StartOnlyQueriesAndFillingTheGridSendsNothing()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                // Any received command whose type is not View fails the test, so filling the IO
                // grid at start-up must not send a Set.
                Assert.DoesNotContain(h.Device.Received, c => c.TxType != CmdType.View);
            }
        }

        [Fact]
        public void GridChangeIsSentForTheRowsInput()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)Field<DataGridView>(h, "mDataGridViewIOConfig").Rows[4].Cells["ColumnVideoType"];
                // The cell's Value is assigned with no editor open, so the send must follow from
                // the value change alone.
                cell.Value = cell.Items.Cast<DVS510VideoFormatInfo>().First(f => f.VideoFormat == 3);
                h.PumpUntilQuiet();

                // Single fails on zero matches and also on several, so a duplicate send is caught
                // as well as a missing one.
                CtrlCmdEventArgs sent = h.Device.Received.Single(c => c.TxClass == CmdName.InpVidType && c.TxType == CmdType.Set);
                // Row 4 stands for input 5, so the parameters are the input and the chosen format,
                // boxed ints compared item by item.
                Assert.Equal(new object[] { 5, 3 }, sent.TxParams);
            }
        }

        [Fact]
        public void SavedUserPresetCanBeRecalled()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                ComboBox presets = Field<ComboBox>(h, "comboUserPreset");
                presets.SelectedIndex = 2;
                Handler(h, "comboUserPreset_SelectionChangeCommitted", presets, EventArgs.Empty);
                // Slot index 2 is empty at start-up, so Recall stays disabled until something is
                // saved there.
                Assert.False(Field<Button>(h, "btnRecallUserPreset").Enabled);
                Field<Button>(h, "btnSaveUserPreset").PerformClick();
                h.PumpUntilQuiet();
                // The preset list holds one character per preset, and saving to index 2 turns the
                // third character to 1.
                Assert.Equal("0010000000000000", h.Device.Get(CmdName.ViewUserPresets));

                presets.SelectedIndex = 2;
                Handler(h, "comboUserPreset_SelectionChangeCommitted", presets, EventArgs.Empty);
                Assert.True(Field<Button>(h, "btnRecallUserPreset").Enabled);
                Field<Button>(h, "btnRecallUserPreset").PerformClick();
                h.PumpUntilQuiet();
                Assert.Equal(1, Count(h, CmdName.RecallUserPreset, CmdType.Set));
            }
        }

        [Fact]
        public void ValueOutsideTheDevicesRangeIsNotSent()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                // The volume range is cut to 0..60 before the move, so 80 is out of range; no Set
                // may follow, and the device keeps its start value 50.
                h.Device.Profile.Ranges[CmdName.Volume] = new System.Collections.Generic.KeyValuePair<int, int>(0, 60);
                TrackBar volume = Field<TrackBar>(h, "trackVolume");
                volume.Value = 80;
                Handler(h, "trackVolume_Scroll", volume, EventArgs.Empty);
                h.PumpUntilQuiet();

                Assert.Equal(0, Count(h, CmdName.Volume, CmdType.Set));
                Assert.Equal("50", h.Device.Get(CmdName.Volume));
            }
        }

        [Fact]
        public void ErrorReplyToAnOrdinaryCommandIsNotRetried()
        {
            using (PanelHarness h = PanelHarness.Start("DVS510"))
            {
                h.Device.ErrorReply.Add(CmdName.Brightness);
                ExtendedListView list = Field<ExtendedListView>(h, "lsvImageControls");
                Handler(h, "lsvPictureControls_SubItemClicked", list,
                        new ExtendedSubItemEventArgs(DVS510Mgr.FindListViewItem(list, CmdName.Brightness), 1));
                Field<NumericUpDnWithUpDnBtnEventHandlers>(h, "numericUpDnImageCtrls").Value = 70;
                h.PumpUntilQuiet();

                // A single Set shows the error answer was not retried. The device stays connected,
                // and brightness for input 5 keeps its start value 64.
                Assert.Equal(1, Count(h, CmdName.Brightness, CmdType.Set));
                Assert.True(h.Device.Connected);
                Assert.Equal("64", h.Device.Get(CmdName.Brightness, 5));
            }
        }
    }
}
