/*
 * Three asynchronous read callbacks finish loading a driver file held in a DriverReadState, parse
 * it and register it in the catalog: one for .pkn/.pknp packages, one for .eir files loaded from
 * the search directory, and one for .pku packages. A file that fails to open, lacks a required
 * resource or fails to parse is passed to AddBadDriver. A good one is added to its type's driver
 * list and name map, merged into its manufacturer and device type lists, and recorded through
 * AddDriverElementToLooseDriverListXMLFile, all while holding listSerialDriverLock. Each
 * non-throwing path then decrements the shared numberOfDriversLeft under totalLeftMutex. Whenever
 * the count is zero there, the callback pulses waitObject and saves xmlDocLooseDriverList to the
 * search directory under a named mutex. If driversWereAdded is set, it also rebuilds the model
 * catalog and raises a REFRESH notification.
 */
using System;
using System.Collections.Generic;
using Lanterex.Drivers.Catalog.Data_Objects;
using Lanterex.IO.Compression.Package;
using System.Xml;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using System.Xml.XPath;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Lanterex.Drivers.Catalog
{
	/// <summary>
	/// Driver Catalog Class
	/// </summary>
	public partial class DriverCatalog
	{
		#region ---------- Methods ----------

		#region AddEthernetDriverToStore
		/// <summary>
		/// Ends the asynchronous read, then unpacks the package held in state.mFileBytes: the XML
		/// descriptor and the .sc resource are required, the PDF is optional. readTrue tracks
		/// whether the package opened and checkTrue whether the required resources were extracted;
		/// either failing records the file as bad. Files with any other extension skip the
		/// unpacking and only take part in the countdown.
		/// </summary>
		private void AddEthernetDriverToStore(IAsyncResult asyncResult) {

			DriverReadState state = (DriverReadState)asyncResult.AsyncState;
			// The byte count returned by EndRead is not used, so state.mFileBytes is taken as
			// already filled.
			state.mStream.EndRead(asyncResult);
			bool readTrue = true;
			bool checkTrue = true;

			LzssDriverPackage ldp = new LzssDriverPackage();

			MemoryStream loadedDriverStream = null;

			string fileName = state.mFilename;
			string fullFileName = state.mStream.Name;

			// Both checks are needed because ".pknp" does not end in ".pkn"; case is ignored, so
			// "Drv.PKN" matches too.
			bool usePkn_Pknp_PackageFormat = fileName.EndsWith(".pkn", StringComparison.InvariantCultureIgnoreCase);
			bool usePkn_Pknp_PackageFormatPlus = fileName.EndsWith(".pknp", StringComparison.InvariantCultureIgnoreCase);

			if (usePkn_Pknp_PackageFormat || usePkn_Pknp_PackageFormatPlus) {
				try {
					// Load the driver resource data (*.PKN/*.PKNP file)
					loadedDriverStream = new MemoryStream(state.mFileBytes);
					ldp.Open(loadedDriverStream);
				}
				catch (Exception ex) {
					// readTrue false skips all unpacking below and goes straight to the shared
					// countdown at ethernetCountdown.
					readTrue = false;
					this.dataTracerForm.ShowTraceData(" " + ex.Message, "AddEthernetDriverToStore", LogLevel.Error);
					Debug.WriteLine(ex.Message + "AddEthernetDriverToStore");

					// The bad-driver record holds the lowercased name, the local-directory
					// location, and the size and timestamp taken from the read state.
					Drvr tempbaddriver = new Drvr();
					tempbaddriver.nm = fileName.ToLower();
					tempbaddriver.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
					tempbaddriver.sz = state.mSize;
					tempbaddriver.ts = state.TimeStamp;
					AddBadDriver(tempbaddriver);
				}
			}

			if (readTrue) {
				if (usePkn_Pknp_PackageFormat || usePkn_Pknp_PackageFormatPlus) {
					// Try to get the XML resource from the *.PKN/*.PKNP file.
					// But a PKN file is really an LZSS file and driver XML file does not end in .XML.  We need to change the file extension.
					string pknFilename = state.mFilename;
					// The name ends in ".pkn" or ".pknp", so a '.' always exists and index is
					// never -1; it is the first dot, so "Acme.v2.pkn" gives resource names
					// "Acme.xml", "Acme.sc" and "Acme.pdf".
					int index = pknFilename.IndexOf('.');
					// Try to explicitly extract each resource: 1) extract XML, 2) extract SC, 3) extract PDF.
					bool mHasPDF = false;
					string xmlname = pknFilename.Substring(0, index) + ".xml";
					string symname = pknFilename.Substring(0, index) + ".sc";
					string pdfname = fileName.Substring(0, index) + ".pdf";

					byte[] driverResource = null;
					byte[] secrResource = null;
					byte[] pdfResource = null;
					// All three extractions share one try, so an exception from any of them,
					// including the optional PDF, marks the whole file bad.
					try {
						driverResource = ldp.ArchiveFiles.Extract(xmlname);
						secrResource = ldp.ArchiveFiles.Extract(symname);
						pdfResource = ldp.ArchiveFiles.Extract(pdfname);
						if (pdfResource != null) {
							mHasPDF = true;
						}
					}
					catch (Exception ex) {
						checkTrue = false;
						ldp.Close();
						Drvr tempbaddriver2 = new Drvr();
						tempbaddriver2.nm = fileName.ToLower();
						tempbaddriver2.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
						tempbaddriver2.sz = state.mSize;
						tempbaddriver2.ts = state.TimeStamp;
						AddBadDriver(tempbaddriver2);
						this.dataTracerForm.ShowTraceData(" " + ex.Message, "AddDriverToStore", LogLevel.Error);
						Debug.WriteLine(ex.Message + "AddEthernetDriverToStore");
					}
					// A null XML or .sc resource is treated as a failed read even when no
					// exception was thrown.
					if (driverResource == null || secrResource == null) {
						checkTrue = false;
						ldp.Close();
						Drvr tempbaddriver2 = new Drvr();
						tempbaddriver2.nm = fileName.ToLower();
						tempbaddriver2.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
						tempbaddriver2.sz = state.mSize;
						tempbaddriver2.ts = state.TimeStamp;
						AddBadDriver(tempbaddriver2);
					}
					// The source stream and byte buffer are released on both outcomes, before the
					// descriptor is parsed.
					state.mStream.Close();
					state.mFileBytes = null;
					state.mStream = null;

					loadedDriverStream = null;

					// When checkTrue is false, control goes to the else branch below, which does
					// its own countdown and returns.
					if (checkTrue) {  //Read XML successfully.
						ldp.Close();
						MemoryStream stream = new MemoryStream(driverResource);
						FileInfo fileInfo = new FileInfo(fullFileName);

						if (usePkn_Pknp_PackageFormat || usePkn_Pknp_PackageFormatPlus) {
							EthernetDriverDescriptor eIDInfo = new EthernetDriverDescriptor();
							try {
								// A descriptor that fails to load is recorded as bad, and the goto
								// skips registration and lands on the shared countdown.
								eIDInfo.Load(stream);
							}
							catch (Exception) {
								Drvr tempbaddriver2 = new Drvr();
								tempbaddriver2.nm = fileName.ToLower();
								tempbaddriver2.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
								tempbaddriver2.sz = state.mSize;
								tempbaddriver2.ts = state.TimeStamp;
								AddBadDriver(tempbaddriver2);
								goto ethernetCountdown;
							}

							// The .sc resource is kept in the driver as a string, while the PDF,
							// if any, is handed over as a stream.
							string security = Utility.ConvertByteArrayToString(secrResource);

							// Free the XML resource
							stream = null;
							driverResource = null;

							// stream is reused: from here it holds either a stream over the PDF
							// bytes or null, and that value goes to the EthernetDriver constructor
							// as its help data.
							if (pdfResource != null) {  //Check if driver has help file data.
								stream = new MemoryStream(pdfResource);
								mHasPDF = true;
							}

							//get driver's file time and store it along with the driver.
							long unixTime = -1;
							// The file's last write time, converted by
							// Utility.ConvertDateTimeToCTime, is stored in the driver, the loose
							// driver list and the file info map.
							unixTime = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);

							bReadEthernetXMLFile = false;

							// Passes the file name, the descriptor's version and status, the PDF
							// flag and stream, the security string, the CTime value and the file
							// length.
							var tmpDriver = new EthernetDriver(driverTypes.DRIVERTYPE_ETHERNET, fileName, eIDInfo.DriverVersion, (int)DriverSource.DRIVERSOURCE_INTERRA, (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
							                                   eIDInfo.DriverStatus, mHasPDF, "", eIDInfo, security, stream, unixTime, fileInfo.Length);

							bool lockTaken = false;

							try {
								// Every update from here to the finally is made while holding
								// listSerialDriverLock; lockTaken lets the finally release it only
								// if it was acquired.
								Monitor.Enter(listSerialDriverLock, ref lockTaken);

								//save file name and its last write time and file size in XML doc.
								AddDriverElementToLooseDriverListXMLFile(fileName, unixTime.ToString(), fileInfo.Length.ToString());

								// Contains returns an index that is negative when absent, so a
								// driver it already finds is not added again and no trace is
								// written for it.
								if (listEthernetDriver.Contains(tmpDriver) < 0) {
									listEthernetDriver.Add(tmpDriver);
									string driverModels = "";

									foreach (Model model in tmpDriver.DriverDescriptor.Models) {

										driverModels += model.ModelName + ", ";

									}

									if (driverModels.Length == 0) {

										this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + tmpDriver.DriverFileName + " Number of Models: 0", "AddDriverToStore",
										                                  LogLevel.Debug);

									}
									else {

										// Model names are joined with ", ", so the trailing
										// separator is cut: models "A" and "B" give "A, B, " and
										// then "A, B".
										driverModels = driverModels.Remove(driverModels.Length - 2);

										this.dataTracerForm.ShowTraceData(" Add Ethernet Driver: " + tmpDriver.DriverFileName + " Driver Models: " + driverModels, "AddDriverToStore",
										                                  LogLevel.Debug);

									}

								}

								EthernetDriver checkDriver = tmpDriver;

								// TryGetValue overwrites checkDriver with the stored entry, and
								// that entry's lowercased name is removed before Add, so the map
								// ends up holding this new tmpDriver even when the list above
								// skipped it as a duplicate.
								if (this.mDrivernameToEthernetDriverMap.TryGetValue(checkDriver.DriverFileName.ToLower(), out checkDriver)) {
									this.mDrivernameToEthernetDriverMap.Remove(checkDriver.DriverFileName.ToLower());
								}
								this.mDrivernameToEthernetDriverMap.Add(tmpDriver.DriverFileName.ToLower(), tmpDriver);

								try {
									// Each model links its manufacturer and device type both ways.
									// An existing manufacturer, found by ID through FindItemIndex,
									// gains the device type ID, or a new one is created with it;
									// likewise, the device type gains the manufacturer ID. For
									// example, a model with device type 0 from manufacturer 7 adds
									// DEVICETYPE_OTHER to manufacturer 7 and adds 7 to the OTHER
									// device type.
									foreach (EthernetModel em in eIDInfo.Models) {
										Manufacturer manufacturer = new Manufacturer();
										DeviceType dt = new DeviceType();

										int dtID = em.DeviceTypeId;
										if (dtID <= 0)
											dtID = DEVICETYPE_OTHER; // use DEVICETYPE_OTHER as Other type

										string dtName = em.DeviceTypeName;
										int mfrID = em.ManufacturerId;
										string mfrName = em.ManufacturerName;

										int itemIndex = FindItemIndex(listEthernetManufacturer, mfrID);

										if (itemIndex >= 0) {
											listEthernetManufacturer[itemIndex].AddDevicetypeID(dtID);
										}
										else {
											manufacturer.ManufacturerID = mfrID;
											manufacturer.ManufacturerName = mfrName;
											manufacturer.AddDevicetypeID(dtID);
											listEthernetManufacturer.Add(manufacturer);
										}

										itemIndex = FindItemIndex(listEthernetDeviceType, dtID);

										if (itemIndex >= 0) {
											listEthernetDeviceType[itemIndex].AddManufacturerID(mfrID);
										}
										else {
											dt.DeviceTypeID = dtID;
											dt.DeviceTypeName = dtName;
											dt.AddManufacturerID(mfrID);
											listEthernetDeviceType.Add(dt);
										}
									}
								}
								catch (Exception ex) {
									// A failure during the merge is only logged; the driver stays
									// registered in the list and the map.
									this.dataTracerForm.ShowTraceData(ex.Message, "AddEthernetDriverToStore", LogLevel.Error);
									Debug.WriteLine(ex.Message, "AddEthernetDriverToStore");
								}

								DriverFileInfo mDriverFileInfo = null;
								DriverFileInfo bDriverFileInfo = new DriverFileInfo();
								bDriverFileInfo.ModelName = fileInfo.Name;
								bDriverFileInfo.TimeStamp = unixTime;
								bDriverFileInfo.ModelID = -1;
								bDriverFileInfo.FileSize = fileInfo.Length;
								// The file info entry is keyed by the bare file name and added
								// only once, so an existing entry under that name is left in
								// place.
								if (!mDriverFileInfoMap.TryGetValue(fileInfo.Name, out mDriverFileInfo)) {
									mDriverFileInfoMap.Add(fileInfo.Name, bDriverFileInfo);
								}
							}
							finally {
								if (lockTaken) {
									Monitor.Exit(listSerialDriverLock);
								}
							}

						}
					}
					else {
						// This is the failure countdown. It is the same as the shared one at the
						// end but only clears bDriverCatalogBusy and never sets it.
						lock (totalLeftMutex) { //Read driver XML file failed. We need to remove the file from the total driver number we are expecting.
							// The count only drops while positive, so it never goes below zero; if
							// it was already zero, the save-and-refresh block below still runs.
							if (numberOfDriversLeft > 0) {
								numberOfDriversLeft--;
								Debug.WriteLine("Minus numberOfDriversLeft AddEthernetDriverToStore: " + numberOfDriversLeft.ToString());
							}

							if (numberOfDriversLeft == 0) {
								lock (waitObject) {
									// Pulse wakes one thread waiting on waitObject; waitObject is
									// taken while totalLeftMutex is already held.
									Monitor.Pulse(waitObject);
								}
								//save driver information to Xml file
								string sFile = this.mSearchDirectory + "\\" + this.loosedriverlist;
								Mutex mutex = null;

								bool hasHandle = false;

								try {
									// A named mutex can be shared across processes, so an existing
									// one is opened first, and a new, unowned one is created only
									// when none exists yet.
									mutex = Mutex.OpenExisting(this.loosedriverlist);
								}
								catch (System.Threading.WaitHandleCannotBeOpenedException) {
									mutex = new Mutex(false, this.loosedriverlist);
								}

								// hasHandle records whether the wait gained ownership;
								// ReleaseMutex is called only when it did, since releasing an
								// unowned mutex throws.
								hasHandle = Utility.WaitForMutex(mutex);

								try {
									// The save runs whether or not the mutex was obtained, and the
									// mutex is released on both the success and the failure path.
									this.xmlDocLooseDriverList.Save(sFile);
									if (hasHandle) {
										mutex.ReleaseMutex();
									}
								}
								catch (Exception ex) {
									this.dataTracerForm.ShowTraceData(" " + ex.Message, "AddEtherenetDriverToStore", LogLevel.Error);
									if (hasHandle) {
										mutex.ReleaseMutex();
									}
								}


								// BuildModelCatalog and OnNotified run while totalLeftMutex is
								// still held; driversWereAdded is reset, so a later batch
								// refreshes only if drivers are added again.
								bDriverCatalogBusy = false;
								if (driversWereAdded) {
									this.BuildModelCatalog();
									this.driversWereAdded = false;
									StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
									this.OnNotified(se);
								}
							}

						}
						// Returning here keeps this failed file from also passing through
						// ethernetCountdown, which would decrement the count a second time.
						return;

					}
				}
			}

			// This label is reached by fall-through after success, after a package that failed to
			// open, and for other extensions; it is also reached by goto after a descriptor parse
			// failure. bDriverCatalogBusy is set while files remain. For example, with
			// numberOfDriversLeft at 3, the third callback to finish sees 0 and saves the loose
			// driver list.
			ethernetCountdown:
			lock (totalLeftMutex) {
				if (numberOfDriversLeft > 0) {
					numberOfDriversLeft--;
					bDriverCatalogBusy = true;
					Debug.WriteLine("- Minus numberOfDriversLeft AddEthernetDriverToStore: " + numberOfDriversLeft.ToString());
				}

				if (numberOfDriversLeft == 0) {
					lock (waitObject) {
						Monitor.Pulse(waitObject);
					}
					//save driver information to Xml file
					string sFile = this.mSearchDirectory + "\\" + this.loosedriverlist;
					Mutex mutex = null;

					bool hasHandle = false;

					try {
						mutex = Mutex.OpenExisting(this.loosedriverlist);
					}
					catch (System.Threading.WaitHandleCannotBeOpenedException) {
						mutex = new Mutex(false, this.loosedriverlist);
					}

					hasHandle = Utility.WaitForMutex(mutex);

					// Here a failed save is swallowed without logging; only the mutex is released.
					try {
						this.xmlDocLooseDriverList.Save(sFile);
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}
					catch {
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}

					bDriverCatalogBusy = false;
					if (driversWereAdded) {
						this.BuildModelCatalog();
						this.driversWereAdded = false;
						StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
						this.OnNotified(se);
					}
				}
			}
		}

		#endregion

		#region AddEIRDriverToStore
		/// <summary>
		/// Unlike the package callbacks, this one discards the buffered bytes and loads the driver
		/// again from its path in mSearchDirectory. Its model must get a non-negative ID from
		/// GetValidModelId; otherwise the file is recorded as bad and counted off inline. A valid
		/// driver gets the IR type, the local location and a resolved manufacturer ID before it is
		/// registered.
		/// </summary>
		private void AddEIRDriverToStore(IAsyncResult asyncResult) {

			DriverReadState state = (DriverReadState)asyncResult.AsyncState;
			state.mStream.EndRead(asyncResult);

			LzssDriverPackage ldp = new LzssDriverPackage();

			string fileName = state.mFilename;

			bool isIrDriverFile = fileName.EndsWith(".eir", StringComparison.InvariantCultureIgnoreCase);

			if (isIrDriverFile) {

				// The stream and buffer are released first because IRDriver.Load reads the file by
				// path, not from state.mFileBytes.
				state.mStream.Close();
				state.mFileBytes = null;
				state.mStream = null;

				IRDriver tempir = new IRDriver();
				string curFile = mSearchDirectory + "\\" + fileName;
				//Load ir driver
				try {
					// A load exception is only logged; execution continues with whatever tempir
					// holds, and the model ID check below decides whether the file is rejected.
					tempir.Load(curFile);
				}
				catch {
					Debug.WriteLine("File: " + curFile + " is corrupted file.");
					this.dataTracerForm.ShowTraceData("File: " + curFile + " is corrupted file.", "AddEIRDriverToStore", LogLevel.Error);
				}

				tempir.DriverFileName = fileName;
				tempir.IrModel.DriverFileName = fileName;

				// GetValidModelId receives the manufacturer and model names and -1; a negative
				// result marks the file as corrupted.
				tempir.IrModel.ModelId = GetValidModelId(tempir.IrModel.ManufacturerName, tempir.IrModel.ModelName, -1);

				if (tempir.IrModel.ModelId < 0) {

					this.dataTracerForm.ShowTraceData(curFile + " is corrupted.", "AddEIRDriverToStore", LogLevel.Error);

					Drvr tempbaddriver = new Drvr();

					// The bad-driver record takes its size and timestamp from the file on disk,
					// rather than from the read state as the package callbacks do.
					var tempfileInfo = new FileInfo(curFile);

					tempbaddriver.nm = fileName.ToLower();
					tempbaddriver.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
					tempbaddriver.sz = tempfileInfo.Length;
					tempbaddriver.ts = Utility.ConvertDateTimeToCTime(tempfileInfo.LastWriteTime);

					AddBadDriver(tempbaddriver);
					bool lockTaken = false;

					try {
						// This inline countdown is followed by a return, so the file is not
						// counted twice; unlike the shared countdown, it neither sets nor clears
						// bDriverCatalogBusy.
						Monitor.Enter(totalLeftMutex, ref lockTaken);

						if (numberOfDriversLeft > 0) {
							numberOfDriversLeft--;
							Debug.WriteLine("- Minus numberOfDriversLeft AddEIRDriverToStore: " + numberOfDriversLeft.ToString() + " File: " +fileName);
						}

						if (numberOfDriversLeft == 0) {
							lock (waitObject) {
								Monitor.Pulse(waitObject);
							}
							//save driver information to Xml file
							string sFile = this.mSearchDirectory + "\\" + this.loosedriverlist;
							Mutex mutex = null;

							bool hasHandle = false;

							try {
								mutex = Mutex.OpenExisting(this.loosedriverlist);
							}
							catch (System.Threading.WaitHandleCannotBeOpenedException) {
								mutex = new Mutex(false, this.loosedriverlist);
							}

							hasHandle = Utility.WaitForMutex(mutex);

							try {
								this.xmlDocLooseDriverList.Save(sFile);
								if (hasHandle) {
									mutex.ReleaseMutex();
								}
							}
							catch (Exception ex) {
								this.dataTracerForm.ShowTraceData(" " + ex.Message, "AddDriverToStore", LogLevel.Error);
								if (hasHandle) {
									mutex.ReleaseMutex();
								}
							}
							if (driversWereAdded) {
								this.BuildModelCatalog();
								this.driversWereAdded = false;
								StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
								this.OnNotified(se);
							}
						}
					}
					finally {
						if(lockTaken){
							Monitor.Exit(totalLeftMutex);
						}
					}
					return;
				}

				tempir.DriverType = driverTypes.DRIVERTYPE_IR;
				tempir.DriverLocation = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
				bReadIrXMLFile = false;
				string CurrentIrModelMfrName = tempir.IrModel.ManufacturerName;
				// Check ManufacturerID
				int tmpMfrID = LookManufacturerID(CurrentIrModelMfrName);
				tmpMfrID = GetValidManufacturerId(CurrentIrModelMfrName, tmpMfrID);
				tempir.IrModel.ManufacturerId = tmpMfrID;

				bool lockTaken2 = false;

				try {
					Monitor.Enter(listSerialDriverLock, ref lockTaken2);
				
					// Driver catalog should not contain any duplicate driver entries.
					// If a driver has the same name as an existing driver in the catalog, then it will not be added.

					if (listIRDriver.Contains(tempir) < 0) {

						listIRDriver.Add(tempir);
						string driverModels = "";
						// An IR driver has a single model, so the trace shows one name, or "Number
						// of Models: 0" when that name is empty.
						driverModels += tempir.IrModel.ModelName;
						if (driverModels.Length == 0) {
							this.dataTracerForm.ShowTraceData(" Add IR Driver: " + tempir.DriverFileName + " Number of Models: 0", "AddDriverToStore",
							                                  LogLevel.Debug);
						}
						else {
							this.dataTracerForm.ShowTraceData(" Add IR Driver: " + tempir.DriverFileName + " Driver Models: " + driverModels, "AddDriverToStore",
							                                  LogLevel.Debug);
						}
					}

					IRDriver checkDriver = tempir;

					// Same replace-then-add as the other maps: the lowercased file name ends up
					// mapped to this tempir.
					if (this.mDrivernameToIrDriverMap.TryGetValue(checkDriver.DriverFileName.ToLower(), out checkDriver)) {
						this.mDrivernameToIrDriverMap.Remove(checkDriver.DriverFileName.ToLower());
					}
					this.mDrivernameToIrDriverMap.Add(tempir.DriverFileName.ToLower(), tempir);

					Manufacturer manufacturer = new Manufacturer();
					DeviceType dt = new DeviceType();

					// Only one model is merged; a device type ID of zero or less becomes
					// DEVICETYPE_OTHER.
					int dtID = tempir.IrModel.DeviceTypeId;
					if (dtID <= 0)
						dtID = DEVICETYPE_OTHER; // use DEVICETYPE_OTHER as Other type

					string tmpFileName = tempir.DriverFileName;
					long tmpModifyDateTime = tempir.DateTimeModified;
					long tmpFileSize = tempir.FileSize;
					// The loose driver list entry uses the driver's own DateTimeModified and
					// FileSize, not a FileInfo read here as in the package callbacks.
					AddDriverElementToLooseDriverListXMLFile(tmpFileName, tmpModifyDateTime.ToString(), tmpFileSize.ToString());

					string dtName = tempir.IrModel.DeviceTypeName;
					int mfrID = tempir.IrModel.ManufacturerId;
					string mfrName = tempir.IrModel.ManufacturerName;

					// add manufacturer into manufacturer type list

					int itemIndex = FindItemIndex(listIRManufacturer, mfrID);

					// Manufacturer and device type are cross-linked in the same way as in the
					// package callbacks, with a new entry created only when FindItemIndex returns
					// a negative index.
					if (itemIndex >= 0) {
						listIRManufacturer[itemIndex].AddDevicetypeID(dtID);
					}
					else {
						manufacturer.ManufacturerID = mfrID;
						manufacturer.ManufacturerName = mfrName;
						manufacturer.AddDevicetypeID(dtID);
						listIRManufacturer.Add(manufacturer);
					}
					// add device type
					itemIndex = FindItemIndex(listIRDeviceType, dtID);

					if (itemIndex >= 0) {
						listIRDeviceType[itemIndex].AddManufacturerID(mfrID);
					}
					else {
						dt.DeviceTypeID = dtID;
						dt.DeviceTypeName = dtName;
						dt.AddManufacturerID(mfrID);
						listIRDeviceType.Add(dt);
					}
				}
				finally {
					if (lockTaken2) {
						Monitor.Exit(listSerialDriverLock);
					}
				}
			}

			bool lockTaken3 = false;
			try {
				// Reached after a valid driver is registered and for files not ending in ".eir";
				// it decrements the count, sets busy while files remain, and at zero saves and
				// refreshes as the other callbacks do.
				Monitor.Enter(totalLeftMutex, ref lockTaken3);

				if (numberOfDriversLeft > 0) {
					numberOfDriversLeft--;
					bDriverCatalogBusy = true;
					Debug.WriteLine("- Minus numberOfDriversLeft AddEIRDriverToStore: " + numberOfDriversLeft.ToString() + " File: " + fileName);
				}

				if (numberOfDriversLeft == 0) {
					lock (waitObject) {
						Monitor.Pulse(waitObject);
					}
					//save driver information to Xml file
					string sFile = this.mSearchDirectory + "\\" + this.loosedriverlist;
					Mutex mutex = null;

					bool hasHandle = false;

					try {
						mutex = Mutex.OpenExisting(this.loosedriverlist);
					}
					catch (System.Threading.WaitHandleCannotBeOpenedException) {
						mutex = new Mutex(false, this.loosedriverlist);
					}

					hasHandle = Utility.WaitForMutex(mutex);

					try {
						this.xmlDocLooseDriverList.Save(sFile);
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}
					catch {
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}
					bDriverCatalogBusy = false;
					if (driversWereAdded) {
						this.BuildModelCatalog();
						this.driversWereAdded = false;
						StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
						this.OnNotified(se);
					}
				}
			}
			finally {
				if (lockTaken3) {
					Monitor.Exit(totalLeftMutex);
				}
			}
		}

		#endregion

		#region "AddHIDUSBDriverToStore" Method

		/// <summary> 
		/// Adds a HID USB driver package that has been read asynchronously to the catalog.
		/// </summary>
		/// <param name="asyncResult"> Result of the asynchronous read of the driver file
		/// </param>
		private void AddHIDUSBDriverToStore(IAsyncResult asyncResult) {

			DriverReadState state = (DriverReadState)asyncResult.AsyncState;
			state.mStream.EndRead(asyncResult);

			// readTrue tracks whether the .pku package opened and checkTrue whether both the XML
			// and the .eud resources were found; every non-throwing outcome, including other
			// extensions, ends at hidCountdown.
			bool readTrue = true;
			bool checkTrue = true;

			LzssDriverPackage ldp = new LzssDriverPackage();

			MemoryStream loadedDriverStream = null;

			string fileName = state.mFilename;
			string fullFileName = state.mStream.Name;

			// Only a name ending in ".pku", in any case, is unpacked.
			bool usePkuFormat = fileName.EndsWith(".pku", StringComparison.InvariantCultureIgnoreCase);

			if (usePkuFormat) {
				try {
					// Load the driver resource data (*.PKU file)
					loadedDriverStream = new MemoryStream(state.mFileBytes);
					ldp.Open(loadedDriverStream);
				}
				catch (Exception ex) {
					readTrue = false;
					this.dataTracerForm.ShowTraceData(" " + ex.Message, "AddUSBDriverToStore", LogLevel.Error);

					Drvr tempbaddriver = new Drvr();
					tempbaddriver.nm = fileName.ToLower();
					tempbaddriver.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
					tempbaddriver.sz = state.mSize;
					tempbaddriver.ts = state.TimeStamp;
					AddBadDriver(tempbaddriver);
				}
			}

			if (readTrue) {
				if (usePkuFormat) {
					// Try to get the XML resource from the *.PKU file. But a PKU file is really an LZSS file and driver XML file does not end in .XML.
					// We need to change the file extension.

					string pkufile = state.mFilename;

					//try to explicitly extract each resource: 1) extract XML
					bool mHasPDF = false;

					byte[] driverResource = null;
					byte[] securityResource = null;
					byte[] pdfResource = null;

					try {
						// Entries are chosen by extension rather than by names derived from the
						// package name, so "X.pku" holding "Y.xml" still works; if two entries
						// share an extension, the last one extracted wins.
						for (int i = 0; i < ldp.ArchiveFiles.Count; i++) {
							string ext = ldp.ArchiveFiles[i].Extension;
							ext = ext.ToLower();

							if (ext == ".xml") { //xml
								driverResource = ldp.ArchiveFiles.Extract(ldp.ArchiveFiles[i].Filename);
							}
							else if (ext == ".eud") { //security
								securityResource = ldp.ArchiveFiles.Extract(ldp.ArchiveFiles[i].Filename);
							}
							else if (ext == ".pdf") { //pdf

								pdfResource = ldp.ArchiveFiles.Extract(ldp.ArchiveFiles[i].Filename);
							}
						}
						if (pdfResource != null) {
							mHasPDF = true;
						}
					}
					catch (Exception ex) {
						checkTrue = false;
						ldp.Close();
						this.dataTracerForm.ShowTraceData(" " + ex.Message + " (" + pkufile + ")", "AddHIDUSBDriverToStore", LogLevel.Error);

						Drvr tempbaddriver = new Drvr();
						tempbaddriver.nm = fileName.ToLower();
						tempbaddriver.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
						tempbaddriver.sz = state.mSize;
						tempbaddriver.ts = state.TimeStamp;
						AddBadDriver(tempbaddriver);
					}
					// A missing XML or .eud resource only fails the read; unlike the exception
					// path, it does not create a bad-driver record.
					if (driverResource == null || securityResource == null) {
						checkTrue = false;
						ldp.Close();
					}
					state.mStream.Close();
					state.mFileBytes = null;
					state.mStream = null;

					loadedDriverStream = null;

					// On failure nothing is registered, and control falls through to hidCountdown.
					if (checkTrue) {//Read XML successfully.
						ldp.Close();
						MemoryStream stream = new MemoryStream(driverResource);
						FileInfo fileInfo = new FileInfo(fullFileName);

						if (usePkuFormat) {
							HIDUSBDriverDescriptor hIDInfo = new HIDUSBDriverDescriptor();
							try {
								hIDInfo.Load(stream);
							}
							catch (Exception) {
								Drvr tempbaddriver = new Drvr();
								tempbaddriver.nm = fileName.ToLower();
								tempbaddriver.loc = (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR;
								tempbaddriver.sz = state.mSize;
								tempbaddriver.ts = state.TimeStamp;
								AddBadDriver(tempbaddriver);
								goto hidCountdown;
							}

							// The .eud bytes are passed to the driver as a stream, whereas the
							// Ethernet callback passes its .sc resource as a string.
							MemoryStream eudStream = new MemoryStream(securityResource);

							//free the XML resource
							driverResource = null;
							stream = null;

							if (pdfResource != null) { //Check if driver has help file data.
								stream = new MemoryStream(pdfResource);
								mHasPDF = true;
							}

							//get driver's file time and store it along with the driver.
							long unixTime = -1;

							unixTime = Utility.ConvertDateTimeToCTime(fileInfo.LastWriteTime);

							bReadHIDUSBXMLFile = false;
							HIDUSBDriver tmpDriver = new HIDUSBDriver(driverTypes.DRIVERTYPE_HID_USB, fileName, hIDInfo.DriverVersion, (int)DriverSource.DRIVERSOURCE_INTERRA, (int)DriverFileLocation.DRIVERFILELOCATION_LOCAL_DIR,
							                                          hIDInfo.DriverStatus, mHasPDF, "", hIDInfo, eudStream, stream, unixTime, fileInfo.Length);

							bool lockTaken = false;

							try {
								Monitor.Enter(listSerialDriverLock, ref lockTaken);

								// Here the loose driver list entry and the file info entry are
								// written before the driver list and map are updated, all under
								// listSerialDriverLock.
								AddDriverElementToLooseDriverListXMLFile(fileName, unixTime.ToString(), fileInfo.Length.ToString());

								DriverFileInfo checkDriverFileInfo = null;
								DriverFileInfo dfi = new DriverFileInfo();
								dfi.ModelName = fileInfo.Name;
								dfi.TimeStamp = unixTime;
								dfi.ModelID = -1;
								dfi.FileSize = fileInfo.Length;
								// The file info entry, keyed by the bare file name, is added only
								// if absent.
								if (!mDriverFileInfoMap.TryGetValue(fileInfo.Name, out checkDriverFileInfo)) {
									mDriverFileInfoMap.Add(fileInfo.Name, dfi);
								}

								// Driver catalog should not contain any duplicate driver entries.
								// If a driver has the same name as an existing driver in the catalog, then it will not be added.
								HIDUSBDriver tempdriver = tmpDriver;
								if (tmpDriver != null) {
									// A driver that Contains already finds is not added or traced,
									// but the name map below still ends up pointing at tmpDriver.
									if (listHIDUSBDriver.Contains(tmpDriver) < 0) {
										listHIDUSBDriver.Add(tmpDriver);

										string driverModels = "";

										foreach (Model model in tmpDriver.DriverDescriptor.Models) {
											driverModels += model.ModelName + ", ";
										}

										if (driverModels.Length == 0) {
											this.dataTracerForm.ShowTraceData(" Add HID USB Driver: " + tmpDriver.DriverFileName + " Number of Models: 0", "AddUSBDriverToStore",
											                                  LogLevel.Debug);
										}
										else {
											// Drops the trailing ", " left by the loop.
											driverModels = driverModels.Remove(driverModels.Length - 2);

											this.dataTracerForm.ShowTraceData(" Add HID UDS Driver: " + tmpDriver.DriverFileName + " Driver Models: " + driverModels,
											                                  "AddUSBDriverToStore", LogLevel.Debug);
										}

									}

									// TryGetValue replaces tempdriver with the stored entry, whose
									// key is removed before tmpDriver is added under its
									// lowercased name.
									if (this.mDrivernameToHIDUSBDriverMap.TryGetValue(tempdriver.DriverFileName.ToLower(), out tempdriver)) {
										this.mDrivernameToHIDUSBDriverMap.Remove(tempdriver.DriverFileName.ToLower());
									}
									this.mDrivernameToHIDUSBDriverMap.Add(tmpDriver.DriverFileName.ToLower(), tmpDriver);
								}

								try {
									foreach (HIDUSBModel hm in hIDInfo.Models) {
										Manufacturer manufacturer = new Manufacturer();
										DeviceType dt = new DeviceType();

										int dtID = hm.DeviceTypeId;
										if (dtID <= 0) {
											dtID = DEVICETYPE_OTHER; // use DEVICETYPE_OTHER as Other type
										}
										string dtName = hm.DeviceTypeName;
										int mfrID = hm.ManufacturerId;
										string mfrName = hm.ManufacturerName;

										// Unlike the Ethernet loop, the descriptor's manufacturer
										// ID is passed through GetValidManufacturerId first, so
										// both lists use the validated ID.
										mfrID = GetValidManufacturerId(mfrName, mfrID);

										int itemIndex = FindItemIndex(listHIDUSBManufacturer, mfrID);

										if (itemIndex >= 0) {
											listHIDUSBManufacturer[itemIndex].AddDevicetypeID(dtID);
										}
										else {
											manufacturer.ManufacturerID = mfrID;
											manufacturer.ManufacturerName = mfrName;
											manufacturer.AddDevicetypeID(dtID);
											listHIDUSBManufacturer.Add(manufacturer);
										}

										itemIndex = FindItemIndex(listHIDUSBDeviceType, dtID);

										if (itemIndex >= 0) {
											listHIDUSBDeviceType[itemIndex].AddManufacturerID(mfrID);
										}
										else {
											dt.DeviceTypeID = dtID;
											dt.DeviceTypeName = dtName;
											dt.AddManufacturerID(mfrID);
											listHIDUSBDeviceType.Add(dt);
										}
									}
								}
								catch (Exception ex) {
									// Merge errors are logged, and the driver stays registered.
									this.dataTracerForm.ShowTraceData(ex.Message, "AddHIDUSBDriverToStore", LogLevel.Error);
								}
							}
							finally {
								if (lockTaken) {
									Monitor.Exit(listSerialDriverLock);
								}
							}
						}
					}
				}
			}

			// There is no separate failure countdown in this method, so failed and skipped files
			// also set bDriverCatalogBusy here while files remain.
			hidCountdown:
			bool lockTaken2 = false;
			try {
				Monitor.Enter(totalLeftMutex, ref lockTaken2);

				if (numberOfDriversLeft > 0) {
					numberOfDriversLeft--;
					Debug.WriteLine("- Minus numberOfDriversLeft AddHIDUSBDriverToStore: " + numberOfDriversLeft.ToString());
					bDriverCatalogBusy = true;
				}

				// At zero, pulses waitObject, saves the loose driver list under the named mutex
				// with save errors swallowed, clears busy, and refreshes the catalog if
				// driversWereAdded is set.
				if (numberOfDriversLeft == 0) {
					lock (waitObject) {
						Monitor.Pulse(waitObject);
					}
					//save driver information to Xml file
					string sFile = this.mSearchDirectory + "\\" + this.loosedriverlist;
					Mutex mutex = null;

					bool hasHandle = false;

					try {
						mutex = Mutex.OpenExisting(this.loosedriverlist);
					}
					catch (System.Threading.WaitHandleCannotBeOpenedException) {
						mutex = new Mutex(false, this.loosedriverlist);
					}

					hasHandle = Utility.WaitForMutex(mutex);

					try {
						this.xmlDocLooseDriverList.Save(sFile);
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}
					catch {
						if (hasHandle) {
							mutex.ReleaseMutex();
						}
					}
					bDriverCatalogBusy = false;
					if (driversWereAdded) {
						this.BuildModelCatalog();
						this.driversWereAdded = false;
						StatusEventArgs se = new StatusEventArgs(DriverCatalogStatus.REFRESH, "Refresh driver catalog");
						this.OnNotified(se);
					}
				}
			}
			finally {
				if (lockTaken2) {
					Monitor.Exit(totalLeftMutex);
				}
			}

		}

		#endregion

		#endregion
	}
}
