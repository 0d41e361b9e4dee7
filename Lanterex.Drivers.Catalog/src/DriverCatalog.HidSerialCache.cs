/*
 * Reads a serial HID catalog XML file of manufacturers, device types, models and driver files, and
 * merges it into the catalog's shared lists and lookup dictionaries. A second method reads a
 * package XML file and keeps its last package timestamp. The catalog file is loaded into an
 * XmlDocument while a named mutex is held, and the mutex is released before the elements are
 * walked. Manufacturer and device type elements fill their lists first, and then each driver under
 * each model becomes a HIDSerialDriver carrying that model. The driver list and the name map are
 * updated under listSerialDriverLock, while the model list and the three model indexes are updated
 * after the lock is released.
 */
using System.Collections.ObjectModel;
using System.Diagnostics;
#region Namespaces

using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Threading;

#endregion

/**
 * HID Serial catalog Additions
 */

namespace Lanterex.Drivers.Catalog
{
  public partial class DriverCatalog
  {
    #region Private Methods

    //<mfg id="72" name="...">
    //<dev_type id="37" name="Digital I/O Device">
    //<model name="AV Joystick" id="796">  JoyStick contains 3 drivers.
    //<driver filename="HID_joyStick_1_0.eex" ver="1" location="0" />
    //<driver filename="HID_joyStick_1_1.eex" ver="1" minver="1" location="0" />
    //<driver filename="HID_joyStick_1_4.eex" ver="1" minver="4" location="0" />
    private bool ReadHIDSerialXMLFile(string strXMLFile)
    {
      // Returns true once at least one model element has been processed, and false if the load
      // fails, an exception is thrown, or the file has no model elements. Manufacturer and device
      // type entries added before a failure stay in their lists.
      bool bRet = false;

      XmlTextReader xmlReader = null;

      Mutex mutexCatXMLFiles = null;

      bool mutexRelease = false;
      try
      {
        // The mutex is named after hidserialxml, so other code that opens the same name shares
        // exclusive access to the file.
        mutexCatXMLFiles = Mutex.OpenExisting(this.hidserialxml); //Use hiserial.xml file name as mutex.
      }
      catch (WaitHandleCannotBeOpenedException ex)
      {
        // If no mutex with that name exists yet, one is created without initial ownership and the
        // event is logged as an error; reading then continues normally.
        mutexCatXMLFiles = new Mutex(false, hidserialxml);
        dataTracerForm.ShowTraceData(" " + ex.Message, "ReadHIDSerialXMLFile", LogLevel.Error);
      }

      if (mutexCatXMLFiles == null)
      {
        return bRet;
      }
      try
      {
        // Whether this method releases the mutex later depends only on what Utility.WaitForMutex
        // returns here.
        mutexRelease = Utility.WaitForMutex(mutexCatXMLFiles);

        xmlReader = new XmlTextReader(strXMLFile);
        if (xmlReader == null)
        {
          if (mutexRelease) //ReleaseMutex.
          {
            mutexCatXMLFiles.ReleaseMutex();
          }
          return bRet;
        }
        // With no resolver, the reader does not fetch external resources such as DTDs or external
        // entities named in the file.
        xmlReader.XmlResolver = null;

        XmlDocument xmlDoc = new XmlDocument();
        try
        {
          xmlDoc.Load(xmlReader);
          // The mutex is held only for the load, because everything after this point works on the
          // in-memory document.
          xmlReader.Close();

          if (mutexRelease) //ReleaseMutex.
          {
            mutexCatXMLFiles.ReleaseMutex();
          }
        }
        catch (Exception ex)
        {
          dataTracerForm.ShowTraceData(" " + ex.Message, "ReadHIDSerialXMLFile", LogLevel.Error);
          xmlReader.Close();

          if (mutexRelease) //ReleaseMutex.
          {
            mutexCatXMLFiles.ReleaseMutex();
          }
          return bRet;
        }

        //1. Get a list of all the models.
        XmlNodeList nodeListModel = xmlDoc.GetElementsByTagName("model");
        XmlNodeList nodeListMfg = xmlDoc.GetElementsByTagName("mfg");
        XmlNodeList nodeListDevType = xmlDoc.GetElementsByTagName("dev_type");

        //Add manufacturer name to listHIDSerialManufacturer.
        if (nodeListMfg != null)
        {
          foreach (XmlElement nodeMfg in nodeListMfg)
          {
            // An empty id attribute leaves mfgID at -1, and the check below then drops that
            // manufacturer entirely. For example, id="72" parses to 72 and the manufacturer is
            // kept.
            string mfgId = nodeMfg.GetAttribute(this.m_mfg_id);
            int mfgID = -1;
            if (mfgId.Length > 0)
            {
              mfgID = Convert.ToInt32(mfgId);
            }
            string mfgName = nodeMfg.GetAttribute(this.m_mfg_name);

            Data_Objects.Manufacturer mfgData = new Data_Objects.Manufacturer();
            mfgData.ManufacturerID = mfgID;
            mfgData.ManufacturerName = mfgName;

            // The same Manufacturer object can go into both lists, so a change made to it through
            // one list is seen through the other.
            if (mfgID >= 0)
            {
              //if the HID device and HID Serial device have the same manufacturer name then listHIDManufacturer is not updated.
              bool bSame = false;
              foreach (Lanterex.Drivers.Catalog.Data_Objects.Manufacturer tempMfg in listHIDUSBManufacturer)
              {
                // Names are compared case-insensitively, so "Acme" in the USB HID list keeps
                // "ACME" out of the serial list.
                if (tempMfg.ManufacturerName.ToLower() == mfgName.ToLower())
                {
                  bSame = true;
                  break;
                }
              }

              //Check for existing manufacturer name in listHIDManufacturer
              if (!bSame)
              {
                listHIDSerialManufacturer.Add(mfgData); //serial mfg.
              }

              bSame = false;
              // This second check is independent of the first: a name already among USB HID
              // manufacturers can still be added to listManufacturer if it isn't there yet.
              foreach (Lanterex.Drivers.Catalog.Data_Objects.Manufacturer tempMfg in listManufacturer)
              {
                if (tempMfg.ManufacturerName.ToLower() == mfgName.ToLower())
                {
                  bSame = true;
                  break;
                }
              }

              if (!bSame)
              {
                listManufacturer.Add(mfgData);//Add serial mfg name to all mfg list to support all IP devices
              }
            }
          }//end foreach (XmlElement nodeMfg in nodeListMfg)
        }// end if (nodeListMfg != null)

        //Add device type names to listHIDSerialDeviceType.
        if(nodeListDevType != null)
        {
          foreach (XmlElement nodeDevType in nodeListDevType)
          {
            // An empty id attribute gives -1, which the next check turns into DEVICETYPE_OTHER.
            string devTypeId = nodeDevType.GetAttribute(this.m_dev_type_id);
            int devTypeID = -1;
            if (devTypeId.Length > 0)
            {
              devTypeID = Convert.ToInt32(devTypeId);
            }
            string devTypeName = nodeDevType.GetAttribute(this.m_dev_type_name);

            Data_Objects.DeviceType devTypeData = new Data_Objects.DeviceType();
            
            // Zero is treated the same as a missing id, so id="0" also becomes DEVICETYPE_OTHER.
            if (devTypeID <= 0)
            {
              //-1 is not a valid id. An id may be missing from hid.xml and -1 returned if it's not defined. Use "other" device id in that case.
              devTypeID = DEVICETYPE_OTHER;
            }
            devTypeData.DeviceTypeID = devTypeID;
            devTypeData.DeviceTypeName = devTypeName;

            if (devTypeID >= 0)
            {
              // Entries are deduplicated by id, so a second dev_type element with the same id is
              // ignored even if its name differs.
              if (FindItemIndex(listHIDSerialDeviceType, devTypeID) < 0)
              {
                //Check for existing device type name in listHIDSerialDeviceType
                listHIDSerialDeviceType.Add(devTypeData);
              }
            }
          }//end foreach (XmlElement nodeDevType in nodeListDevType)
        }// end if (nodeListDevType != null)

        //2. Add all info to lists
        if (nodeListModel == null)
        {
          return bRet;
        }

        foreach (XmlElement nodeModel in nodeListModel)
        {
          // The model element's own manufacturer and device type names are copied into each
          // HIDSerialModel built below.
          string modelname = nodeModel.GetAttribute(this.m_model_name);
          string mfgname = nodeModel.GetAttribute(this.m_mfg_name);
          string devtype = nodeModel.GetAttribute(this.m_dev_type_name);

          string modelid = nodeModel.GetAttribute(this.m_model_id);
          int modelID = -1;
          if (modelid.Length > 0)
          {
            modelID = Convert.ToInt32(modelid);
          }
          // From here on the model id is whatever GetValidModelId returns for the manufacturer
          // name, model name and parsed id (-1 when the attribute is empty).
          modelID = GetValidModelId(mfgname, modelname, modelID);

          String manufToken = nodeModel.GetAttribute(this.m_mfg_id);
          int mfgToken = -1;
          if (manufToken.Length > 0)
          {
            mfgToken = Convert.ToInt32(manufToken);
          }
          // The manufacturer id goes through GetValidManufacturerId in the same way, and the
          // result is used for all indexing below.
          mfgToken = GetValidManufacturerId(mfgname, mfgToken);

          String devTypeToken = nodeModel.GetAttribute(this.m_dev_type_id);
          int deviceToken = -1;
          // The manufacturer and device type are linked to each other only when the model has a
          // device type id. Without one, deviceToken stays -1 and the model is still indexed under
          // -1.
          if (devTypeToken.Length > 0)
          {
            deviceToken = Convert.ToInt32(devTypeToken);
            // The link is made in both directions: the manufacturer records the device type, and
            // the device type records the manufacturer, each only if found in its serial list.
            int idx = FindItemIndex(listHIDSerialManufacturer, mfgToken);

            //Device id may not be a valid number. In that case skip it.
            if (idx >= 0)
            {
              listHIDSerialManufacturer[idx].AddDevicetypeID(deviceToken);
            }

            idx = FindItemIndex(listHIDSerialDeviceType, deviceToken);

            //Device id may not be a valid number. In that case skip it.
            if (idx >= 0)
            {
              listHIDSerialDeviceType[idx].AddManufacturerID(mfgToken);
            }
          }

          XmlNodeList driverList =
            nodeModel.GetElementsByTagName("driver");
          foreach (XmlElement nodeDriver in driverList)
          {
            string filename = nodeDriver.GetAttribute(this.m_driver_name);

            //Lower case with no blank space
            filename = filename.Trim();
            // The trimmed, lower-case filename is the key used for mDriverFileInfoMap and for
            // matching drivers in the shared lists.
            filename = filename.ToLower();
            int ver = -1;
            // minver stays -1 when the attribute is absent. In the header example,
            // HID_joyStick_1_0.eex gets -1 and HID_joyStick_1_4.eex gets 4.
            int minver = -1; //DFE-1259, set to a "don't care" value!
            // The location attribute defaults to 0, which affects whether the driver is skipped
            // below.
            int deviceIndex = 0;

            string modelver = nodeDriver.GetAttribute(this.m_driver_version);
            if (modelver.Length > 0)
            {
              ver = Convert.ToInt32(modelver);
            }

            modelver = nodeDriver.GetAttribute(this.m_driver_minor_version);
            if (modelver.Length > 0)
            {
              minver = Convert.ToInt32(modelver);
            }

            string locval = nodeDriver.GetAttribute(this.m_driver_location);
            if (locval.Length > 0)
            {
              deviceIndex = Convert.ToInt32(locval);
            }

            bool m_bIsDriverPkgDriver = false;

            long driverPkgTimeStamp = -1;
            long driverFileSize = 0;
            DriverFileInfo dfi = null;
            // A file found in mDriverFileInfoMap keeps its recorded timestamp and size and is
            // never skipped. Any other file keeps -1 and 0.
            mDriverFileInfoMap.TryGetValue(filename, out dfi);
            if (dfi != null)
            {
              driverPkgTimeStamp = dfi.TimeStamp;
              driverFileSize = dfi.FileSize;
            }
            // Using driverPkgTimeStamp to speed up pkg checking for driver file.
            else 
            {
              var di = new DirectoryInfo(this.mSearchDirectory);
              // The search directory is listed again for each driver that is not in the map.
              FileInfo[] files = di.GetFiles("LanterexMain.pkg");
              // A driver that is not in the package is skipped when its location is 2. It is also
              // skipped when its location is 0 and LanterexMain.pkg is absent from the search
              // directory. Any other location keeps the driver.
              if (deviceIndex == 2 || (deviceIndex == 0 && files.Length == 0))
              {
                continue;
              }
            }
            // The descriptor is passed to the driver and the model is added to it afterwards. The
            // logging below reads that model back through the driver's DriverDescriptor.
            DriverDescriptor driverDesc = new DriverDescriptor();

            HIDSerialDriver newHIDSerialDriver = new HIDSerialDriver(driverTypes.DRIVERTYPE_HID_SERIAL, filename, ver, minver, deviceIndex,
              driverDesc.DriverStatus, m_bIsDriverPkgDriver, "", driverDesc,
              "", null, driverPkgTimeStamp, driverFileSize);

            HIDSerialModel newHIDSerialModel =
            new HIDSerialModel(modelID, modelname, mfgToken,
              mfgname, deviceToken, devtype,
              filename, ver);

            driverDesc.Models.Add(newHIDSerialModel);


            //Lock the rest of the code so that it's atomic so thread conflicts are prevented.
            bool b_lock_released = false;
            try
            {
              // The ref flag becomes true only once the lock is actually acquired, so the finally
              // block exits only a lock this call holds.
              Monitor.Enter(listSerialDriverLock, ref b_lock_released);
              
              //Update hid serial driver catalog.
              int nDriverIdx = listHIDSerialDriver.Contains(newHIDSerialDriver);
              // A negative index means no matching driver is in the list. When a match exists, the
              // new driver object is discarded and only its model is merged into the existing
              // driver's descriptor, if not already there.
              if (nDriverIdx < 0)
              {
                listHIDSerialDriver.Add(newHIDSerialDriver);

                string strModels = "";
                foreach (Model aModel in newHIDSerialDriver.DriverDescriptor.Models)
                {
                  strModels += aModel.ModelName + ", ";
                }
                if (strModels.Length == 0)
                {
                  dataTracerForm.ShowTraceData(" Add Serial Driver: " + newHIDSerialDriver.DriverFileName + " Number of Models: 0", "ReadHIDSerialXMLFile", LogLevel.Debug);
                }
                else
                {
                  // This drops the trailing ", ", so "AV Joystick, " is logged as "AV Joystick".
                  // Because a new driver carries one model, this branch is the one taken.
                  strModels = strModels.Remove(strModels.Length - 2);
                  dataTracerForm.ShowTraceData(" Add HID Serial Driver: " + newHIDSerialDriver.DriverFileName + " Driver Models: " + strModels, "ReadHIDSerialXMLFile", LogLevel.Debug);
                }

              }
              else
              {
                if (!listHIDSerialDriver[nDriverIdx].DriverDescriptor.Models.Contains(newHIDSerialModel))
                {
                  listHIDSerialDriver[nDriverIdx].DriverDescriptor.Models.Add(newHIDSerialModel);
                  dataTracerForm.ShowTraceData("\tAdd model: " + newHIDSerialModel.ModelName + ", to Existing HID Serial Driver: " + listHIDSerialDriver[nDriverIdx].DriverFileName + " Number of Models: " + listHIDSerialDriver[nDriverIdx].DriverDescriptor.Models.Count.ToString(), "ReadHIDSerialXMLFile", LogLevel.Debug);
                }
                else
                {
                  dataTracerForm.ShowTraceData("\tModel: " + newHIDSerialModel.ModelName + ", is already exist in HID Serial Driver: " + listHIDSerialDriver[nDriverIdx].DriverFileName + " Number of Models: " + listHIDSerialDriver[nDriverIdx].DriverDescriptor.Models.Count.ToString(), "ReadHIDSerialXMLFile", LogLevel.Debug);
                }
              }

              HIDSerialDriver tmpSerDriver = newHIDSerialDriver;
              // TryGetValue overwrites tmpSerDriver and is used only as a presence test. The first
              // driver registered under a lower-case name stays mapped to it.
              if (!this.mDrivernameToHIDSerialDriverMap.TryGetValue(tmpSerDriver.DriverFileName.ToLower(), out tmpSerDriver))
              {
                this.mDrivernameToHIDSerialDriverMap.Add(newHIDSerialDriver.DriverFileName.ToLower(), newHIDSerialDriver);
              }
            }
            finally
            {
              if (b_lock_released)
              {
                Monitor.Exit(listSerialDriverLock);
              }
            }

            //Update hid serial model catalog.
            bool bExist = listHIDSerialModel.Contains(newHIDSerialModel);
            if (!bExist)
            {
              listHIDSerialModel.Add(newHIDSerialModel);
              dataTracerForm.ShowTraceData("\tAdd model: " + newHIDSerialModel.ModelName + " of HID Serial driver: " + newHIDSerialModel.DriverFileName + " to listHIDSerialModel", "ReadHIDSerialXMLFile", LogLevel.Debug);
            }

            //int32, mod map
            Collection<HIDSerialModel> tmpModels;
            // The model is indexed three ways: by device type, by manufacturer, and by
            // manufacturer and then device type. Each bucket is created the first time its key is
            // seen.
            if (!mDevTypeToHIDSerialModelsMap.TryGetValue(newHIDSerialModel.DeviceTypeId, out tmpModels))
            {
              tmpModels = new Collection<HIDSerialModel>();
              mDevTypeToHIDSerialModelsMap.Add(newHIDSerialModel.DeviceTypeId, tmpModels);
            }

            // A model is added to a bucket only if Contains does not already find it there, so a
            // model listed by several drivers can still appear once per bucket.
            if (!tmpModels.Contains(newHIDSerialModel))
            {
              tmpModels.Add(newHIDSerialModel);
            }

            if (!mManfIdToHIDSerialModelsMap.TryGetValue(newHIDSerialModel.ManufacturerId, out tmpModels))
            {
              tmpModels = new Collection<HIDSerialModel>();
              mManfIdToHIDSerialModelsMap.Add(newHIDSerialModel.ManufacturerId, tmpModels);
            }

            if (!tmpModels.Contains(newHIDSerialModel))
            {
              tmpModels.Add(newHIDSerialModel);
            }

            Dictionary<int, Collection<HIDSerialModel>> tmpDevTypeMap;
            // The outer map is keyed by manufacturer id and each inner map by device type id, so a
            // lookup needs both ids.
            if (!mManfAndTypeHIDSerialModelMapMap.TryGetValue(newHIDSerialModel.ManufacturerId, out tmpDevTypeMap))
            {
              tmpDevTypeMap = new Dictionary<int, Collection<HIDSerialModel>>();
              mManfAndTypeHIDSerialModelMapMap.Add(newHIDSerialModel.ManufacturerId, tmpDevTypeMap);
            }

            if (!tmpDevTypeMap.TryGetValue(newHIDSerialModel.DeviceTypeId, out tmpModels))
            {
              tmpModels = new Collection<HIDSerialModel>();
              tmpDevTypeMap.Add(newHIDSerialModel.DeviceTypeId, tmpModels);
            }

            if (!tmpModels.Contains(newHIDSerialModel))
            {
              tmpModels.Add(newHIDSerialModel);
            }
          }//end foreach (XmlElement nodeDriver in driverList)
          // This is set after every model element, whether or not any of its drivers were kept or
          // skipped.
          bRet = true;
        }

        return bRet;
      }
      catch (Exception ex)
      {
        // A non-numeric id, version or location attribute makes Convert.ToInt32 throw and ends up
        // here, which stops processing of the remaining elements.
        dataTracerForm.ShowTraceData(" " + ex.Message, "ReadHIDSerialXMLFile", LogLevel.Error);
        return false;
      }
    }
    /// <summary>
    /// Loads a package XML file into the shared xmlDocPkgXML field and stores the first non-empty
    /// last_pkg_ts value found on a pkg element in mPkgTimeStamp.
    /// </summary>
    private bool ReadPkgXMLFile(string strXMLFile)
    {
      bool bRet = false;
      XmlTextReader xmlReader = new XmlTextReader(strXMLFile);
      if (xmlReader == null)
      {
        return bRet;
      }
      // External resources named in the file are not resolved.
      xmlReader.XmlResolver = null;

      try
      {
        // The document is kept in a field, so it replaces any previously loaded package XML.
        xmlDocPkgXML.Load(xmlReader);
      }
      catch (Exception ex)
      {
        dataTracerForm.ShowTraceData(" " + ex.Message, "ReadPkgXMLFile", LogLevel.Error);
        xmlReader.Close();
        return bRet;
      }

      // get the last package time stamp.
      XmlNodeList pkgNodeList = xmlDocPkgXML.GetElementsByTagName("pkg");
      string strAttr;
      foreach (XmlElement nodePkg in pkgNodeList)
      {
        // Elements without the attribute are passed over. If no pkg element has it, mPkgTimeStamp
        // is left unchanged and false is returned.
        strAttr = nodePkg.GetAttribute("last_pkg_ts");
        if (strAttr.Length > 0)
        {
          // Convert.ToInt64 throws on a non-numeric value, and nothing in this method catches that
          // exception.
          mPkgTimeStamp = Convert.ToInt64(strAttr);
          bRet = true;
          break;
        }
      }
      return bRet;
    }

    #endregion Private Methods
  }
}
