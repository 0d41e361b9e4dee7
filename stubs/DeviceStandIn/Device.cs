// Stand-in for a device of part 001 (video scaler/switcher) together with the host's link to it.
// A host wires a panel's events to it (Wire) and the device answers in process:
// - a command (ControlCmdEvent) gets a RespEntry from the device's state table: a Set stores the
//   value and echoes it, a View returns the stored value as "RxTag + fields joined by '*'" (input
//   first for a per-input command), an action does what it names (resets restore the start values,
//   SaveConfig writes the state to box.cfg in the device folder, RestoreConfig reads it back,
//   presets mark their slot); a View of a command it holds nothing for gets the device's error
//   reply "E10". With e.Sync false the reply is also handed to the panel's UpdateUserControl on its
//   UI thread.
// - GetCmdMinMaxEvent gets the command's range, IsDeviceConnectedEvent true while connected;
//   Disconnect/Reconnect drop and restore the link.
// - the file events list, get, put and delete files in a folder standing for the device's file
//   system.
// Start values come per model from PanelProfile (see PanelProfile.cs: one file per panel in Panels/).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DeviceCtrlLibrary;
using Lanterex.Communication.FileTransfer;

namespace DeviceStandIn
{
    public class Device
    {
        /// <summary>The device's reply to a command it does not know.</summary>
        public const string ErrorInvalidCommand = "E10";

        private readonly object sync = new object();
        private readonly Dictionary<string, string> state = new Dictionary<string, string>();
        private readonly List<CtrlCmdEventArgs> received = new List<CtrlCmdEventArgs>();

        public Device(PanelProfile profile, string folder)
        {
            Profile = profile;
            Folder = folder;
            Directory.CreateDirectory(folder);
            Connected = true;
            Reset();
        }

        public PanelProfile Profile { get; private set; }

        /// <summary>The folder standing for the device's file system.</summary>
        public string Folder { get; private set; }

        public bool Connected { get; set; }

        /// <summary>Commands the device leaves unanswered (as if the reply never came).</summary>
        public readonly HashSet<CmdName> NoReply = new HashSet<CmdName>();

        /// <summary>Commands the device answers with an error reply.</summary>
        public readonly HashSet<CmdName> ErrorReply = new HashSet<CmdName>();

        /// <summary>Every command received, in order.</summary>
        public List<CtrlCmdEventArgs> Received
        {
            get { lock (sync) { return new List<CtrlCmdEventArgs>(received); } }
        }

        /// <summary>Raised when the panel asks the host to drop the link.</summary>
        public event EventHandler Disconnected;

        /// <summary>The profile of a panel from Panels/, or an empty one.</summary>
        public static PanelProfile FindProfile(string panelName)
        {
            foreach (Type type in typeof(Device).Assembly.GetTypes())
            {
                if (typeof(PanelProfile).IsAssignableFrom(type) && type != typeof(PanelProfile) && !type.IsAbstract &&
                    type.GetConstructor(Type.EmptyTypes) != null)
                {
                    PanelProfile profile = (PanelProfile)Activator.CreateInstance(type);
                    if (string.Equals(profile.Name, panelName, StringComparison.OrdinalIgnoreCase))
                    {
                        return profile;
                    }
                }
            }
            return new PanelProfile(panelName);
        }

        #region State
        private static string Key(CmdName name, int? input)
        {
            return input.HasValue ? name + "#" + input.Value : name.ToString();
        }

        /// <summary>Restores every start value.</summary>
        public void Reset()
        {
            lock (sync)
            {
                state.Clear();
                foreach (KeyValuePair<CmdName, string> pair in Profile.Defaults)
                {
                    ResetValue(pair.Key);
                }
            }
        }

