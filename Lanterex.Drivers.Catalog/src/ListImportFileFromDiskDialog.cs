/*
 * Builds a checklist of driver files chosen from disk and copies the ones the user keeps checked
 * into the driver installation folder. The constructor fills the list once. A .gcz archive has its
 * drivers\ entries extracted, and the extracted files are listed instead. Each file is matched by
 * name, size and timestamp against the "drvr" elements of the supplied XML. Each item's Tag holds
 * either the source path or the marker "Exist". The import, select-all and item-check handlers all
 * read that marker to keep already-present or already-copied files unchecked.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using Lanterex.IO.Compression;
using Lanterex.IO.Compression.Archiver;

namespace Lanterex.Drivers.Catalog
{
	public class ListImportFileFromDiskDialog : System.Windows.Forms.Form
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Button bImport;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ListView listViewDriverFiles;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox checkBoxSelectall;
		private System.Windows.Forms.Button bClose;
		private System.Windows.Forms.Label lMsg;
		private System.Windows.Forms.ColumnHeader columnHeaderFileName;
		private System.Windows.Forms.ColumnHeader columnHeaderSize;
		private System.Windows.Forms.ColumnHeader columnHeaderModifiedDate;
		private System.Windows.Forms.ColumnHeader columnHeaderStatus;
		/// <summary>
		/// Index of the column last sorted by; -1 means no column has been clicked yet, so the
		/// first click always starts ascending.
		/// </summary>
		private int sortColumn = -1;
		private string m_strDir = "";

		public ListImportFileFromDiskDialog(string[] fileNames, XmlDocument xmlDocGC2LooseDriverList)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// hide the message until there is a problem
			lMsg.Visible = false;
			// Must run after InitializeComponent, because it fills listViewDriverFiles and may set
			// lMsg and the buttons.
			InitListViewDriverFile(fileNames,xmlDocGC2LooseDriverList);
		}

		/// <summary>
		/// Adds one row per file with four subitems (name, size, date, status), so the status
		/// column is SubItems[3]. Once an archive has been extracted, bIsLooseZipFile stays true,
		/// and later plain files in fileNames are not added.
		/// </summary>
		private void InitListViewDriverFile(string[] fileNames, XmlDocument xmlDocGC2LooseDriverList)
		{
			// View settings
			listViewDriverFiles.View = View.Details;

			string strDirZIP = "C:\\Dest";
			string strDriverInstallationDir = Utility.GetDriverInstallationFolderPath();

			bool bIsLooseZipFile = false;
			bool bAllFilesAreDupes = true;

			// Collect files and store the name as well as file information
			for(int i=0;i<fileNames.Length;i++)
			{
                FileInfo fi = new FileInfo(fileNames[i]);
                if (strDirZIP.Length == 0)
                    strDirZIP = fi.DirectoryName;
 
                ListViewItem item = new ListViewItem(fi.Name);
                string strStaus = "Waiting...";

                item.SubItems.Add(fi.Length.ToString());
				item.SubItems.Add(fi.LastWriteTime.ToShortDateString() + " "
                           + fi.LastWriteTime.ToShortTimeString());
				item.Checked = true;
				// Tag carries the full source path that bImport_Click_1 copies from; it is
				// replaced by "Exist" when the file is found in the catalog.
				item.Tag = fi.FullName;


				XmlNodeList xmlNodeListDriver=xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");					
  
				if (0 == String.Compare(".gcz", fi.Extension, true))
				{
					// extract zip file
					try 
					{
						// The archive's drivers\*.* entries are extracted under strDirZIP. The
						// finally block closes the archive even if extraction throws.
						ZipArchive za = new ZipArchive();
						((BaseArchiver)za).FileName = fi.FullName;
						((BaseArchiver)za).OpenArchive(System.IO.FileMode.Open,System.IO.FileAccess.ReadWrite);
						try
						{
							((BaseArchiver)za).BaseDir = strDirZIP;
							((BaseArchiver)za).ExtractFiles("drivers\\*.*");
						}
						finally
						{
							((BaseArchiver)za).CloseArchive();
						}

						// unzip folder
						bIsLooseZipFile = true;
					}
					catch (Exception ex)
					{    
						// On any failure the message is shown and the method stops, leaving rows
						// added so far and skipping the button-state update below.
						lMsg.Text = ex.Message;
						lMsg.Visible = true;
						return;
					}
				}
				else
				{
					// check if the file is already in the driver list
					foreach (XmlElement d in xmlNodeListDriver)
					{
						string strDNameXML = d.GetAttribute("nm");
						string strDTS = d.GetAttribute("ts");
						string strDSZ = d.GetAttribute("sz");
                        // The catalog stores its timestamp in "ts" as the decimal string of
                        // Utility.ConvertDateTimeToCTime, so the file's time is converted the same
                        // way before the string compare.
                        long n64TimeInMicroSeconds = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
                        string strFITS = n64TimeInMicroSeconds.ToString();
						// A name match alone is not enough: size and timestamp must also be equal,
						// otherwise the file stays checked as a newer or different copy.
						if (0 == String.Compare(strDNameXML, fi.Name , true, System.Globalization.CultureInfo.InvariantCulture))
						{                           
							if ((0 == String.Compare(strDSZ, fi.Length.ToString() , true, System.Globalization.CultureInfo.InstalledUICulture)) && 
								(0 == String.Compare(strDTS, strFITS , true, System.Globalization.CultureInfo.InstalledUICulture)))
							{
								strStaus = "Already in Driver Catalog";
								item.Tag = "Exist";
								item.Checked = false;
							}
						}     
					}
				}

				// Plain files are added here; archive files get no row of their own, since their
				// contents are listed after the loop.
				if (!bIsLooseZipFile)
				{
					if (item.Checked)
						bAllFilesAreDupes = false;

					item.SubItems.Add(strStaus);
					listViewDriverFiles.Items.Add(item);
					bIsLooseZipFile = false;
				}
			}

            if (bIsLooseZipFile)
			{
				// Lists the folder the archive was extracted into, then applies the same duplicate
				// check to each extracted file.
				DirectoryInfo di = new DirectoryInfo(strDirZIP + "\\drivers");

				FileInfo[] rgFiles = di.GetFiles();
				int iTotalFiles = rgFiles.GetLength(0);

				for (int i = 0; i < iTotalFiles; i++)
				{
					FileInfo fi = rgFiles[i];
 
					ListViewItem item = new ListViewItem(fi.Name);
					string strStaus = "Waiting...";

                    item.SubItems.Add(fi.Length.ToString());
                    item.SubItems.Add(fi.LastWriteTime.ToShortDateString() + " "
                               + fi.LastWriteTime.ToShortTimeString());

					item.Checked = true;

					XmlNodeList xmlNodeListDriver=xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");
                    item.Tag = fi.FullName;

					foreach (XmlElement d in xmlNodeListDriver)
					{
						string strDNameXML = d.GetAttribute("nm");
						string strDTS = d.GetAttribute("ts");
						string strDSZ = d.GetAttribute("sz");
                        long n64TimeInMicroSeconds = Utility.ConvertDateTimeToCTime(fi.LastWriteTime);
						string strFITS = n64TimeInMicroSeconds.ToString();
                            if (0 == String.Compare(strDNameXML, fi.Name , true, System.Globalization.CultureInfo.InvariantCulture))
                            {                           
							    if ((0 == String.Compare(strDSZ, fi.Length.ToString() , true, System.Globalization.CultureInfo.InstalledUICulture)) && 
								(0 == String.Compare(strDTS, strFITS , true, System.Globalization.CultureInfo.InstalledUICulture)))
							    {
								    strStaus = "Already in Driver Catalog";
								    item.Tag = "Exist";
								    item.Checked = false;
							    }
                            }
					}

					if (item.Checked)
						bAllFilesAreDupes = false;

					item.SubItems.Add(strStaus);
					listViewDriverFiles.Items.Add(item);					
				}

                // Import and select-all are disabled when every listed file already matches the
                // catalog, since nothing could be copied. This state is set only on the archive
                // path.
                if (bAllFilesAreDupes)
				{
					bImport.Enabled = false;
					checkBoxSelectall.Enabled = false;
				}
				else
				{
					bImport.Enabled = true;
					checkBoxSelectall.Enabled = true;
				}
			}
		}

		/// <summary>
		/// For each checked row not tagged "Exist", copies the file to the installation folder
		/// under its listed name, overwriting any file there. An exception from File.Copy leaves
		/// the handler, so later rows are not processed.
		/// </summary>
		private void bImport_Click_1(object sender, System.EventArgs e)
		{
			for (int i = 0; i < listViewDriverFiles.Items.Count; i++)
			{
				string strTag = Convert.ToString(listViewDriverFiles.Items[i].Tag);
				string strFileName = listViewDriverFiles.Items[i].Text;
				string strDriverInstallationDir = Utility.GetDriverInstallationFolderPath();
				string strDriverSourceFilePath = Convert.ToString(listViewDriverFiles.Items[i].Tag);
		
				strDriverInstallationDir  = strDriverInstallationDir +"\\" + strFileName;
				if ((strTag != "Exist") && listViewDriverFiles.Items[i].Checked)
				{
					// overwrite the existing one
					File.Copy(strDriverSourceFilePath,strDriverInstallationDir,true); 
					listViewDriverFiles.Items[i].SubItems[3].Text= "Complete";
					// Marking the row "Exist" keeps a second click from copying it again and lets
					// listViewDriverFiles_ItemCheck refuse to re-check it.
					listViewDriverFiles.Items[i].Tag = "Exist";
				}
			}
		}

		private void checkBoxSelectall_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckListViewItem(checkBoxSelectall.Checked);
		}

		/// <summary>
		/// Applies the select-all state to every row except those tagged "Exist", which are forced
		/// unchecked.
		/// </summary>
		private void CheckListViewItem( bool bcheck)
		{
			for (int i = 0; i < listViewDriverFiles.Items.Count; i++)
			{
				string strTag = Convert.ToString(listViewDriverFiles.Items[i].Tag);
				if (strTag == "Exist")
				{
					listViewDriverFiles.Items[i].Checked = false;
				}
				else
				{
					listViewDriverFiles.Items[i].Checked = bcheck;
				} 
			}
		}

		/// <summary>
		/// Vetoes any attempt to check an "Exist" row by rewriting NewValue before the change is
		/// applied; unchecking is still allowed.
		/// </summary>
		private void listViewDriverFiles_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			string strTag = Convert.ToString(listViewDriverFiles.Items[e.Index].Tag);
			if ((strTag == "Exist") && (e.NewValue==CheckState.Checked) )
			{
				e.NewValue = CheckState.Unchecked;
			}
		}

		private void bClose_Click(object sender, System.EventArgs e)
		{			
			this.Close();
		}

		/// <summary>
		/// Example: clicking column 1 twice sorts it ascending, then descending; clicking column 2
		/// next starts ascending again.
		/// </summary>
		private void listViewDriverFiles_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Sort by column - initial with ascending, switch direction if the same column selected

			if (e.Column != sortColumn) 
			{
				// Set the sort column to the new one
				sortColumn = e.Column;
				// Set the sort order to ascending by default
				listViewDriverFiles.Sorting = SortOrder.Ascending;
			}
			else 
			{
				// switch direction
				if (listViewDriverFiles.Sorting == SortOrder.Ascending)				
                    listViewDriverFiles.Sorting = SortOrder.Descending;				
                else					
                    listViewDriverFiles.Sorting = SortOrder.Ascending;
			}

			// Sort now
			listViewDriverFiles.Sort();
		
			// Set the ListViewItemSorter property to a new ListViewItemComparer 
			// object.
			listViewDriverFiles.ListViewItemSorter = new ListViewItemComparer(e.Column, listViewDriverFiles.Sorting);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListImportFileFromDiskDialog));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.listViewDriverFiles = new System.Windows.Forms.ListView();
			this.columnHeaderFileName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderModifiedDate = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderStatus = new System.Windows.Forms.ColumnHeader();
			this.panel1 = new System.Windows.Forms.Panel();
			this.lMsg = new System.Windows.Forms.Label();
			this.bClose = new System.Windows.Forms.Button();
			this.bImport = new System.Windows.Forms.Button();
			this.checkBoxSelectall = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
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
            this.columnHeaderFileName,
            this.columnHeaderSize,
            this.columnHeaderModifiedDate,
            this.columnHeaderStatus});
			this.listViewDriverFiles.Name = "listViewDriverFiles";
			this.listViewDriverFiles.UseCompatibleStateImageBehavior = false;
			this.listViewDriverFiles.View = System.Windows.Forms.View.Details;
			this.listViewDriverFiles.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDriverFiles_ItemCheck);
			this.listViewDriverFiles.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDriverFiles_ColumnClick);
			// 
			// columnHeaderFileName
			// 
			this.columnHeaderFileName.Name = "columnHeaderFileName";
			resources.ApplyResources(this.columnHeaderFileName, "columnHeaderFileName");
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
			// panel1
			// 
			this.panel1.Controls.Add(this.lMsg);
			this.panel1.Controls.Add(this.bClose);
			this.panel1.Controls.Add(this.bImport);
			this.panel1.Controls.Add(this.checkBoxSelectall);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// lMsg
			// 
			resources.ApplyResources(this.lMsg, "lMsg");
			this.lMsg.Name = "lMsg";
			// 
			// bClose
			// 
			resources.ApplyResources(this.bClose, "bClose");
			this.bClose.Name = "bClose";
			this.bClose.UseVisualStyleBackColor = true;
			this.bClose.Click += new System.EventHandler(this.bClose_Click);
			// 
			// bImport
			// 
			resources.ApplyResources(this.bImport, "bImport");
			this.bImport.Name = "bImport";
			this.bImport.UseVisualStyleBackColor = true;
			this.bImport.Click += new System.EventHandler(this.bImport_Click_1);
			// 
			// checkBoxSelectall
			// 
			resources.ApplyResources(this.checkBoxSelectall, "checkBoxSelectall");
			this.checkBoxSelectall.Name = "checkBoxSelectall";
			this.checkBoxSelectall.UseVisualStyleBackColor = true;
			this.checkBoxSelectall.CheckedChanged += new System.EventHandler(this.checkBoxSelectall_CheckedChanged);
			// 
			// ListImportFileFromDiskDialog
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ListImportFileFromDiskDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
