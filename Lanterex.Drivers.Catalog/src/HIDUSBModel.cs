/*
 * Model of the HID_USB driver type that adds a collection of serial port settings to the fields it
 * fills in from Model. Both argument-taking constructors chain to the parameterless one, so names
 * start empty and portSettings holds a collection once construction ends.
 */
using System;


namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class HIDUSBModel : Model
    {
        private SerialPortSettingsCollection portSettings;

        public HIDUSBModel()
        {
            modelName = "";
            manufactureName = "";
            driverTypeName = "HID_USB";
            portSettings = new SerialPortSettingsCollection();
        }

        public HIDUSBModel(string model_Name, 
                           string manufacture_Name, 
                           int deviceType_Id):this()
        {
            // Overwrites the empty names set by this(); fields not passed in keep their earlier
            // values.
            modelName = model_Name;
            manufactureName = manufacture_Name;
            driverTypeName = "HID_USB";
            deviceTypeId = deviceType_Id;
        }

        public HIDUSBModel(
               int model_Id, string model_Name, int manufacturer_Id
             , string manufacture_Name, int deviceType, string deviceType_Name
             , string driver_FileName, int _Version):this()
        {
            modelId = model_Id;
            modelName = model_Name;
            manufacturerId = manufacturer_Id;
            manufactureName = manufacture_Name;
            deviceTypeId = deviceType;
            deviceTypeName = deviceType_Name;
            // Replaces the collection already created by this() with a fresh empty one.
            portSettings = new SerialPortSettingsCollection();
            driverFileName = driver_FileName;
            version = _Version;
            driverTypeName = "HID_USB";
        }
     
        public SerialPortSettingsCollection PortSettings
        {
            get { return this.portSettings; }
            set { this.portSettings = value; }
        }

    }
}
