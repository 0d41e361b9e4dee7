/*
 * Tests for the rules the PSA panel follows: how its command queue treats an error reply and a
 * missing reply, which inputs it will ask setting ranges for, how its output resolution table
 * varies with firmware, and what counts as an error reply. The queue tests configure the Device in
 * Start's before callback. Because Start waits for the Zoom query, passing Start proves the queue
 * went on past the failing command.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DeviceCtrlLibrary;
using Xunit;

namespace Tests.Part001.PSA
{
    /// <summary>
    /// The rules the PSA jobs rest on: the command queue's error and retry path, the ranges the
    /// panel checks before it sends, the resolutions each firmware offers.
    /// </summary>
    [Collection("WinForms")]
    public class PsaRuleTests
    {
        [Fact]
        public void ErrorReplyDropsTheCommandAndTheQueueGoesOn()
        {
            using (PanelHarness harness = PsaJobTests.Start(before: h => h.Device.ErrorReply.Add(CmdName.Brightness)))
            {
                // A command answered with an error is sent once and not retried.
                Assert.Equal(1, harness.Device.Received.Count(e => e.TxClass == CmdName.Brightness));
                Assert.Contains(harness.Device.Received, e => e.TxClass == CmdName.Zoom);
            }
        }

        [Fact]
        public void UnansweredCommandIsSentThreeTimesThenDropped()
        {
            using (PanelHarness harness = PsaJobTests.Start(before: h => h.Device.NoReply.Add(CmdName.Color)))
            {
                // A command that gets no answer is sent three times in all before the queue moves
                // on.
                Assert.Equal(3, harness.Device.Received.Count(e => e.TxClass == CmdName.Color));
                Assert.Contains(harness.Device.Received, e => e.TxClass == CmdName.Zoom);
            }
        }

        [Fact]
        public void SettingRangesOfAnInputOutsideTheUnitAreNotAsked()
        {
            // Without initialisation no start-up queries mix with the range queries.
            using (PanelHarness harness = PanelHarness.Start("PSA", 12, false))
            {
                PsaControl panel = (PsaControl)harness.Panel;
                // Inputs 0 and 8 send nothing, while input 2 is sent as { 2, null, null }. The
                // Pump(100) lets any further query arrive before Single checks there is just one.
                panel.GetInpSettingRanges(0);
                panel.GetInpSettingRanges(8);
                panel.GetInpSettingRanges(2);

                Assert.True(harness.PumpUntil(() => harness.Device.Received.Any(e => e.TxClass == CmdName.InpSettingRanges)));
                harness.Pump(100);
                Assert.Equal(new object[] { 2, null, null }, harness.Device.Received.Single(e => e.TxClass == CmdName.InpSettingRanges).TxParams);
            }
        }

        [Fact]
        public void OutputResolutionsFollowUnitAndFirmware()
        {
            using (PanelHarness harness = PanelHarness.Start("PSA", 12, false))
            {
                DeviceControl panel = harness.Panel;
                // The table is read again after each firmware change. For part 60-1055-11 the
                // highest key is 27 at 1.09, 26 at 1.05 and 25 at 1.01.
                PropertyInfo table = panel.GetType().GetProperty("DicOutputResolution", BindingFlags.NonPublic | BindingFlags.Instance);

                panel.PartNumber = "60-1055-11";
                panel.FirmwareVersion = "1.09";
                Assert.Equal(27, ((Dictionary<int, OutputResolution>)table.GetValue(panel)).Keys.Max());
                panel.FirmwareVersion = "1.05";
                Assert.Equal(26, ((Dictionary<int, OutputResolution>)table.GetValue(panel)).Keys.Max());
                panel.FirmwareVersion = "1.01";
                Assert.Equal(25, ((Dictionary<int, OutputResolution>)table.GetValue(panel)).Keys.Max());
            }
        }

        [Fact]
        public void ErrorReplyIsThreeCharactersStartingWithE()
        {
            // "E1" fails for having two characters and "OK0" for not starting with E.
            Assert.True(PsaControl.IsErrorResponse("E10"));
            Assert.False(PsaControl.IsErrorResponse("E1"));
            Assert.False(PsaControl.IsErrorResponse("OK0"));
        }
    }
}
