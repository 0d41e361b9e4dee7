/*
 * Collects driver trace lines from any thread and shows them in a two-column list view, with a
 * one-second timer moving them onto the screen. ShowTraceData only appends rows to a shared buffer
 * under a lock. UpdateTimer_Tick, which runs on the UI thread once the form is shown, takes the
 * whole buffer and adds it to the list view. The Save button writes the visible rows to a
 * timestamped text file under the common application data folder. After a save, WriteLine appends
 * further text to that same file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Window that shows trace data collected from the drivers.
    /// </summary>
    public class DataTracerForm : System.Windows.Forms.Form
    {
        public delegate void OnCloseEventHandler(object sender, EventArgs e);
        public DataTracerForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            str = new List<string[]>();
            // The empty start value means a first ShowTraceData call with an empty data source
            // gets no separator row, since it matches this value.
            PreviousDataSource = "";

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here, and it owns the tooltip and the update
            // timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataTracerForm));
            this.m_btnClose = new System.Windows.Forms.Button();
            this.m_btnClear = new System.Windows.Forms.Button();
            this.m_listViewData = new System.Windows.Forms.ListView();
            this.m_TransferTypeColHeader = new System.Windows.Forms.ColumnHeader();
            this.m_ASCIIDataColHeader = new System.Windows.Forms.ColumnHeader();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolTipDataTracer = new System.Windows.Forms.ToolTip(this.components);
            this.UpdateTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // m_btnClose
            // 
            this.m_btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.m_btnClose.Location = new System.Drawing.Point(275, 411);
            this.m_btnClose.Name = "m_btnClose";
            this.m_btnClose.Size = new System.Drawing.Size(60, 23);
            this.m_btnClose.TabIndex = 0;
            this.m_btnClose.Text = "Close";
            this.m_btnClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // m_btnClear
            // 
            this.m_btnClear.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.m_btnClear.Location = new System.Drawing.Point(210, 411);
            this.m_btnClear.Name = "m_btnClear";
            this.m_btnClear.Size = new System.Drawing.Size(60, 23);
            this.m_btnClear.TabIndex = 1;
            this.m_btnClear.Text = "Clear";
            this.m_btnClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // m_listViewData
            // 
            this.m_listViewData.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_TransferTypeColHeader,
            this.m_ASCIIDataColHeader});
            this.m_listViewData.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.m_listViewData.GridLines = true;
            this.m_listViewData.Location = new System.Drawing.Point(-2, -3);
            this.m_listViewData.Name = "m_listViewData";
            this.m_listViewData.Size = new System.Drawing.Size(478, 397);
            this.m_listViewData.TabIndex = 4;
            this.m_listViewData.UseCompatibleStateImageBehavior = false;
            this.m_listViewData.View = System.Windows.Forms.View.Details;
            // 
            // m_TransferTypeColHeader
            // 
            this.m_TransferTypeColHeader.Text = "Header";
            this.m_TransferTypeColHeader.Width = 153;
            // 
            // m_ASCIIDataColHeader
            // 
            this.m_ASCIIDataColHeader.Text = "Data in ASCII Format";
            this.m_ASCIIDataColHeader.Width = 420;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom));
            this.btnSave.Location = new System.Drawing.Point(144, 411);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(60, 23);
            this.btnSave.TabIndex = 5;
            this.btnSave.Text = "Save";
            this.toolTipDataTracer.SetToolTip(this.btnSave, "The file will be saved to :");
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseHover += new System.EventHandler(this.btnSave_MouseHover);
            // 
            // toolTipDataTracer
            // 
            this.toolTipDataTracer.ShowAlways = true;
            // 
            // UpdateTimer
            // 
            this.UpdateTimer.Interval = 1000;
            this.UpdateTimer.Tick += new System.EventHandler(this.UpdateTimer_Tick);
            // 
            // DataTracerForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(478, 446);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.m_listViewData);
            this.Controls.Add(this.m_btnClose);
            this.Controls.Add(this.m_btnClear);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(600, 80);
            this.MaximizeBox = false;
            this.Name = "DataTracerForm";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Data Tracer";
            this.Load += new System.EventHandler(this.DataTracerForm_Load);
            this.Shown += new System.EventHandler(this.DataTracerForm_Shown);
            this.ResumeLayout(false);

        }
        #endregion

        System.Windows.Forms.Button m_btnClose;
        System.Windows.Forms.Button m_btnClear;
        System.Windows.Forms.ListView m_listViewData;
        System.Windows.Forms.ColumnHeader m_TransferTypeColHeader;
        System.Windows.Forms.ColumnHeader m_ASCIIDataColHeader;
        System.Windows.Forms.Button btnSave;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Timer UpdateTimer;


        #region Private_Functions

        /// <summary>
        /// Sets the Clear, Close and Save buttons from a device state. The NoSSL and Disconnected
        /// states disable Clear and Close, and Disconnected also empties the list first.
        /// </summary>
        private void UpdateCtrlBtns(Lanterex.Communication.LanterexDevice.DeviceState devStat)
        {
            try
            {
                switch (devStat)
                {

                    case Lanterex.Communication.LanterexDevice.DeviceState.NoSSL:
                        this.m_btnClear.Enabled = false;
                        this.m_btnClose.Enabled = false;
                        break;

                    case Lanterex.Communication.LanterexDevice.DeviceState.Disconnected:
                        this.m_listViewData.Items.Clear();
                        this.m_btnClear.Enabled = false;
                        this.m_btnClose.Enabled = false;
                        break;

                    default:
                        
                        // In any other state, Clear and Close are enabled only while the list
                        // holds at least one row.
                        m_btnClear.Enabled = (m_listViewData.Items.Count > 0);
                        m_btnClose.Enabled = (m_listViewData.Items.Count > 0);
                        break;
                }
               // Save follows the row count in every case, so after the Disconnected branch it is
               // always disabled.
               this.btnSave.Enabled = (m_listViewData.Items.Count > 0);
               
            }
            catch (Exception)
            {               
                // Clear and Close are left disabled before the exception is rethrown to the
                // caller.
                m_btnClear.Enabled = false;
                m_btnClose.Enabled = false;                
                throw;
            }

        }

        /* Method used to update the data tracer during Main Driver Thread execution*/

        private delegate void ShowTraceDataCallback(string strData, string dataSource, LogLevel logLevel);

        /// <summary>
        /// Guards str, PreviousDataSource and order, which ShowTraceData and the UI-thread timer
        /// tick both use.
        /// </summary>
        object mutex = new object();
        /// <summary>
        /// Queues trace rows without touching any control, so it can be called from a worker
        /// thread. Example: with order at 0 and a previous source of "", a call for source "A" adds
        /// a separator row "--------- A", then the row {"0: 14:05:09:37", data}. A second call for
        /// "A" adds only {"1: …", data}.
        /// </summary>
        public void ShowTraceData(string strData, string dataSource, LogLevel logLevel)
        {
            lock (mutex)
            {
                string time = DateTime.Now.ToString("HH:mm:ss:ff");
                bool flagWriteToList = true;
                time = order.ToString() + ": " + time;
                // A separator row is written only when the source differs from the one in the
                // previous call, so consecutive rows from one source are grouped under a single
                // header.
                if (PreviousDataSource == dataSource)
                {
                    flagWriteToList = false;
                }
                else
                {
                    PreviousDataSource = dataSource;
                    flagWriteToList = true;
                }
                // The counter advances once per call and is never reset, so it numbers the calls
                // and not the list rows.
                order++;
                if (logLevel == LogLevel.Error)
                {
                    strData = "ERROR: " + strData;
                }

                {
                    if (flagWriteToList)
                    {
                        // The dash string in this row is the exact text that UpdateTimer_Tick
                        // compares against to colour separator rows.
                        str.Add(new string[2] { "--------- " + dataSource, "-------------------------------------------------------------" });
                    }
                    str.Add(new string[2] { time, strData });
                }
            }
        }

        #endregion


        #region Windows_Messages

        /// <summary>
        /// Clears only the visible rows. Rows still waiting in the buffer are shown by the next
        /// tick if the form is shown again.
        /// </summary>
        private void cmdClose_Click(object sender, System.EventArgs e)
        {
            m_listViewData.Items.Clear();            

            this.btnSave.Enabled = false;
            Close();

        }

        /// <summary>
        /// Rows already queued but not yet shown are not discarded, so the list can refill within a
        /// second.
        /// </summary>
        private void cmdClear_Click(object sender, System.EventArgs e)
        {
            m_listViewData.Items.Clear();
            this.btnSave.Enabled = false;
        }

        #endregion

        List<string[]> str = new List<string[]>();
        string strFullFileName = null;
        string PreviousDataSource;
        ToolTip toolTipDataTracer;

        private void DataTracerForm_Load(object sender, EventArgs e)
        {
            m_listViewData.Items.Clear();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime dt = new DateTime();
                dt = DateTime.Now;
                // The date parts have no zero padding. For example, 3 March 2024 at 09:05:07.042
                // gives TorteRa_DataTrace_3_3_2024_9_5_7_42.txt.
                string strFile = string.Format("TorteRa_DataTrace_{0}_{1}_{2}_{3}_{4}_{5}_{6}.txt", dt.Month, dt.Day, dt.Year, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
                string strDir = System.Windows.Forms.Application.CommonAppDataPath;
                string FullDesPath = strDir + @"\" + strFile;
                // If the user answers No, the method returns before anything is written, and
                // strFullFileName keeps its earlier value.
                if (File.Exists(FullDesPath))
                {
                    string s = string.Format("The file {0} already exists, would you like to overwrite it?", FullDesPath);
                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(s, "TorteRa", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }

                // The StreamWriter constructor overwrites an existing file rather than appending
                // to it.
                TextWriter tsw = new StreamWriter(FullDesPath);


                tsw.WriteLine("\r\n###########################################################");
                tsw.WriteLine("File Name: " + FullDesPath);
                tsw.WriteLine("Application: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Name.ToString());
                tsw.WriteLine("Version: " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
                tsw.WriteLine("Date: " + System.DateTime.Now.ToString());
                tsw.WriteLine("###########################################################\r\n");



                // The header and data texts of each row are written back to back with no
                // separator, one list row per line.
                foreach (ListViewItem lvi in m_listViewData.Items)
                {
                    for (int i = 0; i < lvi.SubItems.Count; i++)
                    {
                        string str = lvi.SubItems[i].Text;
                        tsw.Write(str);
                    }
                    tsw.WriteLine();
                }

                if (tsw != null)
                {
                    tsw.Close();
                }
                // WriteLine appends to the trace file saved last
                strFullFileName = FullDesPath;
            }
            catch (Exception ex)
            {
                // Any failure while building the path or writing the file is reported on the
                // console and in a message box instead of being thrown.
                string strEx = string.Format("An exception occurred while saving the log file, the exception is {0}\n and the source of the exception is {1}\n", ex.Message, ex.Source);
                Console.WriteLine(strEx);
                System.Windows.Forms.MessageBox.Show(strEx);
            }
        }

        /// <summary>
        /// Rebuilds the tooltip on every hover so it shows the actual CommonAppDataPath instead of
        /// the designer's placeholder text.
        /// </summary>
        private void btnSave_MouseHover(object sender, EventArgs e)
        {
            string str = "The log file will be saved to: " + System.Windows.Forms.Application.CommonAppDataPath;
            toolTipDataTracer.SetToolTip(btnSave, str);
        }

         /// <summary>
         /// Writes the specified log.
         /// </summary>
         /// <param name="log">The log.</param>
        public void WriteLine(string log)
        {
            // using block ends by calling dispose which guarantees to close the file, if any exceptions happened.
            using (StreamWriter writer = File.AppendText(strFullFileName))
            {
                // Appends to the path from the most recent successful save. strFullFileName is set
                // only by btnSave_Click.
                writer.WriteLine(log);
            }
        }

        private void DataTracerForm_Shown(object sender, EventArgs e)
        {
            // Polling starts only once the form is shown. Rows queued before that stay in the
            // buffer until the first tick.
            UpdateTimer.Enabled = true;
        }
        long order = 0;
        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            List<string[]> strTMPList = null;
            lock (mutex)
            {
                // Returning here also releases the lock, and nothing is changed when the buffer is
                // empty.
                if (str.Count <= 0)
                    return;
                
                // The buffer is copied and cleared while locked, so building the controls below
                // happens outside the lock and does not block ShowTraceData.
                strTMPList = new List<string[]>();
                strTMPList.AddRange(str);
                str.Clear();
            }

            if (strTMPList != null && strTMPList.Count>0)
            {
                ListViewItem[] lvi = new ListViewItem[strTMPList.Count];

                for (int i = 0; i < strTMPList.Count; i++)
                {
                    lvi[i] = new ListViewItem(strTMPList[i], 0);
                    // Rows whose second column is exactly the separator dashes are coloured dark
                    // blue, and all other rows medium blue.
                    if(strTMPList[i][1].ToString() == "-------------------------------------------------------------")
                        lvi[i].ForeColor = Color.DarkBlue;
                    else
                        lvi[i].ForeColor = Color.MediumBlue;
                }
                m_listViewData.Items.AddRange(lvi);
                // Scrolls to the newest row once there are more than five rows.
                if (m_listViewData.Items.Count > 5)
                    m_listViewData.EnsureVisible(m_listViewData.Items.Count - 1);
                this.btnSave.Enabled = (m_listViewData.Items.Count > 0);
                strTMPList.Clear();
            }

        }
    }
}
