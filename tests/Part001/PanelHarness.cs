using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using DeviceStandIn;

namespace Tests.Part001
{
    /// <summary>
    /// Starts a panel as examples/DeviceCtrlHost does: created with its part number and firmware,
    /// every event wired to a Device stand-in (files in a fresh temporary folder), shown on a form,
    /// InitDeviceControl called and the messages pumped until the start-up queries are answered.
    /// Use from a class carrying [Collection("WinForms")]; dispose at the end.
    /// </summary>
    public sealed class PanelHarness : IDisposable
    {
        public Form Form { get; private set; }
        public DeviceControl Panel { get; private set; }
        public Device Device { get; private set; }
        public string DeviceFolder { get; private set; }

        /// <summary>securityLevel: 11 user, 12 admin. init false: shown, but InitDeviceControl not called.</summary>
        public static PanelHarness Start(string panelName, int securityLevel = 12, bool init = true)
        {
            PanelHarness harness = new PanelHarness();
            harness.DeviceFolder = Path.Combine(Path.GetTempPath(), "device-" + panelName + "-" + Guid.NewGuid().ToString("N"));
            PanelHost host = PanelHost.Create(panelName, securityLevel, harness.DeviceFolder);
            harness.Panel = host.Panel;
            harness.Device = host.Device;
            harness.Form = new Form();
            harness.Form.ClientSize = host.Panel.Size;
            harness.Form.Controls.Add(host.Panel);
            harness.Form.Show();
            harness.Pump(50);
            if (init)
            {
                host.Panel.InitDeviceControl();
                harness.PumpUntilQuiet();
            }
            return harness;
        }

        /// <summary>Handles the UI messages for a while.</summary>
        public void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        /// <summary>Handles the UI messages until the condition holds; false after the timeout.</summary>
        public bool PumpUntil(Func<bool> condition, int timeoutMilliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMilliseconds)
                {
                    return false;
                }
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            return true;
        }

        /// <summary>Pumps until no command has reached the device for 300 ms (at most 10 s).</summary>
        public void PumpUntilQuiet()
        {
            int count = -1;
            Stopwatch quiet = Stopwatch.StartNew();
            PumpUntil(() =>
            {
                int now = Device.Received.Count;
                if (now != count)
                {
                    count = now;
                    quiet.Restart();
                }
                return quiet.ElapsedMilliseconds > 300;
            }, 10000);
        }

        public void Dispose()
        {
            if (Form != null)
            {
                Form.Close();
                Form.Dispose();
            }
            try
            {
                Directory.Delete(DeviceFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
