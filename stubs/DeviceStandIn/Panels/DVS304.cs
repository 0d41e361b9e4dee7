// Stand-in start values of a DVS304 scaler (60-1027-04: DVI model with audio and SDI), 4 inputs,
// with the reply forms its panel (DVSControl) reads:
// - a value after its echo prefix ("Zoom100"); per-input picture, sampling, position and size
//   values with the input first ("Brightness1*64"), of which the panel reads the last field;
// - InfoRequest: "Vid<in> Aud<in> Typ<type> Std<std> Pre<3 flags> Sdi<in or ->";
// - InpVidType: input digit, "Typ", type digit ("2Typ4");
// - PixelInfo: "Pxi", 3 more characters, then six min/max numbers;
// - FirmwareVersion, OsdTextLabel, InpPresetName: the bare text (no prefix);
// - InputSelect/InputSelectVideo/InputSelectAudio: "In<in>";
// - InpAudGain: signed gain, sent as magnitude and 'G' (gain) or 'g' (attenuation);
// - ListFilesInDirectory: the listing, which ends in "Bytes Left".
using System;
using System.Globalization;
using System.Linq;
using DeviceCtrlLibrary;

namespace DeviceStandIn.Panels
{
    public class DVS304 : PanelProfile
    {
        /// <summary>Signal type of each input (VideoFormat: composite, YUVi, S-video, RGB scaled).</summary>
        private readonly string[] vidTypes = { "1", "4", "2", "6" };

        public DVS304() : base("DVS304")
        {
            PartNumber = "60-1027-04";
            Inputs = 4;
            Outputs = 1;
            FirmwareVersion = "2.06";

            Value(CmdName.FirmwareVersion, "2.06", tag: string.Empty);
            Value(CmdName.PCBBitCount, "64");

            // inputs and PIP
            Value(CmdName.InputSelect, "1", tag: "In", min: 1, max: 4);
            Value(CmdName.InputSelectVideo, "1", tag: "In");
            Value(CmdName.InputSelectAudio, "1", tag: "In");
            PerInput.Add(CmdName.InpVidType);
            Tags[CmdName.InpVidType] = "Typ";
            Range(CmdName.InpVidType, 1, 9);
            Value(CmdName.InpVidStandard, "1", perInput: true, tag: "Std", min: 0, max: 6);
            Tags[CmdName.InfoRequest] = "Vid";
            Value(CmdName.PixelInfo, "1000 2000 600 1300 400 1100", perInput: true, tag: "Pxi");
            Value(CmdName.Pip, "0", min: 0, max: 4);
            Value(CmdName.PipSize, "1", min: 1, max: 6);
            Value(CmdName.PipAudioFollow, "1", min: 0, max: 3);
            Value(CmdName.Freeze, "0");
            Value(CmdName.VidMute, "0");
            Value(CmdName.AudMute, "0");
            Value(CmdName.Volume, "50", min: 0, max: 100);
            Value(CmdName.InpAudGain, "0", perInput: true, min: -15, max: 9);
            Value(CmdName.FilmMode, "0", perInput: true);
            Value(CmdName.InpAutoImage, "0");
            Value(CmdName.SdiFieldFlip, "0");

            // per input: picture, position and size, sampling, aspect ratio
            Value(CmdName.Color, "64", perInput: true);
            Value(CmdName.Tint, "64", perInput: true);
            Value(CmdName.Contrast, "64", perInput: true);
            Value(CmdName.Brightness, "64", perInput: true);
            Value(CmdName.Detail, "64", perInput: true);
            Value(CmdName.HorzPosition, "0", perInput: true);
            Value(CmdName.VertPosition, "0", perInput: true);
            Value(CmdName.HorzSize, "1024", perInput: true);
            Value(CmdName.VertSize, "768", perInput: true);
            Value(CmdName.PixelPhase, "15", perInput: true);
            Value(CmdName.TotalPixel, "1344", perInput: true);
            Value(CmdName.ActivePixel, "1024", perInput: true);
            Value(CmdName.ActiveLine, "768", perInput: true);
            Value(CmdName.HorzStart, "64", perInput: true);
            Value(CmdName.VertStart, "32", perInput: true);
            Value(CmdName.AspectRatio, "0", perInput: true);
            Value(CmdName.Zoom, "100", min: 100, max: 200);

            // output and advanced options
            Value(CmdName.ResolRate, "4*2");
            Value(CmdName.OutpSyncFormat, "0", min: 0, max: 3);
            Value(CmdName.OutpPolarity, "0");
            Value(CmdName.TestPattern, "0", min: 0, max: 3);
            Value(CmdName.EDIDEmulation, "40*60", min: 1, max: 78);
            Value(CmdName.AspectMode, "0");
            Value(CmdName.ExeMode, "0", min: 0, max: 2);
            Value(CmdName.RgbDelay, "0", min: 0, max: 10);
            Value(CmdName.AutoSwitching, "0");
            Value(CmdName.BlueScreen, "0");
            Value(CmdName.AutoMemory, "1");
            Value(CmdName.EnhancedMode, "0");
            Value(CmdName.RefreshLock, "0");
            Value(CmdName.OsdDuration, "3", min: 0, max: 5);
            Value(CmdName.OsdTextLabel, "DVS 304", tag: string.Empty, min: 0, max: 16);

            // presets: three user presets per input, 128 input presets with names
            Value(CmdName.ViewUserPresets, "000", perInput: true);
            Value(CmdName.ViewInputPresets, new string('0', 128));
            PerInput.Add(CmdName.InpPresetName);
            Range(CmdName.SaveUserPreset, 1, 3);
            Range(CmdName.SaveInpPreset, 1, 128);

            Tags[CmdName.ListFilesInDirectory] = "Bytes Left";
        }

