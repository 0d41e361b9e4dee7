// Stand-in for a device of part 001 (video scaler/switcher): what one model starts with.
//
// How a panel gets its own start values: add ONE file stubs/DeviceStandIn/Panels/<Panel>.cs with a
// class deriving from PanelProfile whose constructor passes the panel's name (DVS304, DVS510,
// IN1508, PSA, RGB300) and fills the tables below. Device.FindProfile finds it by reflection; no
// other file needs an edit. Example:
//
//     namespace DeviceStandIn.Panels
//     {
//         public class RGB300 : PanelProfile
//         {
//             public RGB300() : base("RGB300")
//             {
//                 PartNumber = "60-906-01"; Inputs = 1; FirmwareVersion = "1.10";
//                 Value(CmdName.Brightness, "64", perInput: true, tag: "Brt", min: 0, max: 127);
//                 Value(CmdName.FirmwareVersion, "1.10");
//             }
//         }
//     }
//
// A model whose replies need more than "tag + fields joined by '*'" overrides Reply (for one
// command, return null for the rest) or Execute.
using System;
using System.Collections.Generic;
using DeviceCtrlLibrary;

namespace DeviceStandIn
{
    public class PanelProfile
    {
        public PanelProfile(string name)
        {
            Name = name;
        }

        /// <summary>Panel name as the host is started with (DVS304, DVS510, IN1508, PSA, RGB300).</summary>
        public string Name { get; private set; }

        /// <summary>Part number, inputs, outputs and firmware the host starts the panel with (null/0: the host's own).</summary>
        public string PartNumber { get; set; }
        public int Inputs { get; set; }
        public int Outputs { get; set; }
        public string FirmwareVersion { get; set; }

        /// <summary>Start value of each command: the reply fields joined by '*' (for a per-input command, without the input).</summary>
        public readonly Dictionary<CmdName, string> Defaults = new Dictionary<CmdName, string>();

        /// <summary>Commands held once per input: their first parameter (or reply field) is the input.</summary>
        public readonly HashSet<CmdName> PerInput = new HashSet<CmdName>();

        /// <summary>Echo prefix each reply starts with (RxTag); the command's name where none is given.</summary>
        public readonly Dictionary<CmdName, string> Tags = new Dictionary<CmdName, string>();

        /// <summary>Commands after whose Set the device sends a Reconfig notice (the current input's settings changed).</summary>
        public readonly HashSet<CmdName> ReconfigAfter = new HashSet<CmdName>();

        /// <summary>Range of a command's value, given to the panel's GetCmdMinMaxEvent.</summary>
        public readonly Dictionary<CmdName, KeyValuePair<int, int>> Ranges = new Dictionary<CmdName, KeyValuePair<int, int>>();

        /// <summary>
        /// Declares a command's start value, and optionally whether it is per input, its echo prefix
        /// and its range.
        /// </summary>
        protected void Value(CmdName name, string value, bool perInput = false, string tag = null, int? min = null, int? max = null)
        {
            Defaults[name] = value;
            if (perInput)
            {
                PerInput.Add(name);
            }
            if (tag != null)
            {
                Tags[name] = tag;
            }
            if (min.HasValue && max.HasValue)
            {
                Ranges[name] = new KeyValuePair<int, int>(min.Value, max.Value);
            }
        }

        /// <summary>Declares only a command's range.</summary>
        protected void Range(CmdName name, int min, int max)
        {
            Ranges[name] = new KeyValuePair<int, int>(min, max);
        }

        public string TagOf(CmdName name)
        {
            string tag;
            return Tags.TryGetValue(name, out tag) ? tag : name.ToString();
        }

        /// <summary>
        /// A model's own reply to a command, or null to let the device answer in the common way.
        /// Runs before the device's own handling; the state is read and written through device.
        /// </summary>
        public virtual RespEntry Reply(Device device, CmdName name, CmdType type, object[] txParams)
        {
            return null;
        }

        /// <summary>
        /// Replies the device sends on its own after answering a command: a Reconfig notice after a
        /// Set of a command in ReconfigAfter, else none.
        /// </summary>
        public virtual IEnumerable<RespEntry> Notices(Device device, CmdName name, CmdType type)
        {
            if (type == CmdType.Set && ReconfigAfter.Contains(name))
            {
                return new[] { new RespEntry(CmdName.Reconfig, "Reconfig", "Reconfig", true) };
            }
            return new RespEntry[0];
        }

        /// <summary>
        /// A model's own handling of an action command (a reset, save, recall...); false lets the
        /// device do its common handling.
        /// </summary>
        public virtual bool Execute(Device device, CmdName name, CmdType type, object[] txParams)
        {
            return false;
        }
    }
}
