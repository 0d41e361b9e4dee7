/*
 * Modal form that lets the user pick driver files on disk or a device folder, then hands the
 * choice back to the caller through public fields. The browse buttons fill the text boxes and tick
 * the matching radio button. OK checks the ticked source, fills the fields and closes with
 * DialogResult.OK, while a failure shows a red message and keeps the form open. Enter and Escape
 * run OK and Cancel through AcceptButton and CancelButton.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Lanterex.Communication;
using Lanterex.Communication.FileTransfer;

namespace Lanterex.Drivers.Catalog.Forms
{
    /// <summary>
    /// Chooses where drivers are imported from. From disk, fileNames holds the chosen files. From a
    /// device, device is set and the device's driver files are split by extension into the five
    /// arrays (all non-null, fileNames null).
    /// </summary>
    public class ImportDriverDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Filled only on the device path, each by FilesWithExtension, so an array is empty rather
        /// than null when the device has no file of that kind.
        /// </summary>
        public DeviceFileInfo[] pkeFiles;
        public DeviceFileInfo[] pkepFiles;
        public DeviceFileInfo[] pknFiles;
        public DeviceFileInfo[] pknpFiles;
        public DeviceFileInfo[] eirFiles;
        /// <summary>
        /// Set only after the device's file list was read without an exception.
        /// </summary>
        public LanterexDevice device;
        /// <summary>
        /// Set on the disk path from the text box; the device path sets it to null.
        /// </summary>
        public string[] fileNames;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RadioButton radioButtonDisk;
        private System.Windows.Forms.TextBox textBoxFiles;
        private System.Windows.Forms.Button bBrowseFiles;
        private System.Windows.Forms.RadioButton radioButtonDevice;
        private System.Windows.Forms.TextBox textBoxDevice;
        private System.Windows.Forms.Button bBrowseDevice;
        private System.Windows.Forms.Label lMsg;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;

        public ImportDriverDialog()
        {
            InitializeComponent();
            // The message label stays hidden until ShowMessage reports a problem.
            lMsg.Visible = false;
        }

        private void bBrowseFiles_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = "Driver files (*.pke;*.pkep;*.pkn;*.pknp;*.eir;*.pku;*.pks;*.gcz)|*.pke;*.pkep;*.pkn;*.pknp;*.eir;*.pku;*.pks;*.gcz|All files (*.*)|*.*";
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // Paths are joined with ';', the same separator bOK_Click splits on.
                textBoxFiles.Text = String.Join(";", dlg.FileNames);
                radioButtonDisk.Checked = true;
            }
        }

        private void bBrowseDevice_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                textBoxDevice.Text = dlg.SelectedPath;
                radioButtonDevice.Checked = true;
            }
        }

        private void bOK_Click(object sender, EventArgs e)
        {
            if (radioButtonDisk.Checked)
            {
                // Empty entries are dropped, so "a.pke;;b.pkn;" yields two names and a blank box
                // yields none.
                string[] names = textBoxFiles.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (names.Length == 0)
                {
                    ShowMessage("Choose the driver files to import.");
                    return;
                }
                fileNames = names;
            }
            else
            {
                LanterexDevice chosen = new LanterexDevice(textBoxDevice.Text.Trim());
                DeviceFileInfo[] files;
                // If GetFiles throws, its message is shown and the dialog stays open, with device
                // and the five arrays unchanged.
                try
                {
                    files = chosen.GetFiles();
                }
                catch (Exception ex)
                {
                    ShowMessage(ex.Message);
                    return;
                }
                device = chosen;
                fileNames = null;
                // Files whose extension is none of the five, such as .pku or .gcz, end up in no
                // array.
                pkeFiles = FilesWithExtension(files, ".pke");
                pkepFiles = FilesWithExtension(files, ".pkep");
                pknFiles = FilesWithExtension(files, ".pkn");
                pknpFiles = FilesWithExtension(files, ".pknp");
                eirFiles = FilesWithExtension(files, ".eir");
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private static DeviceFileInfo[] FilesWithExtension(DeviceFileInfo[] files, string extension)
        {
            List<DeviceFileInfo> found = new List<DeviceFileInfo>();
            foreach (DeviceFileInfo file in files)
            {
                // Path.GetExtension returns only the last extension, so "a.pkep" matches ".pkep"
                // but not ".pke". The comparison ignores case, so "A.PKE" matches ".pke".
                if (String.Compare(Path.GetExtension(file.Name), extension, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    found.Add(file);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Used for both the empty-selection and the device-read messages; the text is replaced
        /// each time.
        /// </summary>
        private void ShowMessage(string message)
        {
            lMsg.Text = message;
            lMsg.Visible = true;
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportDriverDialog));
            this.radioButtonDisk = new System.Windows.Forms.RadioButton();
            this.textBoxFiles = new System.Windows.Forms.TextBox();
            this.bBrowseFiles = new System.Windows.Forms.Button();
            this.radioButtonDevice = new System.Windows.Forms.RadioButton();
            this.textBoxDevice = new System.Windows.Forms.TextBox();
            this.bBrowseDevice = new System.Windows.Forms.Button();
            this.lMsg = new System.Windows.Forms.Label();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // radioButtonDisk
            // 
            this.radioButtonDisk.Checked = true;
            this.radioButtonDisk.Location = new System.Drawing.Point(12, 12);
            this.radioButtonDisk.Name = "radioButtonDisk";
            this.radioButtonDisk.Size = new System.Drawing.Size(380, 20);
            this.radioButtonDisk.TabIndex = 0;
            this.radioButtonDisk.TabStop = true;
            resources.ApplyResources(this.radioButtonDisk, "radioButtonDisk");
            // 
            // textBoxFiles
            // 
            this.textBoxFiles.Location = new System.Drawing.Point(30, 36);
            this.textBoxFiles.Name = "textBoxFiles";
            this.textBoxFiles.Size = new System.Drawing.Size(281, 20);
            this.textBoxFiles.TabIndex = 1;
            // 
            // bBrowseFiles
            // 
            this.bBrowseFiles.Location = new System.Drawing.Point(317, 34);
            this.bBrowseFiles.Name = "bBrowseFiles";
            this.bBrowseFiles.Size = new System.Drawing.Size(75, 23);
            this.bBrowseFiles.TabIndex = 2;
            this.bBrowseFiles.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bBrowseFiles, "bBrowseFiles");
            this.bBrowseFiles.Click += new System.EventHandler(this.bBrowseFiles_Click);
            // 
            // radioButtonDevice
            // 
            this.radioButtonDevice.Location = new System.Drawing.Point(12, 68);
            this.radioButtonDevice.Name = "radioButtonDevice";
            this.radioButtonDevice.Size = new System.Drawing.Size(380, 20);
            this.radioButtonDevice.TabIndex = 3;
            resources.ApplyResources(this.radioButtonDevice, "radioButtonDevice");
            // 
            // textBoxDevice
            // 
            this.textBoxDevice.Location = new System.Drawing.Point(30, 92);
            this.textBoxDevice.Name = "textBoxDevice";
            this.textBoxDevice.Size = new System.Drawing.Size(281, 20);
            this.textBoxDevice.TabIndex = 4;
            // 
            // bBrowseDevice
            // 
            this.bBrowseDevice.Location = new System.Drawing.Point(317, 90);
            this.bBrowseDevice.Name = "bBrowseDevice";
            this.bBrowseDevice.Size = new System.Drawing.Size(75, 23);
            this.bBrowseDevice.TabIndex = 5;
            this.bBrowseDevice.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bBrowseDevice, "bBrowseDevice");
            this.bBrowseDevice.Click += new System.EventHandler(this.bBrowseDevice_Click);
            // 
            // lMsg
            // 
            this.lMsg.ForeColor = System.Drawing.Color.Red;
            this.lMsg.Location = new System.Drawing.Point(12, 124);
            this.lMsg.Name = "lMsg";
            this.lMsg.Size = new System.Drawing.Size(380, 20);
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(236, 150);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 6;
            this.bOK.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bOK, "bOK");
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(317, 150);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 7;
            this.bCancel.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bCancel, "bCancel");
            this.bCancel.Click += new System.EventHandler(this.bCancel_Click);
            // 
            // ImportDriverDialog
            // 
            this.AcceptButton = this.bOK;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(404, 185);
            this.Controls.Add(this.radioButtonDisk);
            this.Controls.Add(this.textBoxFiles);
            this.Controls.Add(this.bBrowseFiles);
            this.Controls.Add(this.radioButtonDevice);
            this.Controls.Add(this.textBoxDevice);
            this.Controls.Add(this.bBrowseDevice);
            this.Controls.Add(this.lMsg);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.bCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportDriverDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
