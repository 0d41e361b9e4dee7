/*
 * Turns driver catalog objects into XML documents and can also save them to files. One path takes
 * a single DriverDescriptor and emits a driver root that holds its commands and their states. The
 * other family of overloads works per connection kind (serial, HID USB, HID serial, MLL, Ethernet,
 * IR): it takes a manufacturer list, a device type list and a dictionary of driver collections,
 * and emits a root with supported_manufacturers, supported_device_types and supported_models
 * sections. Every build step writes into the shared fields mXmlResult and mDriverElement, and the
 * file-writing Write overloads save mXmlResult only after their build call has run, so one
 * instance should not serve overlapping calls. mSourceDescriptor is shared as well: the descriptor
 * path sets it for WriteCommands, and the serial and Ethernet model writers repoint it at each
 * driver's descriptor before writing port settings.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Lanterex.Drivers.Catalog.Data_Objects;
using System.IO;
using System.Collections.ObjectModel;
using System.Globalization;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Implements IDescriptorWriter and keeps per-call state in fields. Each public Write or _Write
    /// call replaces the document left by the previous call rather than adding to it.
    /// </summary>
    public class FirstGenerationWriter : IDescriptorWriter
    {
        
        /// <summary>
        /// Assigned once in the constructor and handed out unchanged by WriteErrors; no method
        /// below replaces it.
        /// </summary>
        private ErrorCollection mErrors;
        /// <summary>
        /// Descriptor whose commands and pass-through settings are read during a build.
        /// Write(DriverDescriptor) sets it, and the serial and Ethernet WriteModels overloads
        /// reassign it per model, so after any call it holds whichever descriptor was written last.
        /// </summary>
        private DriverDescriptor mSourceDescriptor;
        /// <summary>
        /// Document under construction, and the one that is returned. It is replaced with a new
        /// XmlDocument at the start of every build, so a document returned earlier is not touched
        /// by later calls.
        /// </summary>
        private XmlDocument mXmlResult;
        /// <summary>
        /// Root element of mXmlResult, either driver or one of the *_drivers roots; every top-level
        /// section is appended to it.
        /// </summary>
        private XmlElement mDriverElement;
        /// <summary>
        /// Only the error collection is created here. The document and descriptor fields stay null
        /// until a Write or _Write call sets them, and the file-writing overloads depend on the
        /// build call inside them having done so.
        /// </summary>
        public FirstGenerationWriter()
        {
            mErrors = new ErrorCollection();
        }

        /// <summary>
        /// Builds a document whose root is driver and whose only section is commands, taken from
        /// the descriptor's command list. Example: a descriptor with two commands, the first
        /// holding three states, gives driver/commands with two command elements, the first of
        /// which has a states element with three state children.
        /// </summary>
        public XmlDocument Write(DriverDescriptor descriptor)
        {

            if (descriptor == null)
            {
                // Null is rejected before any field changes, so a failed call leaves the previous
                // document in mXmlResult.
                throw new ArgumentNullException("The descriptor instance must not be null.", "descriptor");
            }

            //  Setup a few things.
            //
            mSourceDescriptor = descriptor;

            // The descriptor has to be stored before WriteCommands runs, because WriteCommands
            // reads commands from mSourceDescriptor rather than from a parameter.
            mXmlResult = new XmlDocument();
            // With PreserveWhitespace false, XmlDocument.Save indents the output when it writes
            // the document.
            mXmlResult.PreserveWhitespace = false;
            // The declaration node is appended before the root element so that it comes first in
            // the saved document.
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("driver");
            mXmlResult.AppendChild(mDriverElement);

            // Runs only after mDriverElement is attached, because it appends the commands section
            // to that element.
            WriteCommands();

            // The same instance stays in mXmlResult until the next build replaces it; the
            // file-writing overload saves it from there.
            return mXmlResult;
        

        }

        
      
        /// <summary>
        /// Writes mfg_id in invariant form, so the number carries no culture-specific formatting,
        /// and writes mfg_name as given. Example: ID 42 and name North give mfg_id="42" and
        /// mfg_name="North".
        /// </summary>
        private void WriteManufacturerAttributes(XmlElement manufacturerElement, Manufacturer manufacturer)
        {
            manufacturerElement.SetAttribute("mfg_id", manufacturer.ManufacturerID.ToString(CultureInfo.InvariantCulture));
            manufacturerElement.SetAttribute("mfg_name", manufacturer.ManufacturerName);
        }
        

        /// <summary>
        /// Same pattern for device types: dev_type_id in invariant form and the name as given. The
        /// attribute names match the ones WriteModelAttributes writes on each model, so a model's
        /// dev_type_id lines up with a dev_type entry.
        /// </summary>
        private void WriteDeviceTypeAttributes(XmlElement deviceTypeElement, DeviceType deviceType)
        {
            deviceTypeElement.SetAttribute("dev_type_id", deviceType.DeviceTypeID.ToString(CultureInfo.InvariantCulture));
            deviceTypeElement.SetAttribute("dev_type_name", deviceType.DeviceTypeName);
        }

        /// <summary>
        /// Builds a serial catalog with root serial_drivers, then these sections in order:
        /// supported_manufacturers with one mfg per listManufacturer entry, supported_device_types
        /// with one dev_type per listDeviceType entry, and supported_models filled from maps by the
        /// serial WriteModels overload. Entries keep the order of the input lists.
        /// </summary>
        public XmlDocument _Write(List<SerialDriver> list, Dictionary<int, Collection<SerialDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            // A fresh document for each call discards whatever a previous call left in mXmlResult.
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("serial_drivers");
            mXmlResult.AppendChild(mDriverElement);

            // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            // The section is attached before its children are added, so an empty listManufacturer
            // still yields an empty supported_manufacturers element. A null list makes the foreach
            // throw NullReferenceException after the root has been built.
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                // The mfg element is appended first and filled afterwards. The order does not
                // affect the result, because attributes are set on the same element object.
                WriteManufacturerAttributes(mfg, man);
            }
            
            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            // As with manufacturers, an empty listDeviceType yields an empty section rather than
            // none.
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement; 
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);
            
                WriteDeviceTypeAttributes(deviceTypeElement, devType);

            }

             
            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);

            // The compiler picks the serial WriteModels overload from the dictionary's value type.
            // That overload deduplicates models and nests port configurations, bitrates and
            // drivers under each model.
            WriteModels(supportedModels,maps);

            return mXmlResult;
        }

        /// <summary>
        /// Same three-section layout as the serial builder, under root usb_drivers.
        /// supported_models comes from the HID USB WriteModels overload, which writes model and
        /// driver details but no port sections.
        /// </summary>
        public XmlDocument _Write(List<HIDUSBDriver> list, Dictionary<int, Collection<HIDUSBDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            // Each builder starts a new document, so calls with different driver kinds never mix
            // sections.
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("usb_drivers");
            mXmlResult.AppendChild(mDriverElement);


            // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                WriteManufacturerAttributes(mfg, man);
            }

            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement;
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);

                WriteDeviceTypeAttributes(deviceTypeElement, devType);

            }


            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);

            // Dispatches on Dictionary<int, Collection<HIDUSBDriver>>, selecting the HID USB model
            // writer.
            WriteModels(supportedModels, maps);

            return mXmlResult;
        }



        /// <summary>
        /// Same layout under root hid_serial_drivers, with models from the HID serial WriteModels
        /// overload and no port sections.
        /// </summary>
        public XmlDocument _Write(List<HIDSerialDriver> list, Dictionary<int, Collection<HIDSerialDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("hid_serial_drivers");
            mXmlResult.AppendChild(mDriverElement);


            // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                WriteManufacturerAttributes(mfg, man);
            }

            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement;
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);

                WriteDeviceTypeAttributes(deviceTypeElement, devType);

            }


            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);

            WriteModels(supportedModels, maps);
            return mXmlResult;

        }


        /// <summary>
        /// Same layout under root mll_drivers. The MLL WriteModels overload writes each model
        /// through the SerialModel attribute writer, so pwr_up, pwr_down and, when positive,
        /// max_lmp_hrs appear on MLL models.
        /// </summary>
        public XmlDocument _Write(List<MLLDriver> list, Dictionary<int, Collection<MLLDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("mll_drivers");
            mXmlResult.AppendChild(mDriverElement);


            // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                WriteManufacturerAttributes(mfg, man);
            }

            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement;
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);

                WriteDeviceTypeAttributes(deviceTypeElement, devType);

            }


            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);

            WriteModels(supportedModels, maps);
            return mXmlResult;

        }


        /// <summary>
        /// Same layout under root ethernet_drivers. The Ethernet WriteModels overload adds one
        /// port_config for each IP settings entry of each key's first model.
        /// </summary>
        public XmlDocument _Write(List<EthernetDriver> list, Dictionary<int, Collection<EthernetDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("ethernet_drivers");
            mXmlResult.AppendChild(mDriverElement);


            // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                WriteManufacturerAttributes(mfg, man);
            }

            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement;
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);

                WriteDeviceTypeAttributes(deviceTypeElement, devType);

            }


            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);

            WriteModels(supportedModels, maps);
            return mXmlResult;

        }


        /// <summary>
        /// Same layout under root ir_drivers. The IR WriteModels overload takes each model from the
        /// first driver's IrModel and writes an empty port configuration section.
        /// </summary>
        public XmlDocument _Write(List<IRDriver> list, Dictionary<int, Collection<IRDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, long time)
        {
            mXmlResult = new XmlDocument();
            mXmlResult.PreserveWhitespace = false;
            mXmlResult.AppendChild(mXmlResult.CreateNode(XmlNodeType.XmlDeclaration, "", ""));
            mDriverElement = mXmlResult.CreateElement("ir_drivers");
            mXmlResult.AppendChild(mDriverElement);

             // Write the supported manufacturers
            XmlElement supportedManufacturers = mXmlResult.CreateElement("supported_manufacturers");
            mDriverElement.AppendChild(supportedManufacturers);
            XmlElement mfg;
            foreach (Manufacturer man in listManufacturer)
            {
                mfg = mXmlResult.CreateElement("mfg");
                supportedManufacturers.AppendChild(mfg);
                WriteManufacturerAttributes(mfg, man);
            }
            
            // Write the supported device Types
            XmlElement supportedDeviceTypes = mXmlResult.CreateElement("supported_device_types");
            mDriverElement.AppendChild(supportedDeviceTypes);
            XmlElement deviceTypeElement; 
            foreach (DeviceType devType in listDeviceType)
            {
                deviceTypeElement = mXmlResult.CreateElement("dev_type");
                supportedDeviceTypes.AppendChild(deviceTypeElement);
                WriteDeviceTypeAttributes(deviceTypeElement, devType);
            }

            // Write the supported models.
            XmlElement supportedModels = mXmlResult.CreateElement("supported_models");
            mDriverElement.AppendChild(supportedModels);
            WriteModels(supportedModels, maps);
            return mXmlResult;
        }


        /// <summary>
        /// Builds the descriptor document and saves it to path. Returns true when the save succeeds
        /// and false when saving raises XmlException. Other exceptions, such as an IOException from
        /// File.Open or from Save, propagate to the caller.
        /// </summary>
        public bool Write(DriverDescriptor descriptor, string path)
        {
            // Both arguments are checked before the file is touched, so a null argument leaves any
            // existing file at path unchanged.
            if (descriptor == null)
            {
                throw new ArgumentNullException("The descriptor instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }


            FileStream fs = null;
            // FileMode.Create creates the file or truncates an existing one, and FileShare.None
            // stops other handles from opening it during the write. The using block closes the
            // stream on every exit, including the returns inside it.
            using (fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.None))
            {

                // The build runs after the file has been opened and truncated, so an exception
                // from Write(descriptor) leaves an empty file at path.
                Write(descriptor);

                try
                {
                    // Saves the document built by the call above, reading it through the field
                    // rather than the return value.
                    mXmlResult.Save(fs);
                    return true;
                }
                catch (XmlException)
                {
                    return false;
                }
            } 
        }

        /// <summary>
        /// Builds the HID USB catalog and saves it to path. Returns true after a successful save
        /// and false when Save raises XmlException; other exceptions propagate. listManufacturer
        /// and listDeviceType are not checked here, so a null for either surfaces as
        /// NullReferenceException from the build step, after the file has been truncated.
        /// </summary>
        public bool Write(List<HIDUSBDriver> list, Dictionary<int, Collection<HIDUSBDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            // The null checks run before the file is opened, so a rejected call leaves any
            // existing file at path as it was.
            if (list == null)
            {
                throw new ArgumentNullException("The USB model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }

            FileStream fs = null;
            bool success = false;
            // FileMode.Create truncates or creates the file. FileShare.ReadWrite, unlike the
            // descriptor overload's FileShare.None, lets other handles read or write the file
            // while it is open.
            fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            if (fs != null)
            {
                // Reads the file's last-write time after opening it. ToFileTime converts that time
                // to a Windows file time, a 64-bit count of 100-nanosecond ticks, which is passed
                // to the builder as the time argument.
                DateTime lastModified = File.GetLastWriteTime(path);
                // The builder fills mXmlResult; the save below relies on that field rather than on
                // the returned document.
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    // success becomes true only if Save returns normally.
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                // Closes the stream after the save attempt, whether the save succeeded or raised
                // XmlException.
                fs.Close();
            }			
            return success;
        
        }

        /// <summary>
        /// HID serial counterpart of the USB overload: the same checks, file handling and
        /// true/false result, with the document built by the hid_serial_drivers builder.
        /// </summary>
        public bool Write(List<HIDSerialDriver> list, Dictionary<int, Collection<HIDSerialDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            if (list == null)
            {
                throw new ArgumentNullException("The HID Serial model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }

            FileStream fs = null;
            bool success = false;
            fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            if (fs != null)
            {
                DateTime lastModified = File.GetLastWriteTime(path);
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                fs.Close();
            }
            return success;

        }
        
        /// <summary>
        /// Serial counterpart: the same validation, opening with FileShare.ReadWrite, and mapping
        /// of XmlException to false, building the serial_drivers document.
        /// </summary>
        public bool Write(List<SerialDriver> list, Dictionary<int, Collection<SerialDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            if (list == null)
            {
                throw new ArgumentNullException("The serial model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }
            FileStream fs = null;
            bool success = false;
            fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
			if (fs != null)
            {
				DateTime lastModified = File.GetLastWriteTime(path);
                // The file time is computed the same way as in the USB overload before the serial
                // builder runs.
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                fs.Close();
            }
            
            return success;
        }

        /// <summary>
        /// MLL counterpart with the same flow, building the mll_drivers document.
        /// </summary>
        public bool Write(List<MLLDriver> list, Dictionary<int, Collection<MLLDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            if (list == null)
            {
                throw new ArgumentNullException("The mll model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }
            FileStream fs = null;
            bool success = false;
            fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            if (fs != null)
            {
                DateTime lastModified = File.GetLastWriteTime(path);
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                fs.Close();
            }

            return success;
        }

        /// <summary>
        /// Ethernet counterpart. Here a using block holds the stream, so it is disposed even when
        /// building or saving throws something other than XmlException.
        /// </summary>
        public bool Write(List<EthernetDriver> list, Dictionary<int, Collection<EthernetDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            if (list == null)
            {
                throw new ArgumentNullException("The serial model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }
            FileStream fs = null;
            bool success = false;
			using (fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite)) {
				DateTime lastModified = File.GetLastWriteTime(path);
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                // Close inside the using block; the dispose at the end of the block has no further
                // effect on a FileStream that is already closed.
                fs.Close();
            }

            return success;
        }


        /// <summary>
        /// IR counterpart, also wrapped in a using block, building the ir_drivers document.
        /// </summary>
        public bool Write(List<IRDriver> list, Dictionary<int, Collection<IRDriver>> maps, List<Manufacturer> listManufacturer, List<DeviceType> listDeviceType, string path)
        {
            if (list == null)
            {
                throw new ArgumentNullException("The serial model list instance must not be null.", "descriptor");
            }
            if (path == null)
            {
                throw new ArgumentNullException("The path instance must not be null.", "path");
            }
            if (maps == null)
            {
                throw new ArgumentNullException("The dictionary map model id/driverName Drivers must not be null", "map dictionary");
            }
            FileStream fs = null;
            bool success = false;
            using (fs = File.Open(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                DateTime lastModified = File.GetLastWriteTime(path);
                _Write(list, maps, listManufacturer, listDeviceType, lastModified.ToFileTime());
                try
                {
                    mXmlResult.Save(fs);
                    success = true;
                }
                catch (XmlException)
                {
                    success = false;
                }
                fs.Close();
            }

            return success;
        }

      
        /// <summary>
        /// Exposes the collection created in the constructor; every call returns the same instance.
        /// </summary>
        public ErrorCollection WriteErrors
        {
            get
            {
                return mErrors;
            }
        }

        /// <summary>
        /// Writes one baud rate onto an element named bitrate; for any other element name it
        /// returns without changes. The attribute text is the Baud enum member name with its first
        /// four characters removed: a member named BAUD9600 would give bitrate="9600". default is
        /// "1" for the default rate and "0" otherwise.
        /// </summary>
        private void WriteBitrateAttributes(XmlElement xElem, BaudRate baud)
        {
            if (xElem.Name != "bitrate")
            {
                return;
            }

            // Enum.GetName returns null for a value with no named member, and Remove on that null
            // throws NullReferenceException. A name shorter than four characters makes Remove
            // throw ArgumentOutOfRangeException.
            string theBaudString = Enum.GetName(typeof(Baud), baud.BitRate);
            theBaudString = theBaudString.Remove(0, 4);			//	Remove the 'BAUD' from the value, leaving just the numeric value of the baud.

            xElem.SetAttribute("bitrate", theBaudString);
            if (baud.IsDefault)
            {
                xElem.SetAttribute("default", "1");
            }
            else
            {
                xElem.SetAttribute("default", "0");
            }
        }

        /// <summary>
        /// Writes a command's attributes only onto an element named command. Names and labels are
        /// copied as given, id and priority are written in invariant form, and IsEnabled becomes
        /// cmd_enable "1" or "0".
        /// </summary>
        private void WriteCommandAttributes(XmlElement xElem, Command cmd)
        {
            if (xElem.Name != "command")
            {
                return;
            }

            xElem.SetAttribute("cmd_name", cmd.LanterexName);
            xElem.SetAttribute("cmd_gui_name", cmd.FriendlyName);
            xElem.SetAttribute("cmd_id", cmd.Id.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("cmd_priority", cmd.Priority.ToString(CultureInfo.InvariantCulture));

            if (cmd.IsEnabled)
            {
                xElem.SetAttribute("cmd_enable", "1");
            }
            else
            {
                xElem.SetAttribute("cmd_enable", "0");
            }

            // set_label comes from CommandVariable and query_label from StatusVariable; neither is
            // checked for null or empty values.
            xElem.SetAttribute("set_label", cmd.CommandVariable);
            xElem.SetAttribute("query_label", cmd.StatusVariable);
        }

        /// <summary>
        /// Appends one commands section to the root. For each command in mSourceDescriptor, in list
        /// order, it adds a command element holding a states section with one state for each entry
        /// in that command's States. It relies on Write(DriverDescriptor) having set
        /// mSourceDescriptor, mXmlResult and mDriverElement first. A command with no states still
        /// gets an empty states element.
        /// </summary>
        private void WriteCommands()
        {
            XmlElement commandsElement = mXmlResult.CreateElement("commands");
            mDriverElement.AppendChild(commandsElement);

            for (int i = 0; i < mSourceDescriptor.Commands.Count; i++)
            {
                XmlElement commandElement = mXmlResult.CreateElement("command");
                commandsElement.AppendChild(commandElement);
                // Attributes are written right after the element is attached.
                // WriteCommandAttributes accepts the element because it was created with the name
                // command.
                WriteCommandAttributes(commandElement, mSourceDescriptor.Commands[i]);

                //	Process and write the states
                XmlElement statesElement = mXmlResult.CreateElement("states");
                commandElement.AppendChild(statesElement);

                StateCollection states = mSourceDescriptor.Commands[i].States;
                for (int j = 0; j < states.Count; j++)
                {
                    XmlElement stateElement = mXmlResult.CreateElement("state");
                    statesElement.AppendChild(stateElement);

                    // State elements are created with the name state, so the name guard in
                    // WriteStateAttributes lets them through.
                    WriteStateAttributes(stateElement, states[j]);
                }
            }
        }

        /// <summary>
        /// Writes the attributes of one driver element: a type string, file name, version, a minor
        /// version derived from DriverStatus, location, an empty driver_id_str, and, when the
        /// driver has a descriptor, schema and minimum-version details.
        /// </summary>
        private void WriteDriverAttributes(XmlElement xmlElement, Driver driver)
        {
            // A DriverType that matches none of the six checks leaves driver_type as the empty
            // string.
            string driverType = "";
            if (driver.DriverType == driverTypes.DRIVERTYPE_SERIAL)
            {
                driverType = "serial";
            }
            else if (driver.DriverType == driverTypes.DRIVERTYPE_ETHERNET)
            {
                driverType = "ethernet";
            }
            else if (driver.DriverType == driverTypes.DRIVERTYPE_IR)
            {
                driverType = "ir";
            }
            else if (driver.DriverType == driverTypes.DRIVERTYPE_MLL)
            {
                driverType = "mll";
            }
            else if (driver.DriverType == driverTypes.DRIVERTYPE_HID_USB)
            {
                driverType = "hid_usb";
            }
            else if (driver.DriverType == driverTypes.DRIVERTYPE_HID_SERIAL)
            {
                driverType = "hid_serial";
            }

            xmlElement.SetAttribute("driver_type", driverType);
            xmlElement.SetAttribute("driver_name", driver.DriverFileName);
            // The version is written in invariant form, like the other numeric attributes.
            xmlElement.SetAttribute("driver_version", driver.DriverVersion.ToString(CultureInfo.InvariantCulture));
           
            //
            //  We need to translate the enum for translate friendly name into a database compatible integer.
            //
            int minorVersion = 0;
            // Maps each status to a fixed code. Example: a Released driver gives
            // driver_minor_version="2" and an ArchiveBeta driver gives "4". WorkInProgress and any
            // status not listed both give "0", so the attribute cannot tell them apart.
            DriverStatus driverStatus = driver.DriverStatus;
            switch (driverStatus)
            {
                case DriverStatus.WorkInProgress:
                    minorVersion = 0;
                    break;
                case DriverStatus.Beta:
                    minorVersion = 1;
                    break;
                case DriverStatus.Released:
                    minorVersion = 2;
                    break;
                case DriverStatus.Custom:
                    minorVersion = 3;
                    break;
                case DriverStatus.ArchiveBeta:
                    minorVersion = 4;
                    break;
                case DriverStatus.ArchiveReleased:
                    minorVersion = 5;
                    break;
                case DriverStatus.NotWorking:
                    minorVersion = 6;
                    break;
                default:
                    minorVersion = 0;
                    break;
            }

            xmlElement.SetAttribute("driver_minor_version", minorVersion.ToString(CultureInfo.InvariantCulture));
            xmlElement.SetAttribute("driver_location", driver.DriverLocation.ToString(CultureInfo.InvariantCulture));
            // driver_id_str is written as an empty string for every driver.
            xmlElement.SetAttribute("driver_id_str", "");

            // A driver without a descriptor gets none of these six attributes, so readers must
            // treat them as optional. The four version values use ToString() with no culture
            // argument, while is_userdriver and interface pass the invariant culture.
            if (driver.DriverDescriptor != null)
            {
                xmlElement.SetAttribute("schema_version", driver.DriverDescriptor.SchemaVersion.ToString());
                xmlElement.SetAttribute("min_library_version", driver.DriverDescriptor.MinLibraryVersion.ToString());
                xmlElement.SetAttribute("min_compiler_version", driver.DriverDescriptor.MinCompilerVersion.ToString());
                xmlElement.SetAttribute("min_gcpro_version", driver.DriverDescriptor.MinGCProVersion.ToString());
                xmlElement.SetAttribute("is_userdriver", driver.DriverDescriptor.IsUserDriver.ToString(CultureInfo.InvariantCulture));
                xmlElement.SetAttribute("interface", driver.DriverDescriptor.Interface.ToString(CultureInfo.InvariantCulture));
            }

        }

        /// <summary>
        /// Writes serial model attributes: ids in invariant form, names as given, WarmupTime as
        /// pwr_up and CooldownTime as pwr_down. max_lmp_hrs appears only when MaximumLampHours is
        /// above zero; a zero or negative value omits the attribute rather than writing it.
        /// </summary>
        private void WriteModelAttributes(XmlElement xElem, SerialModel model)
        {
            xElem.SetAttribute("model_id", model.ModelId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("mfg_id", model.ManufacturerId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("dev_type_id", model.DeviceTypeId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("model_name", model.ModelName);
            xElem.SetAttribute("mfg_name", model.ManufacturerName);
            xElem.SetAttribute("dev_type_name", model.DeviceTypeName);
            xElem.SetAttribute("pwr_up", model.WarmupTime.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("pwr_down", model.CooldownTime.ToString(CultureInfo.InvariantCulture));
            if (model.MaximumLampHours > 0)
            {
                xElem.SetAttribute("max_lmp_hrs", model.MaximumLampHours.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// IR models get only the six identity attributes, the ids and names of the model,
        /// manufacturer and device type, with no timing or lamp values.
        /// </summary>
        private void WriteModelAttributes(XmlElement xElem, IRModel model)
        {
            xElem.SetAttribute("model_id", model.ModelId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("mfg_id", model.ManufacturerId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("dev_type_id", model.DeviceTypeId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("model_name", model.ModelName);
            xElem.SetAttribute("mfg_name", model.ManufacturerName);
            xElem.SetAttribute("dev_type_name", model.DeviceTypeName);
        }

        /// <summary>
        /// HID USB models get the same six identity attributes as IR models.
        /// </summary>
        private void WriteModelAttributes(XmlElement xElem, HIDUSBModel model)
        {
            xElem.SetAttribute("model_id", model.ModelId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("mfg_id", model.ManufacturerId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("dev_type_id", model.DeviceTypeId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("model_name", model.ModelName);
            xElem.SetAttribute("mfg_name", model.ManufacturerName);
            xElem.SetAttribute("dev_type_name", model.DeviceTypeName);
        }

        /// <summary>
        /// Ethernet models get the same attributes as serial models, including the conditional
        /// max_lmp_hrs.
        /// </summary>
        private void WriteModelAttributes(XmlElement xElem, EthernetModel model)
        {
            xElem.SetAttribute("model_id", model.ModelId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("mfg_id", model.ManufacturerId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("dev_type_id", model.DeviceTypeId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("model_name", model.ModelName);
            xElem.SetAttribute("mfg_name", model.ManufacturerName);
            xElem.SetAttribute("dev_type_name", model.DeviceTypeName);
            xElem.SetAttribute("pwr_up", model.WarmupTime.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("pwr_down", model.CooldownTime.ToString(CultureInfo.InvariantCulture));
            if (model.MaximumLampHours > 0)
            {
                xElem.SetAttribute("max_lmp_hrs", model.MaximumLampHours.ToString(CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Writes supported_models for serial drivers. For each key with a non-null collection, it
        /// walks the models of the first driver's descriptor and emits one model element per
        /// distinct pair of model name and first-driver file name across the whole call. Under each
        /// model it writes the model attributes, a port configuration section with bitrates, and a
        /// drivers section listing every driver in that key's collection. Keys are visited in the
        /// dictionary's enumeration order.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<SerialDriver>> maps)
        {
            
            Dictionary<int, Collection<SerialDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            Collection<string> stringList = new Collection<string>();
            Collection<SerialDriver> list;

            foreach (int key in keys)
            {
                // A missing key or a null collection leaves list null, and the key is skipped. A
                // non-null collection must hold at least one driver, because list[0] supplies both
                // the models and the file name.
                maps.TryGetValue(key, out list);

                if (list == null)
                    continue;

                // Models come only from the first driver's descriptor; descriptors of the other
                // drivers in the collection are not walked.
                foreach (Model model in list[0].DriverDescriptor.Models)
                {
                    // This loop creates a model for each driver it finds
                    // If a driver exist twice but contains 2 models only create one model
                    string modelEntry = model.ModelName + list[0].DriverFileName;
                    // stringList spans all keys, so a model name already written for the same file
                    // name under an earlier key is skipped. Example: if keys 1 and 2 have first
                    // drivers with the same file name and both describe model X, only one model
                    // element is written, listing key 1's drivers. Contains is a linear search, so
                    // each check grows with the number of entries written.
                    if (!stringList.Contains(modelEntry))
                    {
                        stringList.Add(modelEntry);

                        XmlElement xmlModel = mXmlResult.CreateElement("model");
                        supportedModels.AppendChild(xmlModel);
                       
                        if (model != null)
                        {
                            // The cast requires every model in a serial driver's descriptor to be
                            // a SerialModel; any other type throws InvalidCastException.
                            WriteModelAttributes(xmlModel, (SerialModel)model);
                            SerialModel sModel = (SerialModel)model;

                            // Repointed before the port loop because WritePortConfigAttributes
                            // reads the pass-through timeout and delimiter from mSourceDescriptor.
                            // Without this step those attributes would come from whichever
                            // descriptor was set earlier.
                            mSourceDescriptor = list[0].DriverDescriptor;

                            XmlElement xmlPorts = mXmlResult.CreateElement("supported_port_configuations");
                            xmlModel.AppendChild(xmlPorts);
                            for (int j = 0; j < sModel.PortSettings.Count; j++)
                            {
                                SerialPortSettings psettings = sModel.PortSettings[j];
                                XmlElement xmlPort = mXmlResult.CreateElement("port_config");
                                xmlPorts.AppendChild(xmlPort);
                                // Port attributes are written before the bitrate children are
                                // added under the same port_config.
                                WritePortConfigAttributes(xmlPort, psettings);
                                // Write out the port bitrates.
                                for (int k = 0; k < psettings.BaudRates.Count; k++)
                                {
                                    // Created with the name bitrate so the guard in
                                    // WriteBitrateAttributes accepts it.
                                    XmlElement tXmlBitrate = mXmlResult.CreateElement("bitrate");
                                    xmlPort.AppendChild(tXmlBitrate);
                                    WriteBitrateAttributes(tXmlBitrate, psettings.BaudRates[k]);

                                }
                            }

                            if (list != null)
                            {
                                XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                                xmlModel.AppendChild(supportedDriver);

                                // Every driver in the collection is listed under each model taken
                                // from the first driver's descriptor.
                                foreach (SerialDriver driver in list)
                                {
                                    XmlElement sDriver = mXmlResult.CreateElement("driver");
                                    supportedDriver.AppendChild(sDriver);

                                    // Write out the driver details.
                                    WriteDriverAttributes(sDriver, driver);
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// MLL variant of the serial writer. It uses the same key walk, the same source of models
        /// from the first driver, and the same deduplication by name plus file, but writes no port
        /// configuration sections. Each model goes through the SerialModel attribute writer and
        /// gets a drivers list.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<MLLDriver>> maps)
        {

            Dictionary<int, Collection<MLLDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            Collection<string> stringList = new Collection<string>();
            Collection<MLLDriver> list;

            foreach (int key in keys)
            {
                maps.TryGetValue(key, out list);

                if (list == null)
                    continue;

                foreach (Model model in list[0].DriverDescriptor.Models)
                {
                    // This loop creates a model for each driver it finds
                    // If a driver exist twice but contains 2 models only create one model
                    string modelEntry = model.ModelName + list[0].DriverFileName;
                    if (!stringList.Contains(modelEntry))
                    {
                        stringList.Add(modelEntry);

                        XmlElement xmlModel = mXmlResult.CreateElement("model");
                        supportedModels.AppendChild(xmlModel);

                        if (model != null)
                        {
                            // Because of the cast to SerialModel, a model of any other type throws
                            // InvalidCastException here.
                            WriteModelAttributes(xmlModel, (SerialModel)model);

                            if (list != null)
                            {
                                XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                                xmlModel.AppendChild(supportedDriver);

                                foreach (MLLDriver driver in list)
                                {
                                    XmlElement sDriver = mXmlResult.CreateElement("driver");
                                    supportedDriver.AppendChild(sDriver);

                                    // Write out the driver details.
                                    WriteDriverAttributes(sDriver, driver);
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// HID serial variant: the same key walk and deduplication, model attributes written
        /// through a HIDSerialModel cast, and a drivers list, with no port sections.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<HIDSerialDriver>> maps)
        {

            Dictionary<int, Collection<HIDSerialDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            Collection<string> stringList = new Collection<string>();
            Collection<HIDSerialDriver> list;

            foreach (int key in keys)
            {
                maps.TryGetValue(key, out list);

                if (list == null)
                    continue;

                foreach (Model model in list[0].DriverDescriptor.Models)
                {
                    // This loop creates a model for each driver it finds
                    // If a driver exist twice but contains 2 models only create one model
                    string modelEntry = model.ModelName + list[0].DriverFileName;
                    if (!stringList.Contains(modelEntry))
                    {
                        stringList.Add(modelEntry);

                        XmlElement xmlModel = mXmlResult.CreateElement("model");
                        supportedModels.AppendChild(xmlModel);

                        if (model != null)
                        {
                            WriteModelAttributes(xmlModel, (HIDSerialModel)model);

                            if (list != null)
                            {
                                XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                                xmlModel.AppendChild(supportedDriver);

                                foreach (HIDSerialDriver driver in list)
                                {
                                    XmlElement sDriver = mXmlResult.CreateElement("driver");
                                    supportedDriver.AppendChild(sDriver);

                                    // Write out the driver details.
                                    WriteDriverAttributes(sDriver, driver);
                                }
                            }
                        }

                    }
                }

            }
        }


        /// <summary>
        /// HID USB variant with the same structure, casting each model to HIDUSBModel before
        /// writing its six identity attributes.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<HIDUSBDriver>> maps)
        {

            Dictionary<int, Collection<HIDUSBDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            Collection<string> stringList = new Collection<string>();
            Collection<HIDUSBDriver> list;

            foreach (int key in keys)
            {
                maps.TryGetValue(key, out list);

                if (list == null)
                    continue;

                foreach (Model model in list[0].DriverDescriptor.Models)
                {
                    // This loop creates a model for each driver it finds
                    // If a driver exist twice but contains 2 models only create one model
                    string modelEntry = model.ModelName + list[0].DriverFileName;
                    if (!stringList.Contains(modelEntry))
                    {
                        stringList.Add(modelEntry);

                        XmlElement xmlModel = mXmlResult.CreateElement("model");
                        supportedModels.AppendChild(xmlModel);

                        if (model != null)
                        {
                            WriteModelAttributes(xmlModel, (HIDUSBModel)model);

                            if (list != null)
                            {
                                XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                                xmlModel.AppendChild(supportedDriver);

                                foreach (HIDUSBDriver driver in list)
                                {
                                    XmlElement sDriver = mXmlResult.CreateElement("driver");
                                    supportedDriver.AppendChild(sDriver);

                                    // Write out the driver details.
                                    WriteDriverAttributes(sDriver, driver);
                                }
                            }
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Ethernet variant that writes one model element per key, with no deduplication. The model
        /// is the first entry in the Models of the first driver's descriptor; later models in that
        /// descriptor are not written. Under it come one port_config per IPSettings entry and a
        /// drivers list of every driver in the collection.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<EthernetDriver>> maps)
        {

            Dictionary<int, Collection<EthernetDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            XmlElement xmlModel;

            Collection<EthernetDriver> list;

            foreach (int key in keys)
            {
                // The model element is appended before the collection is looked up. A key with a
                // null collection, or whose first model is null, therefore still produces an empty
                // model element.
                xmlModel = mXmlResult.CreateElement("model");
                supportedModels.AppendChild(xmlModel);

                maps.TryGetValue(key, out list);

                if (list != null)
                {
                    EthernetModel model;
                    // Both indexers need at least one driver and one model, and the cast needs
                    // that model to be an EthernetModel.
                    model = (EthernetModel)list[0].DriverDescriptor.Models[0];

                    if (model != null)
                    {
                        WriteModelAttributes(xmlModel, model);

                        // Set as in the serial writer. The IPSettings overload of
                        // WritePortConfigAttributes does not read it, and after the call
                        // mSourceDescriptor holds the last key's descriptor.
                        mSourceDescriptor = list[0].DriverDescriptor;

                        XmlElement xmlPorts = mXmlResult.CreateElement("supported_port_configuations");
                        xmlModel.AppendChild(xmlPorts);
                        for (int j = 0; j < model.IPSettings.Count; j++)
                        {
                            IPSettings psettings = model.IPSettings[j];
                            XmlElement xmlPort = mXmlResult.CreateElement("port_config");
                            xmlPorts.AppendChild(xmlPort);
                            WritePortConfigAttributes(xmlPort, psettings);
                        }

                        if (list != null)
                        {
                            XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                            xmlModel.AppendChild(supportedDriver);

                            foreach (EthernetDriver driver in list)
                            {
                                XmlElement sDriver = mXmlResult.CreateElement("driver");
                                supportedDriver.AppendChild(sDriver);

                                // Write out the driver details.
                                WriteDriverAttributes(sDriver, driver);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IR variant: one model element per key, built from the first driver's IrModel property
        /// instead of the descriptor's Models. It is followed by an empty
        /// supported_port_configuations element and the drivers list.
        /// </summary>
        private void WriteModels(XmlElement supportedModels, Dictionary<int, Collection<IRDriver>> maps)
        {

            Dictionary<int, Collection<IRDriver>>.KeyCollection keys = maps.Keys;
            if (keys == null)
                return;

            XmlElement xmlModel;

            Collection<IRDriver> list;

            foreach (int key in keys)
            {
                xmlModel = mXmlResult.CreateElement("model");
                // As in the Ethernet writer, the element exists before the lookup, so a null
                // collection or a null IrModel leaves an empty model.
                supportedModels.AppendChild(xmlModel);
                maps.TryGetValue(key, out list);

                if (list != null)
                {
                    IRModel model;
                    model = list[0].IrModel;

                    if (model != null)
                    {
                        WriteModelAttributes(xmlModel, model);

                        // No port_config children are ever added, so this section is empty on
                        // every IR model.
                        XmlElement xmlPorts = mXmlResult.CreateElement("supported_port_configuations");
                        xmlModel.AppendChild(xmlPorts);

                        if (list != null)
                        {
                            XmlElement supportedDriver = mXmlResult.CreateElement("drivers");
                            xmlModel.AppendChild(supportedDriver);

                            foreach (IRDriver driver in list)
                            {
                                XmlElement sDriver = mXmlResult.CreateElement("driver");
                                supportedDriver.AppendChild(sDriver);

                                // Write out the driver details.
                                WriteDriverAttributes(sDriver, driver);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes a serial port configuration onto port_config: protocol for the three named
        /// interface types, data and stop bits in invariant form, parity and flow control as enum
        /// member names, then the pass-through settings from mSourceDescriptor and the default
        /// flag. An interface type other than RS232, RS422 or RS485 writes no protocol attribute.
        /// </summary>
        private void WritePortConfigAttributes(XmlElement xElem, SerialPortSettings psettings)
        {
            switch (psettings.SerialPortType)
            {
                case SerialInterfaceType.RS232:
                    xElem.SetAttribute("protocol", "RS-232");
                    break;
                case SerialInterfaceType.RS422:
                    xElem.SetAttribute("protocol", "RS-422");
                    break;
                case SerialInterfaceType.RS485:
                    xElem.SetAttribute("protocol", "RS-485");
                    break;
            }
            xElem.SetAttribute("data_bits", psettings.DataBits.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("stop_bits", psettings.StopBits.ToString(CultureInfo.InvariantCulture));
            // Enum.GetName yields the member name; for example, Parity.Even becomes "Even".
            xElem.SetAttribute("parity", Enum.GetName(typeof(System.IO.Ports.Parity), psettings.Parity));
            xElem.SetAttribute("flow_ctrl", Enum.GetName(typeof(FlowControlSetting), psettings.FlowControl));
            // The pass-through values belong to the descriptor, not the port, so every port_config
            // of one model repeats the same timeout and delimiter values. The caller must already
            // have set mSourceDescriptor to that model's descriptor.
            xElem.SetAttribute("passthru_timeout", mSourceDescriptor.PassThroughSettings.Timeout.ToString(CultureInfo.InvariantCulture));

            // Maps None, Length and Character to 0, 1 and 2; any other delimiter type writes no
            // passthru_delim_type attribute.
            switch (mSourceDescriptor.PassThroughSettings.DelimiterType)
            {
                case PassThruDelimiter.None:
                    xElem.SetAttribute("passthru_delim_type", "0");
                    break;
                case PassThruDelimiter.Length:
                    xElem.SetAttribute("passthru_delim_type", "1");
                    break;
                case PassThruDelimiter.Character:
                    xElem.SetAttribute("passthru_delim_type", "2");
                    break;
            }

            xElem.SetAttribute("passthru_delim_value", mSourceDescriptor.PassThroughSettings.DelimiterValue.ToString(CultureInfo.InvariantCulture));

            if (psettings.IsDefault)
            {
                xElem.SetAttribute("is_default", "1");
            }
            else
            {
                xElem.SetAttribute("is_default", "0");
            }
        }

        /// <summary>
        /// Writes an Ethernet port configuration: the protocol name for Ethernet, Http or Telnet
        /// (none for other values), is_default as 1 or 0, the default port and default_durt in
        /// invariant form, and the user name and password as given.
        /// </summary>
        private void WritePortConfigAttributes(XmlElement xElem, IPSettings psettings)
        {
            switch (psettings.Protocol)
            {
                case EthernetProtocol.Ethernet:
                    xElem.SetAttribute("protocol", "Ethernet");
                    break;
                case EthernetProtocol.Http:
                    xElem.SetAttribute("protocol", "Http");
                    break;
                case EthernetProtocol.Telnet:
                    xElem.SetAttribute("protocol", "Telnet");
                    break;
            }

            if (psettings.IsDefault)
            {
                xElem.SetAttribute("is_default", "1");
            }
            else
            {
                xElem.SetAttribute("is_default", "0");
            }

            xElem.SetAttribute("default_port", psettings.DefaultPort.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("default_durt", psettings.DefaultDurt.ToString(CultureInfo.InvariantCulture));
            // The string values pass straight to SetAttribute, and XmlDocument escapes markup
            // characters in attribute values when it saves.
            xElem.SetAttribute("user_name", psettings.Username);
            xElem.SetAttribute("password", psettings.Password);
            
        }

        /// <summary>
        /// Writes a state's attributes only onto an element named state: id, names, control type,
        /// result values, priority, enabled flag and range fields, ending with range_offset and
        /// range_scaler set to 0.
        /// </summary>
        private void WriteStateAttributes(XmlElement xElem, State state)
        {
            if (xElem.Name != "state")
            {
                return;
            }

            xElem.SetAttribute("state_id", state.Id.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("state_name", state.LanterexName);
            xElem.SetAttribute("state_gui_name", state.FriendlyName);
            xElem.SetAttribute("control_type_id", state.ControlTypeId.ToString(CultureInfo.InvariantCulture));
            xElem.SetAttribute("state_result", state.DownResult.ToString(CultureInfo.InvariantCulture));
            // A zero UpResult is written as an empty up_state_result rather than "0"; any other
            // value, negative ones included, is written as its invariant number. Example: UpResult
            // 5 gives "5", and UpResult 0 gives "".
            if (state.UpResult != 0)
            {
                xElem.SetAttribute("up_state_result", state.UpResult.ToString(CultureInfo.InvariantCulture));
            }
            else
            {
                xElem.SetAttribute("up_state_result", "");
            }

            xElem.SetAttribute("state_priority", state.Priority.ToString(CultureInfo.InvariantCulture));
            if (state.IsEnabled)
            {
                xElem.SetAttribute("state_enable", "1");
            }
            else
            {
                xElem.SetAttribute("state_enable", "0");
            }

            // Range is read for every state, but its values are written only for control type ids
            // 3 and 9.
            Range range = state.Range;
            int controlTypeId = state.ControlTypeId;

            if (controlTypeId == 3 || controlTypeId == 9) //If this control type has a range!
            {
                // Minimum, maximum and interval are written in invariant form; the unit label is
                // copied as given.
                xElem.SetAttribute("range_min", range.Minimum.ToString(CultureInfo.InvariantCulture));
                xElem.SetAttribute("range_max", range.Maximum.ToString(CultureInfo.InvariantCulture));
                xElem.SetAttribute("range_step", range.Interval.ToString(CultureInfo.InvariantCulture));
                xElem.SetAttribute("range_label", range.UnitLabel);

            }
            else // No range values in this case
            {
                // Every other control type gets the four range attributes as empty strings, so
                // each state element carries the same set of attributes either way.
                xElem.SetAttribute("range_min", "");
                xElem.SetAttribute("range_max", "");
                xElem.SetAttribute("range_step", "");
                xElem.SetAttribute("range_label", "");
            }

            // These two attributes are the same constant for every state, whatever its range or
            // control type.
            xElem.SetAttribute("range_offset", "0");
            xElem.SetAttribute("range_scaler", "0");

        }

    }

}
