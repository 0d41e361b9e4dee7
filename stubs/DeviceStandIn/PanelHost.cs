// Stand-in for the host program's start of a part 001 panel (used by examples/DeviceCtrlHost and
// the tests): creates the panel by reflection from DeviceCtrlLibrary (a panel left out of the
// build is reported absent), wires every event to a Device stand-in and sets the firmware version.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DeviceCtrlLibrary;

namespace DeviceStandIn
{
    public class PanelHost
    {
        private class PanelInfo
        {
            public string TypeName;
            public string PartNumber;
            public int Inputs;
            public int Outputs;
            public string FirmwareVersion;
        }

        private static readonly Dictionary<string, PanelInfo> panels = new Dictionary<string, PanelInfo>(StringComparer.OrdinalIgnoreCase)
        {
            { "DVS304", new PanelInfo { TypeName = "DeviceCtrlLibrary.DVSControl", PartNumber = "60-1027-04", Inputs = 4, Outputs = 1, FirmwareVersion = "2.06" } },
            { "DVS510", new PanelInfo { TypeName = "DeviceCtrlLibrary.DVS510Control", PartNumber = "60-835-01", Inputs = 6, Outputs = 1, FirmwareVersion = "1.00" } },
            { "IN1508", new PanelInfo { TypeName = "DeviceCtrlLibrary.IN1508Control", PartNumber = "60-569-01", Inputs = 8, Outputs = 1, FirmwareVersion = "2.31" } },
            { "PSA", new PanelInfo { TypeName = "DeviceCtrlLibrary.PsaControl", PartNumber = "60-968-01", Inputs = 7, Outputs = 1, FirmwareVersion = "1.03" } },
            { "RGB300", new PanelInfo { TypeName = "DeviceCtrlLibrary.RGBToDVI_HDMI300Control", PartNumber = "60-906-01", Inputs = 1, Outputs = 1, FirmwareVersion = "1.00" } },
        };

        public static IEnumerable<string> PanelNames
        {
            get { return panels.Keys; }
        }

        /// <summary>The panel's class in DeviceCtrlLibrary, null when the panel is not in the build.</summary>
        public static Type FindPanelType(string panelName)
        {
            PanelInfo info;
            if (!panels.TryGetValue(panelName, out info))
            {
                return null;
            }
            return typeof(DeviceControl).Assembly.GetType(info.TypeName, false);
        }

        public DeviceControl Panel { get; private set; }
        public Device Device { get; private set; }
        public string PartNumber { get; private set; }
        public string FirmwareVersion { get; private set; }

        /// <summary>
        /// Creates the panel with a part number it accepts, at a security level (11 user, 12
        /// admin), wired to a new Device whose file system is deviceFolder; sets its firmware
        /// version. The caller shows it and calls InitDeviceControl.
        /// </summary>
        public static PanelHost Create(string panelName, int securityLevel, string deviceFolder)
        {
            Type type = FindPanelType(panelName);
            if (type == null)
            {
                throw new ArgumentException(string.Format("The panel {0} is not in this build of DeviceCtrlLibrary.", panelName));
            }
            PanelInfo info = panels[panelName];
            PanelProfile profile = Device.FindProfile(panelName);

            PanelHost host = new PanelHost();
            host.PartNumber = profile.PartNumber ?? info.PartNumber;
            host.FirmwareVersion = profile.FirmwareVersion ?? info.FirmwareVersion;
            if (profile.Inputs == 0)
            {
                profile.Inputs = info.Inputs;
            }
            if (profile.Outputs == 0)
            {
                profile.Outputs = info.Outputs;
            }
            host.Device = new Device(profile, deviceFolder);

            // The constructor's parameters by type, in order: part number, connection, then the
            // numbers of inputs and outputs and the security level.
            ConstructorInfo ctor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            int[] numbers = { profile.Inputs, profile.Outputs, securityLevel };
            int next = 0;
            object[] args = ctor.GetParameters().Select(p =>
            {
                if (p.ParameterType == typeof(string))
                {
                    return (object)host.PartNumber;
                }
                if (p.ParameterType == typeof(ConnectionType))
                {
                    return ConnectionType.ETHERNET;
                }
                if (p.ParameterType == typeof(int) && next < numbers.Length)
                {
                    return numbers[next++];
                }
                return p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null;
            }).ToArray();

            host.Panel = (DeviceControl)ctor.Invoke(args);
            host.Device.Wire(host.Panel);
            host.Panel.FirmwareVersion = host.FirmwareVersion;
            return host;
        }
    }
}
