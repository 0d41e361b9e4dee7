// Stand-in start values of a DVS 510 scaler (60-835-01; -02 has the power amplifier limiter),
// 10 inputs, with the reply forms its panel (DVS510Control) reads:
// - a value after its echo prefix ("Brightness5*64"), per-input values with the input first;
// - InputSelect / InputSelectVideo / InputSelectAudio: "In<n> All" / "In<n> Vid" / "In<n> Aud";
// - InfoRequest: "Vid<in> Aud<in> Typ<type> Std<std or -> Pip<pip input>";
// - FirmwareVersion: the bare version; ViewUserPresets / ViewInputPresets: 16 / 128 characters
//   '0'/'1', no prefix; InpPresetName: "InpPresetName<n>,<name>";
// - PixelInfo: ten '*'-separated numbers, the sampling ranges of the selected input;
// - ListFilesInDirectory: the file listing, ending with "Bytes Left" (its echo);
// - after an input switch the device sends a Reconfig notice (the panel then asks again).
using System;
using System.Globalization;
using DeviceCtrlLibrary;

namespace DeviceStandIn.Panels
{
    public class DVS510 : PanelProfile
    {
        /// <summary>Signal type of each input (DVS510Input.SupportedVideoFormatList).</summary>
        private readonly int[] vidTypes = { 6, 6, 5, 5, 1, 1, 1, 7, 1, 7 };

        public DVS510() : base("DVS510")
        {
            PartNumber = "60-835-01";
            Inputs = 10;
            Outputs = 1;
            FirmwareVersion = "1.00";
            ReconfigAfter.UnionWith(new[] { CmdName.InputSelect, CmdName.InputSelectVideo, CmdName.InputSelectAudio });

            // inputs, PIP, identity
            Value(CmdName.InputSelect, "5", tag: "All", min: 1, max: 10);
            Value(CmdName.InputSelectVideo, "5", tag: "Vid", min: 1, max: 10);
            Value(CmdName.InputSelectAudio, "5", tag: "Aud", min: 1, max: 10);
            Value(CmdName.Pip, "0", min: 0, max: 10);
            Value(CmdName.PipSwap, "0");
            Value(CmdName.PipAudioFollow, "0", min: 0, max: 1);
            Value(CmdName.FirmwareVersion, "1.00", tag: string.Empty);
            Value(CmdName.ExeMode, "0", min: 0, max: 2);
            Range(CmdName.InpVidType, 0, 10);

            // per input: picture, position and size, sampling, zoom, grid columns
            Value(CmdName.Color, "64", perInput: true, min: 0, max: 127);
            Value(CmdName.Tint, "64", perInput: true, min: 0, max: 127);
            Value(CmdName.Contrast, "64", perInput: true, min: 0, max: 127);
            Value(CmdName.Brightness, "64", perInput: true, min: 0, max: 127);
            Value(CmdName.Detail, "64", perInput: true, min: 0, max: 127);
            Value(CmdName.HorzPosition, "2048", perInput: true);
            Value(CmdName.VertPosition, "2048", perInput: true);
            Value(CmdName.HorzSize, "1024", perInput: true);
            Value(CmdName.VertSize, "768", perInput: true);
            Value(CmdName.Zoom, "100", perInput: true, min: 100, max: 200);
            Value(CmdName.PixelPhase, "16", perInput: true, min: 0, max: 31);
            Value(CmdName.TotalPixel, "1344", perInput: true);
            Value(CmdName.ActivePixel, "1024", perInput: true);
            Value(CmdName.ActiveLine, "768", perInput: true);
            Value(CmdName.HorzStart, "128", perInput: true);
            Value(CmdName.VertStart, "32", perInput: true);
            // One fixed PixelInfo reply serves every input, so switching inputs never changes the
            // sampling ranges in this stub, unlike the device, which reports the ranges of the
            // selected input.
            Value(CmdName.PixelInfo, "1000*2000*640*1920*480*1200*0*255*0*127");
            Value(CmdName.FilmMode, "0", perInput: true, min: 0, max: 1);
            Value(CmdName.InpAutoImage, "0", perInput: true, min: 0, max: 1);
            Value(CmdName.EDIDEmulation, "0", perInput: true, min: 0, max: 90);
            Value(CmdName.InpAudGain, "0", perInput: true, min: -18, max: 24);
            Range(CmdName.ExecuteAutoImage, 1, 2);
            // over-scan is held per video format (1-7), the format standing where an input stands
            Value(CmdName.OverScan, "1", perInput: true, min: 0, max: 2);

            // picture and audio
            Value(CmdName.Freeze, "0", min: 0, max: 1);
            Value(CmdName.VidMute, "0", min: 0, max: 2);
            Value(CmdName.AudMute, "0", min: 0, max: 1);
            Value(CmdName.Volume, "50", min: 0, max: 100);

            // output
            Value(CmdName.ResolRate, "20", min: 10, max: 90);
            Value(CmdName.OutpSyncFormat, "0", min: 0, max: 4);
            Value(CmdName.OutpPolarity, "0", min: 0, max: 3);
            Value(CmdName.TestPattern, "0", min: 0, max: 13);

            // advanced settings
            Value(CmdName.AutoMemory, "1", min: 0, max: 1);
            Value(CmdName.AspectRatio, "1", min: 1, max: 2);
            Value(CmdName.RgbDelay, "0", min: 0, max: 50);
            Value(CmdName.SwitchEffect, "0", min: 0, max: 1);
            Value(CmdName.HdmiData, "2", min: 0, max: 2);
            Value(CmdName.PowerSaveMode, "0", min: 0, max: 2);
            Value(CmdName.IRReceiverEnable, "1", min: 0, max: 1);
            Value(CmdName.AudioFormat, "2", min: 1, max: 2);
            Value(CmdName.Bass, "8", min: 0, max: 16);
            Value(CmdName.Treble, "8", min: 0, max: 16);
            Value(CmdName.PowerAmpLimiter, "0", min: 0, max: 1);
            Value(CmdName.AudioDelay, "0", min: 0, max: 1);
            Value(CmdName.AudioLimitOnPowerUp, "100", min: 0, max: 100);

            // presets
            Value(CmdName.ViewUserPresets, new string('0', 16), tag: string.Empty);
            Value(CmdName.ViewInputPresets, new string('0', 128), tag: string.Empty);
            Value(CmdName.InpPresetName, string.Empty, perInput: true, min: 0, max: 16);
            Range(CmdName.SaveUserPreset, 1, 16);
            Range(CmdName.SaveInpPreset, 1, 128);

            Tags[CmdName.ListFilesInDirectory] = "Bytes Left";
        }

