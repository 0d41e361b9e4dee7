// Test helpers for the dialog jobs: a script that drives modal dialogs from a WinForms timer
// (each step waits for an open form of its type), and an update site served by the update
// server stand-in on a free loopback port with the catalog's update URLs pointed at it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DriverUpdateServer;
using Lanterex.Drivers.Catalog.Properties;

namespace Tests.Part002.Dialogs
{
    internal sealed class DialogScript
    {
        private sealed class Step
        {
            public Type Form;
            public bool Wait;
            public Func<Form, bool> Act;
        }

        private readonly Queue<Step> steps = new Queue<Step>();
        private readonly Timer timer = new Timer();
        private readonly DateTime deadline = DateTime.Now.AddSeconds(20);
        private Exception error;

        public DialogScript()
        {
            timer.Interval = 50;
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>Once a form of type T is open, acts on it (the action may open a nested dialog).</summary>
        public DialogScript Then<T>(Action<T> act) where T : Form
        {
            steps.Enqueue(new Step { Form = typeof(T), Act = f => { act((T)f); return true; } });
            return this;
        }

        /// <summary>Waits until the open form of type T meets the condition.</summary>
        public DialogScript Until<T>(Func<T, bool> condition) where T : Form
        {
            steps.Enqueue(new Step { Form = typeof(T), Wait = true, Act = f => condition((T)f) });
            return this;
        }

        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>Clicks a button after this step (Mono runs no timer tick inside a tick, so a
        /// dialog the click opens would not be scripted).</summary>
        public static void Click(Control form, string button)
        {
            Button b = Find<Button>(form, button);
            form.BeginInvoke((MethodInvoker)b.PerformClick);
        }

        private void Tick(object sender, EventArgs e)
        {
            if (DateTime.Now > deadline)
            {
                if (steps.Count > 0 || Modal() != null)
                    Fail(new TimeoutException(steps.Count > 0 ? "no " + steps.Peek().Form.Name + " in time" : "a dialog stayed open"));
                return;
            }
            if (steps.Count == 0)
                return;
            Step step = steps.Peek();
            foreach (Form form in new List<Form>(OpenForms()))
            {
                if (!step.Form.IsInstanceOfType(form) || !form.Visible)
                    continue;
                try
                {
                    if (!step.Wait)
                        steps.Dequeue();
                    if (step.Act(form) && step.Wait)
                        steps.Dequeue();
                }
                catch (Exception ex)
                {
                    Fail(ex);
                }
                return;
            }
        }

        private static IEnumerable<Form> OpenForms()
        {
            foreach (Form form in Application.OpenForms)
                yield return form;
        }

        private static Form Modal()
        {
            foreach (Form form in OpenForms())
                if (form.Modal)
                    return form;
            return null;
        }

        private void Fail(Exception ex)
        {
            error = ex;
            steps.Clear();
            foreach (Form form in new List<Form>(OpenForms()))
                if (form.Modal)
                    form.Close();
        }

        /// <summary>Runs the code that opens the dialogs, then checks that every step was taken.</summary>
        public void Run(Action body)
        {
            try
            {
                body();
            }
            finally
            {
                timer.Dispose();
            }
            if (error != null)
                throw new Exception("dialog script failed", error);
            if (steps.Count > 0)
                throw new Exception("dialog script left " + steps.Count + " step(s), next " + steps.Peek().Form.Name);
        }
    }

    internal static class Files
    {
        /// <summary>A new empty folder under the temp folder.</summary>
        public static string NewFolder(string prefix)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), prefix + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>Writes a serial driver package with one model into a folder.</summary>
        public static string Serial(string folder, string name, string mfg, string model)
        {
            string path = System.IO.Path.Combine(folder, name);
            File.WriteAllBytes(path, Catalog.DriverFolder.DriverPackage(name, Catalog.DriverFolder.Descriptor(name, 3, mfg, 7, model, 101, "Projector", 4)));
            return path;
        }
    }

    /// <summary>A folder served by the update server stand-in; the update URLs point at it.</summary>
    internal sealed class UpdateSite : IDisposable
    {
        public readonly string Path = Files.NewFolder("site-");
        public readonly UpdateServer Server;

        public UpdateSite()
        {
            Server = new UpdateServer(Path, 0);
            Server.Start();
            Settings.Default["Lanterex_Website_Timestamp_File"] = Server.BaseAddress + "driverstamp.xml";
            Settings.Default["Lanterex_Website_Catalog_File"] = Server.BaseAddress + "newdrivers.lzs";
            Settings.Default["Lanterex_Website_HID_Timestamp_File"] = Server.BaseAddress + "hiddriverstamp.xml";
            Settings.Default["Lanterex_Website_HID_Catalog_File"] = Server.BaseAddress + "newhiddrivers.lzs";
        }

        public void Stamp(string file, string stamp)
        {
            File.WriteAllText(System.IO.Path.Combine(Path, file), "<stamp><date_timestamp>" + stamp + "</date_timestamp></stamp>");
        }

        /// <summary>A catalog (served LZSS-coded) of models, each "mfg/device/model/driver file".</summary>
        public void Catalog(string file, params string[] models)
        {
            string xml = "<models>";
            for (int i = 0; i < models.Length; i++)
            {
                string[] m = models[i].Split('/');
                xml += "<model name=\"" + m[2] + "\" model_id=\"" + (100 + i) + "\" mfg_name=\"" + m[0] + "\" mfg_id=\"" + (10 + i) +
                    "\" dev_type_name=\"" + m[1] + "\" dev_type_id=\"4\"><driver driver_name=\"" + m[3] +
                    "\" driver_version=\"3\" driver_minor_version=\"1\" driver_location=\"2\" supported_driver_type=\"1\"/></model>";
            }
            File.WriteAllText(System.IO.Path.Combine(Path, file), xml + "</models>");
        }

        public void Put(string file, byte[] content)
        {
            File.WriteAllBytes(System.IO.Path.Combine(Path, file), content);
        }

        public void Dispose()
        {
            Server.Stop();
            try { Directory.Delete(Path, true); } catch (Exception) { }
        }
    }
}