        private static string Text(object o)
        {
            return Convert.ToString(o, CultureInfo.InvariantCulture);
        }

        /// <summary>An input's signal type: the one set, else its start value.</summary>
        private string VidType(Device device, int input)
        {
            return device.Get(CmdName.InpVidType, input) ?? vidTypes[(input - 1) % vidTypes.Length];
        }

        private int Input(Device device, CmdName name)
        {
            int input;
            return int.TryParse(device.Get(name), out input) ? input : 1;
        }

        public override RespEntry Reply(Device device, CmdName name, CmdType type, object[] txParams)
        {
            int count = txParams == null ? 0 : txParams.Length;
            int input;
            switch (name)
            {
                case CmdName.InputSelect:
                case CmdName.InputSelectVideo:
                case CmdName.InputSelectAudio:
                    if (type == CmdType.Set && count > 0)
                    {
                        // The device's current input (InputSelect) is the video input.
                        if (name != CmdName.InputSelectAudio)
                        {
                            device.Set(CmdName.InputSelect, Text(txParams[0]));
                            device.Set(CmdName.InputSelectVideo, Text(txParams[0]));
                        }
                        if (name != CmdName.InputSelectVideo)
                        {
                            device.Set(CmdName.InputSelectAudio, Text(txParams[0]));
                        }
                    }
                    return new RespEntry(name, "In" + device.Get(name), "In", true);

                case CmdName.InfoRequest:
                    input = device.CurrentInput;
                    string sdi = "-";
                    for (int n = 1; n <= Inputs; n++)
                    {
                        if (VidType(device, n) == ((int)VideoFormat.SDI).ToString(CultureInfo.InvariantCulture))
                        {
                            sdi = n.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                    return new RespEntry(name, string.Format("Vid{0} Aud{1} Typ{2} Std{3} Pre{4} Sdi{5}", input,
                                                             device.Get(CmdName.InputSelectAudio), VidType(device, input),
                                                             device.Get(CmdName.InpVidStandard, input), device.Get(CmdName.ViewUserPresets, input), sdi),
                                         TagOf(name), true);

                case CmdName.InpVidType:
                    input = count > 0 ? Convert.ToInt32(txParams[0], CultureInfo.InvariantCulture) : device.CurrentInput;
                    if (type == CmdType.Set && count > 1)
                    {
                        device.Set(name, Text(txParams[1]), input);
                    }
                    return new RespEntry(name, input + TagOf(name) + VidType(device, input), TagOf(name), true);

                case CmdName.PixelInfo:
                    input = device.CurrentInput;
                    return new RespEntry(name, TagOf(name) + input.ToString("00", CultureInfo.InvariantCulture) + " " + device.Get(name, input), TagOf(name), true);

                case CmdName.InpAudGain:
                    // The gain belongs to the audio input.
                    input = Input(device, CmdName.InputSelectAudio);
                    if (type == CmdType.Set && count > 1)
                    {
                        int gain = Convert.ToInt32(txParams[0], CultureInfo.InvariantCulture);
                        device.Set(name, Text(Text(txParams[1]) == "g" ? -gain : gain), input);
                    }
                    return new RespEntry(name, TagOf(name) + device.Get(name, input), TagOf(name), true);

                case CmdName.EDIDEmulation:
                    if (type == CmdType.Set && count > 0)
                    {
                        // The reply keeps its second field (the rate) after the new EDID.
                        string[] fields = (device.Get(name) ?? "0*0").Split('*');
                        device.Set(name, Text(txParams[0]) + "*" + fields.Last());
                    }
                    return new RespEntry(name, TagOf(name) + device.Get(name), TagOf(name), true);

                case CmdName.InpPresetName:
                    if (count > 0)
                    {
                        input = Convert.ToInt32(txParams[0], CultureInfo.InvariantCulture);
                        if (type == CmdType.Set && count > 1)
                        {
                            device.Set(name, Text(txParams[1]), input);
                        }
                        return new RespEntry(name, device.Get(name, input) ?? "[unassigned]", string.Empty, true);
                    }
                    return null;
            }
            return null;
        }

        public override bool Execute(Device device, CmdName name, CmdType type, object[] txParams)
        {
            switch (name)
            {
                case CmdName.PipSwap:
                    // The PIP input and the main input change places.
                    string pip = device.Get(CmdName.Pip);
                    string main = device.Get(CmdName.InputSelect);
                    device.Set(CmdName.Pip, main);
                    device.Set(CmdName.InputSelect, pip);
                    device.Set(CmdName.InputSelectVideo, pip);
                    return true;
                case CmdName.SaveInpPreset:
                    // An input preset is stored under the current OSD text as its name.
                    if (txParams != null && txParams.Length > 0)
                    {
                        device.Set(CmdName.InpPresetName, device.Get(CmdName.OsdTextLabel), Convert.ToInt32(txParams[0], CultureInfo.InvariantCulture));
                    }
                    return false;
            }
            return false;
        }
    }
}
