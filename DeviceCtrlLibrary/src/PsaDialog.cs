namespace DeviceCtrlLibrary
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A plain dialog of the PSA panel, opened from its menu, that the user closes; the base of the
    /// on-screen display, audio switcher sync and module configuration dialogs.
    /// </summary>
    public class PsaDialog : Form
    {
        private PsaControl psaControl;
        private Button btnClose;

        public PsaDialog(PsaControl psaControl, string title)
        {
            this.psaControl = psaControl;

            this.btnClose = new Button();
            this.btnClose.Text = "Close";
            this.btnClose.DialogResult = DialogResult.OK;
            this.btnClose.Location = new Point(105, 60);
            this.btnClose.Click += new EventHandler(this.btnClose_Click);

            this.Text = title;
            this.ClientSize = new Size(284, 101);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.AcceptButton = this.btnClose;
            this.Controls.Add(this.btnClose);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