        private void ResetValue(CmdName name)
        {
            string value;
            if (!Profile.Defaults.TryGetValue(name, out value))
            {
                return;
            }
            if (Profile.PerInput.Contains(name))
            {
                for (int input = 1; input <= Math.Max(1, Profile.Inputs); input++)
                {
                    state[Key(name, input)] = value;
                }
            }
            else
            {
                state[Key(name, null)] = value;
            }
        }

        /// <summary>The stored value (fields joined by '*'), null when none.</summary>
        public string Get(CmdName name, int? input = null)
        {
            lock (sync)
            {
                string value;
                if (Profile.PerInput.Contains(name) && !input.HasValue)
                {
                    input = CurrentInput;
                }
                return state.TryGetValue(Key(name, Profile.PerInput.Contains(name) ? input : null), out value) ? value : null;
            }
        }

        public void Set(CmdName name, string value, int? input = null)
        {
            lock (sync)
            {
                if (Profile.PerInput.Contains(name) && !input.HasValue)
                {
                    input = CurrentInput;
                }
                state[Key(name, Profile.PerInput.Contains(name) ? input : null)] = value;
            }
        }

        /// <summary>The selected input (InputSelect, else InputSelectVideo, else 1).</summary>
        public int CurrentInput
        {
            get
            {
                string value;
                int input;
                if ((state.TryGetValue(Key(CmdName.InputSelect, null), out value) ||
                     state.TryGetValue(Key(CmdName.InputSelectVideo, null), out value)) &&
                    int.TryParse(value.Split('*')[0], out input) && input > 0)
                {
                    return input;
                }
                return 1;
            }
        }
        #endregion State

        #region Panel events
        /// <summary>Subscribes every event of the panel to this device.</summary>
        public void Wire(DeviceControl panel)
        {
            panel.ControlCmdEvent += OnControlCmd;
            panel.GetCmdMinMaxEvent += OnGetCmdMinMax;
            panel.IsDeviceConnectedEvent += IsDeviceConnected;
            panel.DisconnectEvent += OnDisconnect;
            panel.ReconnectEvent += OnReconnect;
            panel.GetFileFromDeviceEvent += GetFileFromDevice;
            panel.UploadFileToDeviceEvent += UploadFileToDevice;
            panel.DeleteDeviceFileEvent += DeleteDeviceFile;
            panel.GetDeviceDirectoryEvent += GetDeviceDirectory;
        }

        public void OnControlCmd(object sender, ref CtrlCmdEventArgs e)
        {
            RespEntry resp = null;
            lock (sync)
            {
                received.Add(e);
                if (Connected && !NoReply.Contains(e.TxClass))
                {
                    resp = Answer(e.TxClass, e.TxType, e.TxParams);
                    resp.TxParams = e.TxParams;
                }
            }
            e.RespEntry = resp;

            DeviceControl panel = sender as DeviceControl;
            if (!e.Sync && resp != null && panel != null && panel.IsHandleCreated)
            {
                panel.BeginInvoke(new Action<RespEntry>(panel.UpdateUserControl), resp);
            }
            if (resp != null && resp.RxValid && panel != null && panel.IsHandleCreated)
            {
                foreach (RespEntry notice in Profile.Notices(this, e.TxClass, e.TxType))
                {
                    panel.BeginInvoke(new Action<RespEntry>(panel.UpdateUserControl), notice);
                }
            }
        }

        public void OnGetCmdMinMax(object sender, ref CmdMinMaxEventArgs e)
        {
            KeyValuePair<int, int> range;
            if (e != null && Profile.Ranges.TryGetValue(e.CmdName, out range))
            {
                e.Min = range.Key;
                e.Max = range.Value;
            }
        }

        public bool IsDeviceConnected(object sender, EventArgs e)
        {
            return Connected;
        }

        public void OnDisconnect(object sender, EventArgs e)
        {
            Connected = false;
            if (Disconnected != null)
            {
                Disconnected(this, EventArgs.Empty);
            }
        }

        public bool OnReconnect(bool bSilent)
        {
            Connected = true;
            return true;
        }
        #endregion Panel events

