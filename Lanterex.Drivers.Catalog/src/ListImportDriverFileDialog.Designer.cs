namespace Lanterex.Drivers.Catalog
{
    partial class ListImportDriverFileDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListImportDriverFileDialog));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.baseTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.topLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.totalProgessGroupBox = new System.Windows.Forms.GroupBox();
            this.progressBarPanel = new System.Windows.Forms.TableLayoutPanel();
            this.totalProgressBar = new System.Windows.Forms.ProgressBar();
            this.statusBehaviorLabel = new System.Windows.Forms.Label();
            this.transferRateLabel = new System.Windows.Forms.Label();
            this.transferTimeGroupBox = new System.Windows.Forms.GroupBox();
            this.elapsedTimeDisplay = new System.Windows.Forms.Label();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.remainingTimeDisplay = new System.Windows.Forms.Label();
            this.remainingTimeLabel = new System.Windows.Forms.Label();
            this.buttonPannel = new System.Windows.Forms.Panel();
            this.btClose = new System.Windows.Forms.Button();
            this.btViewLog = new System.Windows.Forms.Button();
            this.btAbort = new System.Windows.Forms.Button();
            this.btBegin = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.listViewDriverFiles = new System.Windows.Forms.ListView();
            this.columnHeaderFilename = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderModifiedDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
            this.checkBoxSelectall = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2.SuspendLayout();
            this.baseTableLayout.SuspendLayout();
            this.topLayoutPanel.SuspendLayout();
            this.totalProgessGroupBox.SuspendLayout();
            this.progressBarPanel.SuspendLayout();
            this.transferTimeGroupBox.SuspendLayout();
            this.buttonPannel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.baseTableLayout);
            this.panel2.Name = "panel2";
            // 
            // baseTableLayout
            // 
            resources.ApplyResources(this.baseTableLayout, "baseTableLayout");
            this.baseTableLayout.Controls.Add(this.topLayoutPanel, 0, 0);
            this.baseTableLayout.Controls.Add(this.buttonPannel, 1, 0);
            this.baseTableLayout.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.baseTableLayout.Name = "baseTableLayout";
            // 
            // topLayoutPanel
            // 
            resources.ApplyResources(this.topLayoutPanel, "topLayoutPanel");
            this.topLayoutPanel.Controls.Add(this.totalProgessGroupBox, 2, 0);
            this.topLayoutPanel.Controls.Add(this.transferTimeGroupBox, 0, 0);
            this.topLayoutPanel.Name = "topLayoutPanel";
            // 
            // totalProgessGroupBox
            // 
            this.totalProgessGroupBox.Controls.Add(this.progressBarPanel);
            resources.ApplyResources(this.totalProgessGroupBox, "totalProgessGroupBox");
            this.totalProgessGroupBox.MinimumSize = new System.Drawing.Size(150, 80);
            this.totalProgessGroupBox.Name = "totalProgessGroupBox";
            this.totalProgessGroupBox.TabStop = false;
            // 
            // progressBarPanel
            // 
            resources.ApplyResources(this.progressBarPanel, "progressBarPanel");
            this.progressBarPanel.Controls.Add(this.totalProgressBar, 0, 1);
            this.progressBarPanel.Controls.Add(this.statusBehaviorLabel, 0, 0);
            this.progressBarPanel.Controls.Add(this.transferRateLabel, 0, 2);
            this.progressBarPanel.Name = "progressBarPanel";
            // 
            // totalProgressBar
            // 
            resources.ApplyResources(this.totalProgressBar, "totalProgressBar");
            this.totalProgressBar.Name = "totalProgressBar";
            this.totalProgressBar.Step = 5;
            this.totalProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // statusBehaviorLabel
            // 
            resources.ApplyResources(this.statusBehaviorLabel, "statusBehaviorLabel");
            this.statusBehaviorLabel.Name = "statusBehaviorLabel";
            // 
            // transferRateLabel
            // 
            resources.ApplyResources(this.transferRateLabel, "transferRateLabel");
            this.transferRateLabel.Name = "transferRateLabel";
            // 
            // transferTimeGroupBox
            // 
            this.transferTimeGroupBox.Controls.Add(this.elapsedTimeDisplay);
            this.transferTimeGroupBox.Controls.Add(this.elapsedTimeLabel);
            this.transferTimeGroupBox.Controls.Add(this.remainingTimeDisplay);
            this.transferTimeGroupBox.Controls.Add(this.remainingTimeLabel);
            resources.ApplyResources(this.transferTimeGroupBox, "transferTimeGroupBox");
            this.transferTimeGroupBox.MinimumSize = new System.Drawing.Size(160, 80);
            this.transferTimeGroupBox.Name = "transferTimeGroupBox";
            this.transferTimeGroupBox.TabStop = false;
            // 
            // elapsedTimeDisplay
            // 
            resources.ApplyResources(this.elapsedTimeDisplay, "elapsedTimeDisplay");
            this.elapsedTimeDisplay.Name = "elapsedTimeDisplay";
            // 
            // elapsedTimeLabel
            // 
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // remainingTimeDisplay
            // 
            resources.ApplyResources(this.remainingTimeDisplay, "remainingTimeDisplay");
            this.remainingTimeDisplay.Name = "remainingTimeDisplay";
            // 
            // remainingTimeLabel
            // 
            resources.ApplyResources(this.remainingTimeLabel, "remainingTimeLabel");
            this.remainingTimeLabel.Name = "remainingTimeLabel";
            // 
            // buttonPannel
            // 
            this.buttonPannel.Controls.Add(this.btClose);
            this.buttonPannel.Controls.Add(this.btViewLog);
            this.buttonPannel.Controls.Add(this.btAbort);
            this.buttonPannel.Controls.Add(this.btBegin);
            resources.ApplyResources(this.buttonPannel, "buttonPannel");
            this.buttonPannel.Name = "buttonPannel";
            this.baseTableLayout.SetRowSpan(this.buttonPannel, 2);
            // 
            // btClose
            // 
            resources.ApplyResources(this.btClose, "btClose");
            this.btClose.Name = "btClose";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btViewLog
            // 
            resources.ApplyResources(this.btViewLog, "btViewLog");
            this.btViewLog.Name = "btViewLog";
            this.btViewLog.UseVisualStyleBackColor = true;
            this.btViewLog.Click += new System.EventHandler(this.btViewLog_Click);
            // 
            // btAbort
            // 
            resources.ApplyResources(this.btAbort, "btAbort");
            this.btAbort.Name = "btAbort";
            this.btAbort.UseVisualStyleBackColor = true;
            this.btAbort.Click += new System.EventHandler(this.btAbort_Click);
            // 
            // btBegin
            // 
            resources.ApplyResources(this.btBegin, "btBegin");
            this.btBegin.Name = "btBegin";
            this.btBegin.UseVisualStyleBackColor = true;
            this.btBegin.Click += new System.EventHandler(this.btBegin_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.checkBoxSelectall, 0, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.listViewDriverFiles);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // listViewDriverFiles
            // 
            resources.ApplyResources(this.listViewDriverFiles, "listViewDriverFiles");
            this.listViewDriverFiles.CheckBoxes = true;
            this.listViewDriverFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderFilename,
            this.columnHeaderSize,
            this.columnHeaderModifiedDate,
            this.columnHeaderStatus});
            this.listViewDriverFiles.Name = "listViewDriverFiles";
            this.listViewDriverFiles.UseCompatibleStateImageBehavior = false;
            this.listViewDriverFiles.View = System.Windows.Forms.View.Details;
            this.listViewDriverFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDriverFiles_ItemCheck);
            this.listViewDriverFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDriverFiles_ColumnClick);
            // 
            // columnHeaderFilename
            // 
            this.columnHeaderFilename.Name = "columnHeaderFilename";
            resources.ApplyResources(this.columnHeaderFilename, "columnHeaderFilename");
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Name = "columnHeaderSize";
            resources.ApplyResources(this.columnHeaderSize, "columnHeaderSize");
            // 
            // columnHeaderModifiedDate
            // 
            this.columnHeaderModifiedDate.Name = "columnHeaderModifiedDate";
            resources.ApplyResources(this.columnHeaderModifiedDate, "columnHeaderModifiedDate");
            // 
            // columnHeaderStatus
            // 
            this.columnHeaderStatus.Name = "columnHeaderStatus";
            resources.ApplyResources(this.columnHeaderStatus, "columnHeaderStatus");
            // 
            // checkBoxSelectall
            // 
            resources.ApplyResources(this.checkBoxSelectall, "checkBoxSelectall");
            this.checkBoxSelectall.Name = "checkBoxSelectall";
            this.checkBoxSelectall.UseVisualStyleBackColor = true;
            this.checkBoxSelectall.CheckedChanged += new System.EventHandler(this.checkBoxSelectall_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // ListImportDriverFileDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ListImportDriverFileDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.panel2.ResumeLayout(false);
            this.baseTableLayout.ResumeLayout(false);
            this.topLayoutPanel.ResumeLayout(false);
            this.totalProgessGroupBox.ResumeLayout(false);
            this.progressBarPanel.ResumeLayout(false);
            this.progressBarPanel.PerformLayout();
            this.transferTimeGroupBox.ResumeLayout(false);
            this.transferTimeGroupBox.PerformLayout();
            this.buttonPannel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TableLayoutPanel baseTableLayout;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel topLayoutPanel;
        private System.Windows.Forms.GroupBox totalProgessGroupBox;
        private System.Windows.Forms.TableLayoutPanel progressBarPanel;
        private System.Windows.Forms.ProgressBar totalProgressBar;
        private System.Windows.Forms.Label statusBehaviorLabel;
        private System.Windows.Forms.Label transferRateLabel;
        private System.Windows.Forms.GroupBox transferTimeGroupBox;
        private System.Windows.Forms.Label elapsedTimeDisplay;
        private System.Windows.Forms.Label elapsedTimeLabel;
        private System.Windows.Forms.Label remainingTimeDisplay;
        private System.Windows.Forms.Label remainingTimeLabel;
        private System.Windows.Forms.Panel buttonPannel;
        private System.Windows.Forms.Button btViewLog;
        private System.Windows.Forms.Button btAbort;
        private System.Windows.Forms.Button btBegin;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.CheckBox checkBoxSelectall;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView listViewDriverFiles;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.ColumnHeader columnHeaderFilename;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderModifiedDate;
        private System.Windows.Forms.ColumnHeader columnHeaderStatus;

    }
}
