using System;
using System.Drawing;
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// The wait dialog shown while a panel talks to the device. It closes when the panel sets
    /// Globals.processDone, or after WaitData.waitTime milliseconds (when above 0) with timedOut set.
    /// </summary>
    public class frmProgressWait : Form
    {
        public bool timedOut = false;

        private readonly WaitData waitData;
        private readonly Timer timer = new Timer();
        private readonly Label labelMessage = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private int elapsed;

        public frmProgressWait(WaitData data)
        {
            waitData = data ?? new WaitData();

            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 80);
            Text = Globals.AssemblyTitle;

            labelMessage.Text = waitData.message;
            labelMessage.SetBounds(12, 10, 296, 24);
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.SetBounds(12, 42, 296, 20);
            Controls.Add(labelMessage);
            Controls.Add(progressBar);

            timer.Interval = 100;
            timer.Tick += new EventHandler(timer_Tick);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            timer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            elapsed += timer.Interval;
            if (Globals.processDone)
            {
                // The timer stops only once the form has closed: Mono ignores Close() on a disabled
                // form, and a second wait dialog's ShowDialog disables this one while it is open.
                Close();
            }
            else if (waitData.waitTime > 0 && elapsed >= waitData.waitTime)
            {
                timedOut = true;
                Close();
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            timer.Stop();
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
