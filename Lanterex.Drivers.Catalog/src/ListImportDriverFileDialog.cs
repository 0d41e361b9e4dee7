using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Globalization;
using Lanterex.Communication;
using Lanterex.Communication.FileTransfer;
using Lanterex.Communication.FileTransfer.Controls;

namespace Lanterex.Drivers.Catalog
{
	public partial class ListImportDriverFileDialog : Form 
	{
		private DownloadSession downloadSession;
		private int _totalPercent;
		private TimeSpan _totalTransferTime;
		private TimeSpan _totalRemainingTime;

		/// <summary>
		/// Only the first device is ever used as the queue target.
		/// </summary>
		private LanterexDevice[]	lanterexDevice;
		private DeviceFileInfo[]    pkeFiles;
		private DeviceFileInfo[]    pkepFiles;
		private DeviceFileInfo[]    pknFiles;
		private DeviceFileInfo[]    pknpFiles;
		private DeviceFileInfo[]    eirFiles;
		int sortColumn = -1;

		private DataTable _deviceDataTable;

		#region  Initialize Dialog

		/// <summary>
		/// Shows the given driver files against the catalog list. All five file arrays and the XML
		/// document must be non-null.
		/// </summary>
		public ListImportDriverFileDialog(LanterexDevice[] eDevice, DeviceFileInfo[] pkefiles, DeviceFileInfo[] pkepfiles, DeviceFileInfo[] pknfiles, DeviceFileInfo[] pknpfiles, DeviceFileInfo[] eirfiles, XmlDocument xmlDocGC2LooseDriverList)
		{
			InitializeComponent();
			InitListViewDriverFile();
	
			this.lanterexDevice = eDevice;
			this.pkeFiles = pkefiles;
			this.pkepFiles = pkepfiles;
			this.pknFiles = pknfiles;
			this.pknpFiles = pknpfiles;
			this.eirFiles = eirfiles;

			bool nothingToDownload = true;

			downloadSession = new DownloadSession();
			// One slot per file across all five arrays. The loops share index i, so rows always
			// appear in the order pke, pkep, pkn, pknp, eir.
			ListViewItem[] listViewItemDriverFile = new ListViewItem[pkefiles.GetLength(0) + pkepfiles.GetLength(0) + pknfiles.GetLength(0) + pknpfiles.GetLength(0) + eirfiles.GetLength(0)];
			int i=0;
            for (i = 0; i < this.pkeFiles.GetLength(0); i++)
			{
				listViewItemDriverFile[i] = new ListViewItem(pkeFiles[i].Name);
				listViewItemDriverFile[i].SubItems.Add(pkeFiles[i].Length.ToString());
				listViewItemDriverFile[i].SubItems.Add(pkeFiles[i].LastModifiedTime.ToShortDateString() + " " + pkeFiles[i].LastModifiedTime.ToShortTimeString()); 
				string status = "Waiting...";
				listViewItemDriverFile[i].Checked = true;

				XmlNodeList driverNodeList = xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");

				// Every row gets a non-null Tag, because btBegin_Click calls Tag.ToString() on
				// each matched row.
				listViewItemDriverFile[i].Tag = "";
				foreach(XmlElement xmlDriverElement in driverNodeList)
				{	
					string attributeDriverFileName = xmlDriverElement.GetAttribute("nm");
					string attributeDriverFileTime = xmlDriverElement.GetAttribute("ts");
					string attributeDriverFileSize = xmlDriverElement.GetAttribute("sz");

					// A file counts as already in the catalog only if a drvr element has the same
					// name (case-insensitive) and a "sz" equal to the decimal length text, e.g.
					// "20480" for 20480 bytes.
					if (string.Compare(attributeDriverFileName, pkeFiles[i].Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (string.Compare(attributeDriverFileSize, pkeFiles[i].Length.ToString(), true, CultureInfo.InstalledUICulture) == 0)
						{
							status = "Already in Driver Catalog";
							// The "Exist" tag keeps the row unchecked. The ItemCheck handler,
							// select-all and btBegin_Click all test for this exact string.
							listViewItemDriverFile[i].Tag = "Exist";
							listViewItemDriverFile[i].Checked = false;

						}
											    
					}
				}

				if (listViewItemDriverFile[i].Checked) {nothingToDownload = false;}
				listViewItemDriverFile[i].SubItems.Add(status);
			}

			// i continues from the end of the previous loop and is advanced by hand, so this loop
			// fills the slots after the pke rows.
			for (int j = 0; j < this.pkepFiles.GetLength(0); j++)
			{
				listViewItemDriverFile[i] = new ListViewItem(pkepFiles[j].Name);
				listViewItemDriverFile[i].SubItems.Add(pkepFiles[j].Length.ToString());
				listViewItemDriverFile[i].SubItems.Add(pkepFiles[j].LastModifiedTime.ToShortDateString() + " " + pkepFiles[j].LastModifiedTime.ToShortTimeString()); ;
				string status = "Waiting...";
				listViewItemDriverFile[i].Checked = true;

				XmlNodeList driverNodeList = xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");

                listViewItemDriverFile[i].Tag = "";
				foreach(XmlElement xmlDriverElement in driverNodeList)
				{	
					string attributeDriverFileName = xmlDriverElement.GetAttribute("nm");
					string attributeDriverFileTime = xmlDriverElement.GetAttribute("ts");
					string attributeDriverFileSize = xmlDriverElement.GetAttribute("sz");

					if (string.Compare(attributeDriverFileName, pkepFiles[j].Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (string.Compare(attributeDriverFileSize, pkepFiles[j].Length.ToString(), true, CultureInfo.InstalledUICulture) == 0)
						{
							status = "Already in Driver Catalog";
							listViewItemDriverFile[i].Tag = "Exist";
							listViewItemDriverFile[i].Checked = false;
						}
											    
					}
				}
                if (listViewItemDriverFile[i].Checked) { nothingToDownload = false; }
				listViewItemDriverFile[i].SubItems.Add(status);
				i++;
			}

			for (int j = 0; j < this.pknFiles.GetLength(0); j++)
			{
				listViewItemDriverFile[i] = new ListViewItem(pknFiles[j].Name);
				listViewItemDriverFile[i].SubItems.Add(pknFiles[j].Length.ToString());
				listViewItemDriverFile[i].SubItems.Add(pknFiles[j].LastModifiedTime.ToShortDateString() + " " + pknFiles[j].LastModifiedTime.ToShortTimeString()); 
				string status = "Waiting...";
				listViewItemDriverFile[i].Checked = true;
				XmlNodeList driverNodeList = xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");
                listViewItemDriverFile[i].Tag = "";
				foreach(XmlElement xmlDriverElement in driverNodeList)
				{	
					string attributeDriverFileName = xmlDriverElement.GetAttribute("nm");
					string attributeDriverFileTime = xmlDriverElement.GetAttribute("ts");
					string attributeDriverFileSize = xmlDriverElement.GetAttribute("sz");

					if (string.Compare(attributeDriverFileName, pknFiles[j].Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (string.Compare(attributeDriverFileSize, pknFiles[j].Length.ToString(), true, CultureInfo.InstalledUICulture) == 0)
						{
							status = "Already in Driver Catalog";
							listViewItemDriverFile[i].Tag = "Exist";
							listViewItemDriverFile[i].Checked = false;
						}						    
					}
				}
                if (listViewItemDriverFile[i].Checked) { nothingToDownload = false; }
				listViewItemDriverFile[i].SubItems.Add(status);
				i++;
			}

			for (int j = 0; j < this.pknpFiles.GetLength(0); j++)
			{
				listViewItemDriverFile[i] = new ListViewItem(pknpFiles[j].Name);
				listViewItemDriverFile[i].SubItems.Add(pknpFiles[j].Length.ToString());
				listViewItemDriverFile[i].SubItems.Add(pknpFiles[j].LastModifiedTime.ToShortDateString() + " " + pknpFiles[j].LastModifiedTime.ToShortTimeString()); 
				string status = "Waiting...";
				listViewItemDriverFile[i].Checked = true;

				XmlNodeList driverNodeList = xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");

                listViewItemDriverFile[i].Tag = "";
				foreach(XmlElement xmlDriverElement in driverNodeList)
				{	
					string attributeDriverFileName = xmlDriverElement.GetAttribute("nm");
					string attributeDriverFileTime = xmlDriverElement.GetAttribute("ts");
					string attributeDriverFileSize = xmlDriverElement.GetAttribute("sz");

					if (string.Compare(attributeDriverFileName, pknpFiles[j].Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (string.Compare(attributeDriverFileSize, pknpFiles[j].Length.ToString(), true, CultureInfo.InstalledUICulture) == 0)
						{
							status = "Already in Driver Catalog";
							listViewItemDriverFile[i].Tag = "Exist";
							listViewItemDriverFile[i].Checked = false;
						}
											    
					}
				}
                if (listViewItemDriverFile[i].Checked) { nothingToDownload = false; }
				listViewItemDriverFile[i].SubItems.Add(status);
				i++;
			}

			for (int j = 0; j < this.eirFiles.GetLength(0); j++)
			{
				listViewItemDriverFile[i] = new ListViewItem(eirFiles[j].Name);
				listViewItemDriverFile[i].SubItems.Add(eirFiles[j].Length.ToString());
				listViewItemDriverFile[i].SubItems.Add(eirFiles[j].LastModifiedTime.ToShortDateString() + " " + eirFiles[j].LastModifiedTime.ToShortTimeString()); 
				string status = "Waiting...";
				listViewItemDriverFile[i].Checked = true;
				
				XmlNodeList driverNodeList = xmlDocGC2LooseDriverList.GetElementsByTagName("drvr");

                listViewItemDriverFile[i].Tag = "";
				foreach(XmlElement xmlDriverElement in driverNodeList)
				{	
					string attributeDriverFileName = xmlDriverElement.GetAttribute("nm");
					string attributeDriverFileTime = xmlDriverElement.GetAttribute("ts");
					string attributeDriverFileSize = xmlDriverElement.GetAttribute("sz");

					if (string.Compare(attributeDriverFileName, eirFiles[j].Name, true, CultureInfo.InvariantCulture) == 0)
					{
						if (string.Compare(attributeDriverFileSize, eirFiles[j].Length.ToString(), true, CultureInfo.InstalledUICulture) == 0)
						{
							status = "Already in Driver Catalog";
							listViewItemDriverFile[i].Tag = "Exist";
							listViewItemDriverFile[i].Checked = false;
						}
											    
					}
				}
                if (listViewItemDriverFile[i].Checked) { nothingToDownload = false; }
				listViewItemDriverFile[i].SubItems.Add(status);
				i++;
			}

			listViewDriverFiles.Items.AddRange(listViewItemDriverFile);

			// If every row is already in the catalog, Begin and select-all stay disabled.
			if (nothingToDownload)
			{
				this.btBegin.Enabled = false;
				this.checkBoxSelectall.Enabled = false;
			}
			else
			{
				this.btBegin.Enabled = true;
				this.checkBoxSelectall.Enabled = true;
			}

			downloadSession.DeviceTransferProgress += new DownloadSession.DeviceProgressEventTarget(downloadSession_DeviceTransferProgress);
			downloadSession.DeviceFileDownloadCompleted += new DownloadSession.DeviceFileDownloadCompletedEventTarget(downloadSession_DeviceFileDownloadCompleted);

			// The 0..100 range matches the percentage filter in UpdateMainProgressBar.
			totalProgressBar.Minimum = 0;
			totalProgressBar.Maximum = 100;
			totalProgressBar.Value = 0;
			downloadSession.DownloadTransferProgress += new DownloadSession.TransferProgressEventTarget(downloadSession_DownloadTransferProgress);
			downloadSession.DownloadCompleted += new DownloadSession.DownloadCompletedEventTarget(downloadSession_DownloadCompleted);
			btClose.Enabled = true;

		}

		private void downloadSession_DownloadCompleted(object sender, FailedDevice[] failedDevices)
		{
			MethodInvoker nullButtonControl = delegate
			{
				btViewLog.Enabled = true;
				btAbort.Enabled = false;
				btClose.Enabled = true;
			};

			// Completion may be raised on a worker thread. Afterwards the log can be viewed and
			// Abort is no longer offered.
			if (btViewLog.InvokeRequired)
			{
				this.Invoke(nullButtonControl);
			}
			else
			{
				btViewLog.Enabled = true;
				btAbort.Enabled = false;
				btClose.Enabled = true;
			}
		}
#endregion

		#region Download Event

		private void InitListViewDriverFile()
		{			
		}

		private void downloadSession_DownloadTransferProgress(object sender, TransferProgress transferProgress)
		{
			UpdateMainProgressBar(transferProgress);
		}

		private void UpdateMainProgressBar(TransferProgress progress)
		{
			try
			{
				// Values outside 0..100 keep the last good percent. ProgressBar.Value throws
				// outside Minimum..Maximum, set to 0..100 in the constructor.
				if (progress.PercentageCompleted >= 0 && progress.PercentageCompleted <= 100)
				{
					_totalPercent = progress.PercentageCompleted;
				}

				// The progress values are seconds. Only hours, minutes and seconds are shown, e.g.
				// 3725 gives "01:02:05". Whole days are not shown.
				System.TimeSpan totalTransferTime = new System.TimeSpan(0, 0, progress.TotalTransferTime);
				System.TimeSpan remainingTime = new System.TimeSpan(0, 0, progress.RemainingTime);
				System.TimeSpan elapsedTime = new System.TimeSpan(0, 0, progress.ElapsedTime);

				string timeRemain = String.Format("{0}:{1}:{2}",
							remainingTime.Hours.ToString().PadLeft(2, '0'),
							remainingTime.Minutes.ToString().PadLeft(2, '0'),
							remainingTime.Seconds.ToString().PadLeft(2, '0'));

				string timeElapsed = String.Format("{0}:{1}:{2}",
							elapsedTime.Hours.ToString().PadLeft(2, '0'),
							elapsedTime.Minutes.ToString().PadLeft(2, '0'),
							elapsedTime.Seconds.ToString().PadLeft(2, '0'));

				MethodInvoker updateTotalProgressBar = delegate
				{
					totalProgressBar.Value = _totalPercent;
					totalProgessGroupBox.Text = "Total Progress (" + _totalPercent.ToString() + "%)";
					this.remainingTimeDisplay.Text = timeRemain;
					this.elapsedTimeDisplay.Text = timeElapsed;

					double xferredSize = progress.TotalSizeTransferred;
					double totalSize = progress.TotalSizeToTransfer;
					xferredSize.ToString();
					totalSize.ToString();

					string statusBehavior = String.Empty;
					
					// Rates above 1024 bytes/sec show as whole KB using integer division, e.g.
					// 5000 gives 4 KB/sec.
					if (progress.TransferRate > 1024)
					{
						int kbTransferRate = progress.TransferRate / 1024;
						// At 100 percent the rate label is cleared.
						if (progress.PercentageCompleted < 100)
						{
							this.transferRateLabel.Text = String.Format("Transfer Rate: {0} KB/sec", kbTransferRate.ToString());
							
						}
						else
						{
							this.transferRateLabel.Text = String.Empty;							
						}
					}
					else
					{
						if (progress.PercentageCompleted < 100)
						{
							this.transferRateLabel.Text = String.Format("Transfer Rate: {0} Bytes/sec", progress.TransferRate.ToString());
							if (!this.btAbort.Enabled) { this.btAbort.Enabled = true; }
							if (this.btClose.Enabled) { this.btClose.Enabled = false; }
						}
						else
						{
							this.transferRateLabel.Text = String.Empty;
							if (this.btAbort.Enabled) { this.btAbort.Enabled = false; }
							if (!this.btClose.Enabled) { this.btClose.Enabled = true; }
						}
					}
					statusBehaviorLabel.Text = statusBehavior;
				};
				
				// Progress events may arrive on a worker thread, so UI updates are marshalled with
				// Invoke. The direct path updates only the bar, times and rate.
				if (totalProgressBar.InvokeRequired)
				{
					this.Invoke(updateTotalProgressBar);
				}
				else
				{
					totalProgressBar.Value = _totalPercent;
					this.remainingTimeDisplay.Text = timeRemain;
					this.elapsedTimeDisplay.Text = timeElapsed;

					if (progress.TransferRate > 1024)
					{
						int kbTransferRate = progress.TransferRate / 1024;
						this.transferRateLabel.Text = String.Format("(Transfer Rate: {0} KB/sec)", kbTransferRate.ToString());
					}
					else
					{
						this.transferRateLabel.Text = String.Format("(Transfer Rate: {0} Bytes/sec)", progress.TransferRate.ToString());
					}
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		private void downloadSession_DeviceFileDownloadCompleted(object sender, LanterexDevice device, TransferItem transferItem)
		{
			UpdateListViewDriverFileItem(transferItem);
		}

		private void UpdateListViewDriverFileItem(TransferItem transferItem)
		{
			MethodInvoker setListViewStatus = delegate
			{
				try
				{
					// FindDriverFileItem returns the row with the given name. SubItems[3] is
					// the status column. Tagging the row "Exist" makes a
					// later Begin skip it.
					FindDriverFileItem(transferItem.File.SourceFileName).SubItems[3].Text = "Completed";	
					FindDriverFileItem(transferItem.File.SourceFileName).Tag = "Exist";
					
				}
				catch (Exception err)
				{
					throw err;
				}

			};

			// The status is updated only when the event arrives off the UI thread.
			if (listViewDriverFiles.InvokeRequired)
			{
				this.Invoke(setListViewStatus);
			}
		}

		private void downloadSession_DeviceTransferProgress(object sender, DeviceProgress deviceProgress)
		{			
			MethodInvoker setCurrentStatus = delegate
			{
				string fileName = deviceProgress.CurrentFileName;
				try
				{
					// Strip the directory so the name matches the row text, e.g. "C:\in\a.drv"
					// gives "a.drv". With no backslash, LastIndexOf returns -1, so nothing is
					// removed. A missing row throws here and is ignored.
					fileName = fileName.Remove(0, fileName.LastIndexOf('\\') + 1);					
					FindDriverFileItem(fileName).SubItems[3].Text = "Downloading...";
				}
				catch (Exception)
				{	
				}

			};

			if (listViewDriverFiles.InvokeRequired)
			{
				this.Invoke(setCurrentStatus);
			}
		}

		private void bCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region Import
		private void btBegin_Click(object sender, EventArgs e)
		{
            try
            {
                // Empty the queue first so a second Begin does not queue files twice. Failures are
                // ignored.
                downloadSession.ClearQueue();
            }
            catch (Exception)
            {
                
            }
            string driverPath = Utility.GetDriverInstallationFolderPath();
			
			bool exportAny = false;

			for (int i=0; i<this.pkeFiles.GetLength(0);i++)
			{
				ListViewItem check = FindDriverFileItem(pkeFiles[i].Name);
				// Only rows that are checked and not tagged "Exist" are queued. check is null when
				// no row has the file name.
				if (check != null && check.Checked && check.Tag.ToString() != "Exist")
				{
					if (!exportAny) {exportAny = true;}
					LanterexFile driverFile = new LanterexFile(pkeFiles[i].FullName, driverPath);
					// Every file goes to the first device with the installation folder as target,
					// so the device array must not be empty.
					downloadSession.QueueFile(lanterexDevice[0], driverFile);
				}	
			}

			for (int i=0; i<this.pkepFiles.GetLength(0);i++)
			{
				ListViewItem check = listViewDriverFiles.FindItemWithText(pkepFiles[i].Name);
				if (check != null && check.Checked && check.Tag.ToString() != "Exist")
				{
					if (!exportAny) {exportAny = true;}
					LanterexFile driverFile = new LanterexFile(pkepFiles[i].FullName, driverPath);
					downloadSession.QueueFile(lanterexDevice[0], driverFile);					
				}	
			}

			for (int i=0; i<this.pknFiles.GetLength(0);i++)
			{
				ListViewItem check = FindDriverFileItem(pknFiles[i].Name);

				if (check != null && check.Checked && check.Tag.ToString() != "Exist")
				{
					if (!exportAny) {exportAny = true;}
					LanterexFile driverFile = new LanterexFile(pknFiles[i].FullName, driverPath);
					downloadSession.QueueFile(lanterexDevice[0], driverFile);					
				}
			}

			for (int i=0; i<this.pknpFiles.GetLength(0);i++)
			{
				ListViewItem check = listViewDriverFiles.FindItemWithText(pknpFiles[i].Name);
				if (check != null && check.Checked && check.Tag.ToString() != "Exist")
				{
					if (!exportAny) {exportAny = true;}
					LanterexFile driverFile = new LanterexFile(pknpFiles[i].FullName, driverPath);
					downloadSession.QueueFile(lanterexDevice[0], driverFile);					
				}	
			}

			for (int i=0; i<this.eirFiles.GetLength(0);i++)
			{
				ListViewItem check = listViewDriverFiles.FindItemWithText(eirFiles[i].Name);
				if (check != null && check.Checked && check.Tag.ToString() != "Exist")
				{
					if (!exportAny) {exportAny = true;}
					LanterexFile driverFile = new LanterexFile(eirFiles[i].FullName, driverPath);
					downloadSession.QueueFile(lanterexDevice[0], driverFile);
				
				}	
			}

			// The transfer starts only if at least one file was queued. Abort is enabled and Close
			// disabled before it runs.
			if (exportAny)	// Even one file is checked for exporting
			{
				MethodInvoker passiveButtonControl = delegate
				{
					btViewLog.Enabled = false;
					btAbort.Enabled = true;
					btClose.Enabled = false;
				};

				if (btViewLog.InvokeRequired)
				{
					this.Invoke(passiveButtonControl);
				}
				else
				{
					btViewLog.Enabled = false;
					btAbort.Enabled = true;
					btClose.Enabled = false;
				}

				downloadSession.DownloadAsync();
			}
		}

		private ListViewItem FindDriverFileItem(string name)
		{
			foreach (ListViewItem item in listViewDriverFiles.Items)
			{
				if (string.Compare(item.Text, name, true, CultureInfo.InvariantCulture) == 0)
				{
					return item;
				}
			}
			return null;
		}

		private void checkBoxSelectall_CheckedChanged(object sender, EventArgs e)
		{
			CheckListViewItem(checkBoxSelectall.Checked);
		}

		private void CheckListViewItem(bool bcheck)
		{
			for (int i=0; i< listViewDriverFiles.Items.Count; i++)
			{
				 string driverExist = Convert.ToString( listViewDriverFiles.Items[i].Tag); 
                 
                  // Rows already in the catalog stay unchecked whatever select-all says.
                  if (driverExist == "Exist")
                  {
                      listViewDriverFiles.Items[i].Checked = false;
                  }
                  else
                      listViewDriverFiles.Items[i].Checked = bcheck;
			}
		}

		private void btAbort_Click(object sender, EventArgs e)
		{
			Abort();
		}

		private void Abort()
		{
			// AbortAsync only requests the stop. The buttons are switched at once, without waiting
			// for the session to finish.
			if (downloadSession != null)
			{
				downloadSession.AbortAsync();
			}			

			MethodInvoker setCurrentStatus = delegate
			{
				btAbort.Enabled = false;
				btViewLog.Enabled = true;
			};

			if (btAbort.InvokeRequired)
			{
				btAbort.Invoke(setCurrentStatus);
			}
			else
			{
				btAbort.Enabled = false;
				btViewLog.Enabled = true;
			}
		}

		#endregion

		private void btViewLog_Click(object sender, EventArgs e)
		{
			TransferLogViewDialog rtlog = null;

			// The log dialog gets the same session, so it shows the transfers run from this
			// dialog.
			if (downloadSession != null)
			{
				rtlog = new TransferLogViewDialog(downloadSession);
				rtlog.ShowDialog();
			}
		}

        private void listViewDriverFiles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Vetoes any attempt to check a row tagged "Exist", whether from a click or from code.
            if (listViewDriverFiles.Items[e.Index].Tag != null && listViewDriverFiles.Items[e.Index].Tag.ToString() == "Exist" && e.NewValue == CheckState.Checked)
            {
                e.NewValue = CheckState.Unchecked;
            }
            
        }

		private void btClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        private void listViewDriverFiles_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (e.Column != sortColumn)
            {
                // Set the sort column to the new column.
                sortColumn = e.Column;
                // Set the sort order to ascending by default.
                listViewDriverFiles.Sorting = SortOrder.Ascending;
            }
            else
            {
                // Determine what the last sort order was and change it.
                if (listViewDriverFiles.Sorting == SortOrder.Ascending)
                    listViewDriverFiles.Sorting = SortOrder.Descending;
                else
                    listViewDriverFiles.Sorting = SortOrder.Ascending;
            }

            // Call the sort method to manually sort.
            listViewDriverFiles.Sort();
            // Set the ListViewItemSorter property to a new ListViewItemComparer
            // object.
            this.listViewDriverFiles.ListViewItemSorter = new ListViewItemComparer(e.Column,
                                                              listViewDriverFiles.Sorting);
        }

	}
}
