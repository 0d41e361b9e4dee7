// Example host of part 001: DeviceCtrlHost.exe <panel> [user|admin]
// Starts one device control panel (DVS304, DVS510, IN1508, PSA, RGB300) wired to the device
// stand-in (stubs/DeviceStandIn), whose file system is the folder "device-<panel>" beside the
// program, and shows it with the host's menu (save/restore configuration, resets, executive mode,
// and PSA's on-screen display, audio switcher sync and touch screen panel).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using DeviceStandIn;

namespace DeviceCtrlHost
{
    public static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment. Main returns 2 for bad usage, 1 when
        /// the library lacks the panel, and 0 once the form is closed.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            string names = string.Join(", ", PanelHost.PanelNames);
            // The name is matched case-insensitively against the known panels, so psa and PSA both
            // pass.
            if (args.Length < 1 || !PanelHost.PanelNames.Contains(args[0], StringComparer.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("Usage: DeviceCtrlHost.exe <panel> [user|admin]   panel: " + names);
                return 2;
            }
            // The name is upper-cased once and used for the folder, the title and the lookup. For
            // example, psa becomes PSA and the folder device-PSA.
            string panelName = args[0].ToUpperInvariant();
            // A null here means the name is known but its type is not in the loaded
            // DeviceCtrlLibrary.
            if (PanelHost.FindPanelType(panelName) == null)
            {
                string message = string.Format("The panel {0} is not in this build of DeviceCtrlLibrary (its files don't build yet).", panelName);
                Console.Error.WriteLine(message);
                return 1;
            }
            Application.EnableVisualStyles();
            // Only a second argument equal to user, in any case, gives User. A missing, misspelled
            // or admin argument gives Admin.
            int securityLevel = args.Length > 1 && args[1].Equals("user", StringComparison.OrdinalIgnoreCase)
                ? (int)EnumSecurityLevel.User : (int)EnumSecurityLevel.Admin;

            string deviceFolder = Path.Combine(Application.StartupPath, "device-" + panelName);
            PanelHost host = PanelHost.Create(panelName, securityLevel, deviceFolder);
            // Commands the stand-in leaves unanswered / answers with an error, to try a panel's
            // retry and disconnect path: DEVICE_NO_REPLY=InfoRequest,ResolRate DEVICE_ERROR_REPLY=...
            foreach (string name in (Environment.GetEnvironmentVariable("DEVICE_NO_REPLY") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // Names are trimmed, so "InfoRequest, ResolRate" parses. A name that is not a
                // CmdName makes Enum.Parse throw before the form opens. The sets are filled before
                // Application.Run, so the panel's first commands already see them.
                host.Device.NoReply.Add((CmdName)Enum.Parse(typeof(CmdName), name.Trim()));
            }
            foreach (string name in (Environment.GetEnvironmentVariable("DEVICE_ERROR_REPLY") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                host.Device.ErrorReply.Add((CmdName)Enum.Parse(typeof(CmdName), name.Trim()));
            }
            // Run blocks until the form closes; only then does Main return 0.
            Application.Run(new HostForm(host, panelName, securityLevel));
            return 0;
        }
    }

    internal class HostForm : Form
    {
        private readonly PanelHost host;
        private readonly StatusStrip status = new StatusStrip();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        public HostForm(PanelHost host, string panelName, int securityLevel)
        {
            this.host = host;
            DeviceControl panel = host.Panel;
            Text = string.Format("DeviceCtrlHost - {0} {1} (firmware {2}, {3})", panelName, host.PartNumber, host.FirmwareVersion,
                                 securityLevel == (int)EnumSecurityLevel.User ? "user" : "admin");

            MenuStrip menu = new MenuStrip();
            ToolStripMenuItem file = new ToolStripMenuItem("&File");
            // Save and Restore share one panel handler; only the sender tells it which item was
            // clicked.
            file.DropDownItems.Add(new ToolStripMenuItem("Save Configuration", null, panel.SaveRestoreConfiguration));
            file.DropDownItems.Add(new ToolStripMenuItem("Restore Configuration", null, panel.SaveRestoreConfiguration));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(new ToolStripMenuItem("E&xit", null, delegate { Close(); }));
            ToolStripMenuItem device = new ToolStripMenuItem("&Device");
            device.DropDownItems.Add(new ToolStripMenuItem("Reset Audio Input Levels", null, panel.ResetAudioInputLevels));
            device.DropDownItems.Add(new ToolStripMenuItem("Reset Picture/Image Position and Size", null, panel.ResetPictureImagePositionAndSizeControls));
            device.DropDownItems.Add(new ToolStripMenuItem("Reset to Factory Defaults", null, panel.ResetToFactoryDefaults));
            device.DropDownItems.Add(new ToolStripMenuItem("Reset to Absolute Defaults", null, panel.ResetToAbsoluteDefaults));
            device.DropDownItems.Add(new ToolStripSeparator());
            // Executive mode is switched by passing 1 for on and 0 for off.
            device.DropDownItems.Add(new ToolStripMenuItem("Executive Mode On", null, delegate { panel.SetExeMode(1); }));
            device.DropDownItems.Add(new ToolStripMenuItem("Executive Mode Off", null, delegate { panel.SetExeMode(0); }));
            // The argument picks the display: 0 for the menu, 1 for the video.
            device.DropDownItems.Add(new ToolStripMenuItem("On-Screen Display: Menu", null, delegate { panel.SetOnScreenDisplay(0); }));
            device.DropDownItems.Add(new ToolStripMenuItem("On-Screen Display: Video", null, delegate { panel.SetOnScreenDisplay(1); }));
            device.DropDownItems.Add(new ToolStripMenuItem("Audio Switcher Sync", null, delegate { panel.SetAudioSwitcherSync(); }));
            device.DropDownItems.Add(new ToolStripMenuItem("Touch Screen Panel", null, delegate { panel.SetTouchScreenPanel(); }));
            menu.Items.Add(file);
            menu.Items.Add(device);

            status.Items.Add(statusLabel);
            statusLabel.Text = "Connected to the device stand-in, files in " + host.Device.Folder;

            // The events no device work hangs on: traced on the console.
            panel.LogErrorEvent += (msg, method) => Console.WriteLine("LogError {0}: {1}", method, msg);
            // A null RespParams prints as an empty parameter list instead of failing in
            // string.Join.
            panel.ControlRespEvent += delegate(object sender, ref CtrlRespEventArgs e)
            {
                Console.WriteLine("ControlResp {0} {1}", e.CmdName, string.Join(" ", (e.RespParams ?? new object[0]).Select(o => Convert.ToString(o))));
            };
            // These four events get empty handlers; the host takes no action on them.
            panel.StartCheckConnectAliveEvent += (s, e) => { };
            panel.StopCheckConnectAliveEvent += (s, e) => { };
            panel.StartWaitDialogTimerEvent += (s, e) => { };
            panel.StopWaitDialogTimerEvent += (s, e) => { };
            // The device raises Disconnected from its OnDisconnect handler, when the panel asks to
            // drop the link.
            host.Device.Disconnected += delegate { statusLabel.Text = "Disconnected"; };

            // The width is at least 640. The height adds the menu and status strip to the panel so
            // the docked panel keeps its own height.
            ClientSize = new System.Drawing.Size(Math.Max(panel.Width, 640), panel.Height + menu.PreferredSize.Height + status.PreferredSize.Height);
            panel.Dock = DockStyle.Fill;
            // The add order sets docking. Later-added controls dock first, so the menu takes the
            // top, the status strip the bottom, and the panel fills what remains.
            Controls.Add(panel);
            Controls.Add(status);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // InitDeviceControl waits until the form is shown. The device hands replies to
            // UpdateUserControl only when the panel's handle exists, so earlier replies would not
            // reach the controls.
            host.Panel.InitDeviceControl();
        }
    }
}
