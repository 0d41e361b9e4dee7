/*
 * Offers the driver files of a caller-filled model map for download and fetches the checked ones
 * one at a time on a background thread. ShowDialog(bool) first builds the rows. A file whose name
 * matches the "nm" attribute of a "drvr" element in the subscription's loose driver list is marked
 * as present and left unchecked. Downloading starts from the Download button or, in automatic
 * mode, as soon as the form is shown. HTTPService events report each file through SetStatus, which
 * moves row and progress updates onto the UI thread, and DownloadFinished then shows the totals
 * and re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Lists the driver files of the subscribed models (modelMap, filled by the caller before
    /// ShowDialog) and downloads the checked ones from the update server into the driver folder
    /// through HTTPService. A file already in the loose driver list is shown as such, unchecked.
    /// </summary>
    public class ListSubcriptionsDriverFileDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Models to offer, keyed by driver file name.
        /// </summary>
        public Dictionary<string, Model> modelMap = new Dictionary<string, Model>();

        /// <summary>
        /// The subscription whose loose driver list decides which files count as already present.
        /// </summary>
        private DriverSubscription _driverSubscription;
        /// <summary>
        /// Set by ShowDialog(bool); when true, the Shown handler starts the download and
        /// DownloadFinished closes the form.
        /// </summary>
        private bool _automatic;
        /// <summary>
        /// Counts files that got a final Completed or Failed report in the current run; it is
        /// raised only inside SetStatus's delegate and drives the progress bar.
        /// </summary>
        private int _filesDone;
        /// <summary>
        /// Counts Failed reports in the current run; DownloadFinished subtracts it from _filesDone
        /// to get the success count.
        /// </summary>
        private int _filesFailed;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView listViewDriverFiles;
        private System.Windows.Forms.ColumnHeader columnHeaderFileName;
        private System.Windows.Forms.ColumnHeader columnHeaderModel;
        private System.Windows.Forms.ColumnHeader columnHeaderManufacturer;
        private System.Windows.Forms.ColumnHeader columnHeaderDeviceType;
        private System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;
        private System.Windows.Forms.CheckBox checkBoxSelectall;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Label lMsg;
        private System.Windows.Forms.Button bDownload;
        private System.Windows.Forms.Button bClose;

        public ListSubcriptionsDriverFileDialog(DriverSubscription driverSubscription)
        {
            InitializeComponent();
            _driverSubscription = driverSubscription;
        }

        /// <summary>
        /// Shows the list. automatic (the silent and HID update paths) shows it only when there is
        /// something to download, starts the download at once and closes when it is done.
        /// </summary>
        public DialogResult ShowDialog(bool automatic)
        {
            _automatic = automatic;
            // Must run before ShowDialog() so that, in automatic mode, the Shown handler finds the
            // rows already built.
            bool nothingToDownload = InitListViewDriverFile();
            if (automatic && nothingToDownload)
            {
                // In automatic mode nothing is shown when every file is present or the map is
                // empty, and the caller gets None instead of OK or Cancel.
                return DialogResult.None;
            }
            return ShowDialog();
        }

        /// <summary>
        /// Fills one row per model; returns true when every file is already in the catalog.
        /// </summary>
        private bool InitListViewDriverFile()
        {
            bool nothingToDownload = true;
            // The rows are rebuilt from scratch on each call, so earlier statuses are dropped.
            listViewDriverFiles.Items.Clear();
            XmlNodeList driverNodeList = _driverSubscription.XmlDocGCLooseDriverList.GetElementsByTagName("drvr");
            foreach (KeyValuePair<string, Model> entry in modelMap)
            {
                Model model = entry.Value;
                ListViewItem item = new ListViewItem(entry.Key);
                item.SubItems.Add(model.ModelName);
                item.SubItems.Add(model.ManufacturerName);
                item.SubItems.Add(model.DeviceTypeName);
                item.SubItems.Add(model.Version.ToString());
                // Every row starts checked and Waiting...; a catalog match below overrides both.
                string status = "Waiting...";
                item.Tag = "";
                item.Checked = true;
                foreach (XmlElement driverElement in driverNodeList)
                {
                    // Names compare case-insensitively with the invariant culture, so "X.PKU"
                    // matches "x.pku"; once a row has matched, later elements cannot reset it.
                    if (String.Compare(driverElement.GetAttribute("nm"), entry.Key, true, CultureInfo.InvariantCulture) == 0)
                    {
                        status = "Already in Driver Catalog";
                        item.Tag = "Exist";
                        item.Checked = false;
                    }
                }
                // Only rows left checked mean work, so a single new file is enough to enable
                // Download and Select all.
                if (item.Checked)
                {
                    nothingToDownload = false;
                }
                item.SubItems.Add(status);
                listViewDriverFiles.Items.Add(item);
            }
            bDownload.Enabled = !nothingToDownload;
            checkBoxSelectall.Enabled = !nothingToDownload;
            return nothingToDownload;
        }

        /// <summary>
        /// Folder address on the update server of a driver file: HID drivers lie beside the HID
        /// catalog, the others beside the driver catalog.
        /// </summary>
        private static string ServerFolder(string driverFileName)
        {
            // Picks the catalog setting by extension and keeps everything up to and including its
            // last slash, so a setting "a/b/catalog.xml" gives "a/b/". With no slash, LastIndexOf
            // returns -1 and the result is empty.
            string catalogFile = Properties.Settings.Default.Lanterex_Website_Catalog_File;
            // The extension check ignores case, so "X.PKS" also goes to the HID folder.
            if (driverFileName.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase) ||
                driverFileName.EndsWith(".pks", StringComparison.InvariantCultureIgnoreCase))
            {
                catalogFile = Properties.Settings.Default.Lanterex_Website_HID_Catalog_File;
            }
            return catalogFile.Substring(0, catalogFile.LastIndexOf('/') + 1);
        }

        private void ListSubcriptionsDriverFileDialog_Shown(object sender, EventArgs e)
        {
            // Starting here, rather than in ShowDialog(bool), means the form already has a window
            // handle when the worker calls Invoke and BeginInvoke.
            if (_automatic)
            {
                StartDownload();
            }
        }

        private void bDownload_Click(object sender, EventArgs e)
        {
            StartDownload();
        }

        /// <summary>
        /// Downloads the checked files that are not in the catalog on a worker thread, one
        /// HTTPService request each.
        /// </summary>
        private void StartDownload()
        {
            List<string> files = new List<string>();
            foreach (ListViewItem item in listViewDriverFiles.Items)
            {
                if (item.Checked && Convert.ToString(item.Tag) != "Exist")
                {
                    files.Add(item.Text);
                }
            }
            // Present files are skipped even if checked, and an empty selection returns before any
            // control is disabled.
            if (files.Count == 0)
            {
                return;
            }
            _filesDone = 0;
            _filesFailed = 0;
            progressBarDownload.Minimum = 0;
            // The bar advances one step per selected file, so 4 files give a range of 0 to 4.
            progressBarDownload.Maximum = files.Count;
            progressBarDownload.Value = 0;
            // Download, Close and Select all stay disabled until DownloadFinished runs on the UI
            // thread.
            bDownload.Enabled = false;
            bClose.Enabled = false;
            checkBoxSelectall.Enabled = false;
            lMsg.Text = "";

            Thread worker = new Thread(delegate()
            {
                // One service handles every file of this run; its handlers are attached before the
                // first request so that no report is missed.
                HTTPService service = new HTTPService();
                service.DownloadCompleted += new HTTPService.DownloadCompletedEventHandler(service_DownloadCompleted);
                service.DownloadFailed += new HTTPService.DownloadFailedEventHandler(service_DownloadFailed);
                foreach (string file in files)
                {
                    SetStatus(file, "Downloading...", false);
                    // Requests run in list order, each starting only after the previous
                    // DownloadFile call returns.
                    service.DownloadFile(ServerFolder(file), file);
                }
                // BeginInvoke queues the summary on the UI thread without making the worker wait
                // for it.
                BeginInvoke((MethodInvoker)DownloadFinished);
            });
            // As a background thread it does not keep the process alive if the application exits
            // mid-download.
            worker.IsBackground = true;
            worker.Start();
        }

        private void service_DownloadCompleted(object sender, EventArgs<TransferInfo> transferInfo)
        {
            // Passing done as true counts this file toward the progress bar.
            SetStatus(transferInfo.Value.TransferFileName, "Completed", true);
        }

        private void service_DownloadFailed(object sender, EventArgs<TransferInfo> transferInfo)
        {
            // Failures are counted here and also in _filesDone through SetStatus, so the
            // difference in DownloadFinished is the success count.
            _filesFailed++;
            SetStatus(transferInfo.Value.TransferFileName, "Failed", true);
        }

        private void SetStatus(string fileName, string status, bool done)
        {
            // Runs on the UI thread. It updates every row whose name matches case-insensitively
            // and, when done is true, advances the shared count.
            MethodInvoker setStatus = delegate
            {
                foreach (ListViewItem item in listViewDriverFiles.Items)
                {
                    if (String.Compare(item.Text, fileName, true, CultureInfo.InvariantCulture) == 0)
                    {
                        // Index 5 is the status column: the file name is sub-item 0, followed by
                        // model, manufacturer, device type, version and status.
                        item.SubItems[5].Text = status;
                        if (status == "Completed")
                        {
                            // From here on a completed file is treated like one found in the
                            // catalog, so it cannot be checked or downloaded again.
                            item.Tag = "Exist";
                            item.Checked = false;
                        }
                    }
                }
                if (done)
                {
                    _filesDone++;
                    // Math.Min keeps Value within Maximum, because ProgressBar throws when Value
                    // exceeds it.
                    progressBarDownload.Value = Math.Min(_filesDone, progressBarDownload.Maximum);
                }
            };
            if (InvokeRequired)
            {
                // Invoke waits for the UI thread, so the worker's next request starts only after
                // this row is updated.
                Invoke(setStatus);
            }
            else
            {
                setStatus();
            }
        }

        private void DownloadFinished()
        {
            // For example, 5 final reports with 2 failures show "3 file(s) downloaded, 2 failed."
            lMsg.Text = String.Format("{0} file(s) downloaded, {1} failed.", _filesDone - _filesFailed, _filesFailed);
            bClose.Enabled = true;
            // Any failed or unchecked row keeps Download enabled for another try.
            bool anyLeft = false;
            foreach (ListViewItem item in listViewDriverFiles.Items)
            {
                if (Convert.ToString(item.Tag) != "Exist")
                {
                    anyLeft = true;
                }
            }
            bDownload.Enabled = anyLeft;
            checkBoxSelectall.Enabled = anyLeft;
            if (_automatic)
            {
                // In automatic mode the dialog closes by itself once the run ends.
                Close();
            }
        }

        private void checkBoxSelectall_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in listViewDriverFiles.Items)
            {
                // Present rows are always unchecked; the others follow the Select all box.
                item.Checked = Convert.ToString(item.Tag) != "Exist" && checkBoxSelectall.Checked;
            }
        }

        private void listViewDriverFiles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Files already in the catalog stay unchecked.
            if (Convert.ToString(listViewDriverFiles.Items[e.Index].Tag) == "Exist" && e.NewValue == CheckState.Checked)
            {
                // Rewriting NewValue cancels the change before the list applies it.
                e.NewValue = CheckState.Unchecked;
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not from the finalizer.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSubcriptionsDriverFileDialog));
            this.listViewDriverFiles = new System.Windows.Forms.ListView();
            this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModel = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderManufacturer = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDeviceType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.checkBoxSelectall = new System.Windows.Forms.CheckBox();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.lMsg = new System.Windows.Forms.Label();
            this.bDownload = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewDriverFiles
            // 
            this.listViewDriverFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewDriverFiles.CheckBoxes = true;
            this.listViewDriverFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFileName,
            this.columnHeaderModel,
            this.columnHeaderManufacturer,
            this.columnHeaderDeviceType,
            this.columnHeaderVersion,
            this.columnHeaderStatus});
            this.listViewDriverFiles.FullRowSelect = true;
            this.listViewDriverFiles.Location = new System.Drawing.Point(12, 12);
            this.listViewDriverFiles.Name = "listViewDriverFiles";
            this.listViewDriverFiles.Size = new System.Drawing.Size(616, 280);
            this.listViewDriverFiles.TabIndex = 0;
            this.listViewDriverFiles.UseCompatibleStateImageBehavior = false;
            this.listViewDriverFiles.View = System.Windows.Forms.View.Details;
            this.listViewDriverFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDriverFiles_ItemCheck);
            // 
            // columnHeaderFileName
            // 
            this.columnHeaderFileName.Width = 140;
            resources.ApplyResources(this.columnHeaderFileName, "columnHeaderFileName");
            // 
            // columnHeaderModel
            // 
            this.columnHeaderModel.Width = 120;
            resources.ApplyResources(this.columnHeaderModel, "columnHeaderModel");
            // 
            // columnHeaderManufacturer
            // 
            this.columnHeaderManufacturer.Width = 100;
            resources.ApplyResources(this.columnHeaderManufacturer, "columnHeaderManufacturer");
            // 
            // columnHeaderDeviceType
            // 
            this.columnHeaderDeviceType.Width = 100;
            resources.ApplyResources(this.columnHeaderDeviceType, "columnHeaderDeviceType");
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Width = 55;
            resources.ApplyResources(this.columnHeaderVersion, "columnHeaderVersion");
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Width = 150;
            resources.ApplyResources(this.columnHeaderStatus, "columnHeaderStatus");
            // 
            // checkBoxSelectall
            // 
            this.checkBoxSelectall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxSelectall.Checked = true;
            this.checkBoxSelectall.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSelectall.Location = new System.Drawing.Point(12, 298);
            this.checkBoxSelectall.Name = "checkBoxSelectall";
            this.checkBoxSelectall.Size = new System.Drawing.Size(120, 20);
            this.checkBoxSelectall.TabIndex = 1;
            this.checkBoxSelectall.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.checkBoxSelectall, "checkBoxSelectall");
            this.checkBoxSelectall.CheckedChanged += new System.EventHandler(this.checkBoxSelectall_CheckedChanged);
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarDownload.Location = new System.Drawing.Point(138, 298);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(490, 18);
            this.progressBarDownload.TabIndex = 2;
            // 
            // lMsg
            // 
            this.lMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lMsg.Location = new System.Drawing.Point(12, 328);
            this.lMsg.Name = "lMsg";
            this.lMsg.Size = new System.Drawing.Size(454, 20);
            // 
            // bDownload
            // 
            this.bDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bDownload.Location = new System.Drawing.Point(472, 325);
            this.bDownload.Name = "bDownload";
            this.bDownload.Size = new System.Drawing.Size(75, 23);
            this.bDownload.TabIndex = 3;
            this.bDownload.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bDownload, "bDownload");
            this.bDownload.Click += new System.EventHandler(this.bDownload_Click);
            // 
            // bClose
            // 
            this.bClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bClose.Location = new System.Drawing.Point(553, 325);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 4;
            this.bClose.UseVisualStyleBackColor = true;
            resources.ApplyResources(this.bClose, "bClose");
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // ListSubcriptionsDriverFileDialog
            // 
            this.ClientSize = new System.Drawing.Size(640, 360);
            this.Controls.Add(this.listViewDriverFiles);
            this.Controls.Add(this.checkBoxSelectall);
            this.Controls.Add(this.progressBarDownload);
            this.Controls.Add(this.lMsg);
            this.Controls.Add(this.bDownload);
            this.Controls.Add(this.bClose);
            this.MinimizeBox = false;
            this.Name = "ListSubcriptionsDriverFileDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            resources.ApplyResources(this, "$this");
            this.Shown += new System.EventHandler(this.ListSubcriptionsDriverFileDialog_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
