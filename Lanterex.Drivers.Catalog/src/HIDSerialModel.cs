/*
 * Model of the HID_SERIAL driver type: each constructor runs the matching HIDUSBModel constructor,
 * which sets "HID_USB", and only then overwrites driverTypeName, so the base call must stay first.
 */
using System;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class HIDSerialModel : HIDUSBModel
    {
        public HIDSerialModel() : base() 
        {
            driverTypeName = "HID_SERIAL";
        }

        public HIDSerialModel(
               int model_Id, string model_Name, int manufacturer_Id
             , string manufacture_Name, int deviceType, string deviceType_Name
             , string driver_FileName, int _Version)
            : base(model_Id, model_Name, manufacturer_Id
             , manufacture_Name, deviceType, deviceType_Name
             , driver_FileName, _Version)
        {
            driverTypeName = "HID_SERIAL";
        }

    }
}