        #region Answers
        private RespEntry Reply(CmdName name, string data, bool valid = true)
        {
            return new RespEntry(name, data, Profile.TagOf(name), valid);
        }

        private RespEntry Error(CmdName name)
        {
            return new RespEntry(name, ErrorInvalidCommand, Profile.TagOf(name), false);
        }

        private static string Text(object o)
        {
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        private RespEntry Answer(CmdName name, CmdType type, object[] p)
        {
            // A panel may send its parameters in fixed slots, the unused ones null (PSA).
            p = p == null ? null : p.Reverse().SkipWhile(o => o == null).Reverse().ToArray();
            if (ErrorReply.Contains(name))
            {
                return Error(name);
            }

            RespEntry own = Profile.Reply(this, name, type, p);
            if (own != null)
            {
                return own;
            }

            if (Profile.Execute(this, name, type, p) || Act(name, p))
            {
                return Reply(name, Profile.TagOf(name) + string.Join("*", (p ?? new object[0]).Select(Text)));
            }

            bool perInput = Profile.PerInput.Contains(name);
            int? input = null;
            int count = p == null ? 0 : p.Length;

            if (type == CmdType.View)
            {
                if (name == CmdName.ListFilesInDirectory)
                {
                    return Reply(name, Listing());
                }
                if (perInput && count > 0)
                {
                    input = Convert.ToInt32(p[0], CultureInfo.InvariantCulture);
                }
                return ViewReply(name, perInput ? (input ?? CurrentInput) : (int?)null);
            }

            // Set (and any other kind): store the value, echo it.
            if (perInput && count >= 2)
            {
                input = Convert.ToInt32(p[0], CultureInfo.InvariantCulture);
                Set(name, string.Join("*", p.Skip(1).Select(Text)), input);
            }
            else if (count > 0)
            {
                Set(name, string.Join("*", p.Select(Text)), perInput ? CurrentInput : (int?)null);
            }
            return ViewReply(name, perInput ? (input ?? CurrentInput) : (int?)null);
        }

        private RespEntry ViewReply(CmdName name, int? input)
        {
            string value = Get(name, input);
            if (value == null)
            {
                return Error(name);
            }
            return Reply(name, Profile.TagOf(name) + (input.HasValue ? input.Value + "*" : string.Empty) + value);
        }

        /// <summary>The common action commands; false for any other command.</summary>
        private bool Act(CmdName name, object[] p)
        {
            string first = p != null && p.Length > 0 ? Text(p[0]) : null;
            switch (name)
            {
                case CmdName.SystemReset:
                case CmdName.AbsoluteReset:
                case CmdName.ResetIN1508:
                    Reset();
                    return true;
                case CmdName.ResetAudioInputs:
                    ResetValue(CmdName.InpAudGain);
                    return true;
                case CmdName.ResetPicImgPosSize:
                    foreach (CmdName picture in new[] { CmdName.HorzPosition, CmdName.VertPosition, CmdName.HorzSize, CmdName.VertSize,
                                                        CmdName.Brightness, CmdName.Contrast, CmdName.Color, CmdName.Tint, CmdName.Detail })
                    {
                        ResetValue(picture);
                    }
                    return true;
                case CmdName.Directory:
                    return true;
                case CmdName.SaveConfig:
                    SaveState(Path.Combine(Folder, DeviceStrings.BoxCfg));
                    return true;
                case CmdName.RestoreConfig:
                    string backup = Path.Combine(Path.Combine(Folder, "nortxe-backup"), DeviceStrings.BoxCfg);
                    LoadState(File.Exists(backup) ? backup : Path.Combine(Folder, DeviceStrings.BoxCfg));
                    return true;
                case CmdName.EraseFile:
                    return first != null && DeleteDeviceFile(first);
                case CmdName.SaveInpPreset:
                case CmdName.SaveUserPreset:
                    MarkPreset(name == CmdName.SaveInpPreset ? CmdName.ViewInputPresets : CmdName.ViewUserPresets, p);
                    return true;
                case CmdName.RecallInpPreset:
                case CmdName.RecallUserPreset:
                case CmdName.RecallPipPreset:
                case CmdName.SavePipPreset:
                case CmdName.ExecuteAutoImage:
                case CmdName.ExecuteAndFillAutoImage:
                case CmdName.ExecuteAndFollowAutoImage:
                    return true;
            }
            return false;
        }

        /// <summary>Sets the slot's flag ('1') in a preset listing of '0'/'1' characters.</summary>
        private void MarkPreset(CmdName listing, object[] p)
        {
            string flags = Get(listing);
            int slot;
            if (flags == null || p == null || p.Length == 0 || !int.TryParse(Text(p[p.Length - 1]), out slot) || slot < 1 || slot > flags.Length)
            {
                return;
            }
            char[] chars = flags.ToCharArray();
            chars[slot - 1] = '1';
            Set(listing, new string(chars));
        }

        private void SaveState(string file)
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, string> pair in state.OrderBy(s => s.Key, StringComparer.Ordinal))
            {
                text.Append(pair.Key).Append('=').Append(pair.Value).Append("\r\n");
            }
            File.WriteAllText(file, text.ToString());
        }

