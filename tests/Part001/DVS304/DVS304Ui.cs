using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using DeviceStandIn;

namespace Tests.Part001.DVS304
{
    /// <summary>
    /// The DVS304 panel, started as examples/DeviceCtrlHost starts it, on a UI thread of its own
    /// that runs a message loop, so one start-up (about ten seconds of start-up queries, each
    /// followed by the panel's own 50 ms pause) serves every test of a class. Tests act on the
    /// panel through Ui and wait for the device to fall quiet.
    /// </summary>
    public sealed class DVS304Ui : IDisposable
    {
        private readonly Thread thread;
        private Form form;

        public DeviceControl Panel { get; private set; }
        public Device Device { get; private set; }
        public string DeviceFolder { get; private set; }

        public DVS304Ui() : this(12)
        {
        }

        /// <summary>The panel at a security level of its own (11 user, 12 admin).</summary>
        public static DVS304Ui Start(int securityLevel)
        {
            return new DVS304Ui(securityLevel);
        }

        private DVS304Ui(int securityLevel)
        {
            DeviceFolder = Path.Combine(Path.GetTempPath(), "device-DVS304-" + Guid.NewGuid().ToString("N"));
            ManualResetEvent shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                PanelHost host = PanelHost.Create("DVS304", securityLevel, DeviceFolder);
                Panel = host.Panel;
                Device = host.Device;
                form = new Form();
                form.ClientSize = Panel.Size;
                form.Controls.Add(Panel);
                form.Shown += delegate { shown.Set(); };
                Application.Run(form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            shown.WaitOne(20000);
            Ui(() => Panel.InitDeviceControl());
            WaitQuiet();
        }

        /// <summary>Runs the action on the panel's UI thread and waits for it.</summary>
        public void Ui(Action action)
        {
            form.Invoke(action);
        }

        public T Ui<T>(Func<T> function)
        {
            return (T)form.Invoke(function);
        }

        /// <summary>Waits until no command has reached the device for 300 ms (at most 15 s).</summary>
        public void WaitQuiet()
        {
            int count = -1;
            Stopwatch quiet = Stopwatch.StartNew();
            Stopwatch watch = Stopwatch.StartNew();
            while (quiet.ElapsedMilliseconds < 300 && watch.ElapsedMilliseconds < 15000)
            {
                int now = Device.Received.Count;
                if (now != count)
                {
                    count = now;
                    quiet.Restart();
                }
                Thread.Sleep(20);
            }
        }

        /// <summary>Waits for a form of the type to open (a dialog the panel shows); null after 10 s.</summary>
        public T WaitForForm<T>() where T : Form
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < 10000)
            {
                T found = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible));
                if (found != null)
                {
                    return found;
                }
                Thread.Sleep(50);
            }
            return null;
        }

        /// <summary>A control or other field of the panel.</summary>
        public T Field<T>(string name)
        {
            return (T)typeof(DVSControl).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Panel);
        }

        /// <summary>Calls one of the panel's own handlers or methods on the UI thread.</summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo info = typeof(DVSControl).GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return Ui(() => info.Invoke(Panel, args));
        }

        /// <summary>The value column of a row of one of the panel's lists.</summary>
        public string ItemText(string list, CmdName name)
        {
            ListView view = Field<ListView>(list);
            return Ui(() => view.Items.Cast<ListViewItem>().First(i => Equals(i.Tag, name)).SubItems[1].Text);
        }

        public void Dispose()
        {
            try
            {
                Ui(() => form.Close());
                thread.Join(5000);
                Directory.Delete(DeviceFolder, true);
            }
            catch (Exception)
            {
            }
        }
    }
}
