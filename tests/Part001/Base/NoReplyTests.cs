using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using DeviceStandIn;
using Xunit;

namespace Tests.Part001.Base
{
    /// <summary>
    /// A blocking command the device leaves unanswered is sent three times, then dropped. The panels that send this way (DVS510, DVS304,
    /// IN1508) share the rule: the first of them in the build is tried; with none built, nothing is.
    /// </summary>
    [Collection("WinForms")]
    public class NoReplyTests
    {
        private static object Send(DeviceControl panel, CmdName name)
        {
            MethodInfo send = panel.GetType().GetMethod("RaiseOnCtrlCmdEvent", BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(CmdName), typeof(CmdType), typeof(object[]), typeof(bool), typeof(bool) }, null);
            return send.Invoke(panel, new object[] { name, CmdType.View, null, true, false });
        }

        [Fact]
        public void UnansweredCommandIsTriedThreeTimes()
        {
            string panelName = new[] { "DVS510", "DVS304", "IN1508" }.FirstOrDefault(p => PanelHost.FindPanelType(p) != null);
            if (panelName == null)
            {
                return;
            }

            using (PanelHarness harness = PanelHarness.Start(panelName, 12, false))
            {
                Device device = harness.Device;
                device.NoReply.Add(CmdName.Brightness);
                device.NoReply.Add(CmdName.InfoRequest);

                Assert.Null(Send(harness.Panel, CmdName.Brightness));
                Assert.Equal(3, device.Received.Count(e => e.TxClass == CmdName.Brightness));
                Assert.True(device.Connected);

                // A critical command is tried as often; the message box and the disconnect that
                // follow read the entry assembly's title, which a test run has none of (tried by
                // hand through examples/DeviceCtrlHost).
                Send(harness.Panel, CmdName.InfoRequest);
                Assert.Equal(3, device.Received.Count(e => e.TxClass == CmdName.InfoRequest));
            }
        }
    }
}