        private void LoadState(string file)
        {
            if (!File.Exists(file))
            {
                return;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    state[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            }
        }
        #endregion Answers

        #region Files
        private string DevicePath(string path)
        {
            string relative = (path ?? string.Empty).Replace('\\', '/').TrimStart('/');
            return Path.Combine(Folder, relative.Replace('/', Path.DirectorySeparatorChar));
        }

        /// <summary>
        /// The device's file listing: "path/name ddd, dd MMM yyyy HH:mm:ss.fff GMT size" lines, then
        /// the free space (the panels cut the four characters before " GMT", or " GMT" itself, off
        /// the date before parsing it).
        /// </summary>
        public string Listing()
        {
            StringBuilder text = new StringBuilder();
            foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
            {
                FileInfo info = new FileInfo(file);
                string name = file.Substring(Folder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                text.AppendFormat(CultureInfo.InvariantCulture, "{0} {1:ddd, dd MMM yyyy HH:mm:ss.fff} GMT {2}\r\n",
                                  name, info.LastWriteTimeUtc, info.Length);
            }
            text.Append("1048576 Bytes Left");
            return text.ToString();
        }

        /// <summary>Copies a device file to a local file, or into a local folder under its path on the device.</summary>
        public bool GetFileFromDevice(string sourceFilePath, string destinationFilePath)
        {
            string source = DevicePath(sourceFilePath);
            if (!File.Exists(source) || string.IsNullOrEmpty(destinationFilePath))
            {
                return false;
            }
            string destination = Directory.Exists(destinationFilePath)
                ? Path.Combine(destinationFilePath, source.Substring(Folder.Length).TrimStart(Path.DirectorySeparatorChar))
                : destinationFilePath;
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(source, destination, true);
            return true;
        }

        /// <summary>Copies a local file to a path on the device.</summary>
        public bool UploadFileToDevice(string sourceFilePath, string destinationFilePath)
        {
            if (!File.Exists(sourceFilePath))
            {
                return false;
            }
            string destination = DevicePath(destinationFilePath);
            Directory.CreateDirectory(Path.GetDirectoryName(destination));
            File.Copy(sourceFilePath, destination, true);
            return true;
        }

        public bool DeleteDeviceFile(string filePath)
        {
            string file = DevicePath(filePath);
            if (!File.Exists(file))
            {
                return false;
            }
            File.Delete(file);
            return true;
        }

        public DeviceDirectoryInfo GetDeviceDirectory(string directoryPath)
        {
            return Directory.Exists(DevicePath(directoryPath)) ? new DeviceDirectoryInfo() : null;
        }
        #endregion Files
    }
}