        private static int Number(object o)
        {
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        private RespEntry Answer(CmdName name, string data)
        {
            return new RespEntry(name, data, TagOf(name), true);
        }

        public override RespEntry Reply(Device device, CmdName name, CmdType type, object[] txParams)
        {
            object first = (txParams != null && txParams.Length > 0) ? txParams[0] : null;
            object second = (txParams != null && txParams.Length > 1) ? txParams[1] : null;
            switch (name)
            {
                case CmdName.InputSelect:
                case CmdName.InputSelectVideo:
                case CmdName.InputSelectAudio:
                    if (type == CmdType.Set && first != null)
                    {
                        string input = Number(first).ToString(CultureInfo.InvariantCulture);
                        if (name != CmdName.InputSelectAudio)
                        {
                            // the selected (video) input is the one per-input values belong to
                            device.Set(CmdName.InputSelect, input);
                            device.Set(CmdName.InputSelectVideo, input);
                        }
                        if (name != CmdName.InputSelectVideo)
                        {
                            device.Set(CmdName.InputSelectAudio, input);
                        }
                    }
                    return Answer(name, "In" + device.Get(name) + " " + TagOf(name));

                case CmdName.InfoRequest:
                    int vidInput = device.CurrentInput;
                    int vidType = vidTypes[vidInput - 1];
                    string std = (vidType == 5 || vidType == 6) ? "1" : "-";
                    return Answer(name, string.Format(CultureInfo.InvariantCulture, "Vid{0} Aud{1} Typ{2} Std{3} Pip{4}",
                        vidInput, device.Get(CmdName.InputSelectAudio), vidType, std, device.Get(CmdName.Pip)));

                case CmdName.InpVidType:
                    int typeInput = (first != null) ? Number(first) : device.CurrentInput;
                    if (typeInput < 1 || typeInput > vidTypes.Length)
                    {
                        return new RespEntry(name, Device.ErrorInvalidCommand, TagOf(name), false);
                    }
                    if (type == CmdType.Set && second != null)
                    {
                        vidTypes[typeInput - 1] = Number(second);
                    }
                    return Answer(name, TagOf(name) + typeInput + "*" + vidTypes[typeInput - 1]);

                case CmdName.InpAudGain:
                    // Set: magnitude and 'G' (gain) or 'g' (attenuation), for the audio input
                    int audioInput = Number(device.Get(CmdName.InputSelectAudio));
                    if (type == CmdType.Set && first != null)
                    {
                        int gain = Number(first);
                        if (Convert.ToString(second, CultureInfo.InvariantCulture) == "g")
                        {
                            gain = -gain;
                        }
                        device.Set(name, gain.ToString(CultureInfo.InvariantCulture), audioInput);
                    }
                    return Answer(name, TagOf(name) + device.Get(name, audioInput));

                case CmdName.HorzSize:
                case CmdName.VertSize:
                    // a '+' or '-' steps the size by one
                    if (type == CmdType.Set && first is char)
                    {
                        int size = Number(device.Get(name)) + ((char)first == '+' ? 1 : -1);
                        device.Set(name, size.ToString(CultureInfo.InvariantCulture));
                        return Answer(name, TagOf(name) + device.CurrentInput + "*" + size);
                    }
                    return null;

                case CmdName.PipSwap:
                    // the main and the PIP input change places
                    string pip = device.Get(CmdName.Pip);
                    if (Number(pip) > 0)
                    {
                        device.Set(CmdName.Pip, device.Get(CmdName.InputSelectVideo));
                        device.Set(CmdName.InputSelect, pip);
                        device.Set(CmdName.InputSelectVideo, pip);
                    }
                    return Answer(name, TagOf(name));

                case CmdName.InpPresetName:
                    if (first == null)
                    {
                        return null;
                    }
                    int preset = Number(first);
                    if (type == CmdType.Set && second != null)
                    {
                        device.Set(name, Convert.ToString(second, CultureInfo.InvariantCulture), preset);
                    }
                    return Answer(name, TagOf(name) + preset + "," + device.Get(name, preset));
            }
            return null;
        }
    }
}
