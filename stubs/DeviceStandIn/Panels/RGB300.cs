// Stand-in start values of an RGB to DVI/HDMI 300A scaler (60-1074-01), one input, with the reply
// forms its panel (RGBToDVI_HDMI300Control) reads:
// - a value after its echo prefix ("Brt64"); ResolRate and EDIDEmulation "resolution*rate";
// - InfoRequest: "Vid<input> Typ<video type> Blk<video mute> Pre<user preset flags> Hrt<kHz> Vrt<Hz>";
// - ViewInputPresets: the sixteen '0'/'1' flags alone, without a prefix;
// - PixelInfo: min*max of total pixel, active pixel, active line, horizontal and vertical start;
// - OverScan: held per input format (1 RGB, 2 YUV), "format*value";
// - HorzPosition/VertPosition Set: the position plus 10240, held and shown without it;
// - InpAudGain Set: magnitude and 'g' (cut) or 'G' (gain), held and shown signed;
// - Zoom Set: '+' or '-' scales the picture size by a tenth; its View shows "size*size".
using System;
using System.Globalization;
using DeviceCtrlLibrary;

namespace DeviceStandIn.Panels
{
    public class RGB300 : PanelProfile
    {
        /// <summary>Positions arrive with this offset added.</summary>
        private const int PositionOffset = 10240;

        public RGB300() : base("RGB300")
        {
            PartNumber = "60-1074-01";
            Inputs = 1;
            Outputs = 1;
            FirmwareVersion = "1.15";

            Value(CmdName.FirmwareVersion, "1.15", tag: "Ver");
            Value(CmdName.PCBVer, "2.00", tag: "Pcb");
            Value(CmdName.InpVidType, "1", tag: "Typ", min: 1, max: 3);
            Value(CmdName.ViewInputPresets, "0000000000000000", tag: string.Empty);
            Value(CmdName.ViewUserPresets, "000", tag: "Pre");
            Value(CmdName.PixelInfo, "1400*2200*1000*1400*700*1100*0*255*0*93", tag: "Pxi");

            // picture and sampling
            Value(CmdName.Contrast, "64", tag: "Con");
            Value(CmdName.Brightness, "64", tag: "Brt");
            Value(CmdName.Detail, "64", tag: "Det");
            Value(CmdName.HorzPosition, "0", tag: "Hph");
            Value(CmdName.VertPosition, "0", tag: "Vph");
            Value(CmdName.HorzSize, "1280", tag: "Hsz");
            Value(CmdName.VertSize, "1024", tag: "Vsz");
            Value(CmdName.PixelPhase, "15", tag: "Phs");
            Value(CmdName.TotalPixel, "1688", tag: "Tpx");
            Value(CmdName.ActivePixel, "1280", tag: "Apx");
            Value(CmdName.ActiveLine, "1024", tag: "Aln");
            Value(CmdName.HorzStart, "100", tag: "Hst");
            Value(CmdName.VertStart, "30", tag: "Vst");
            Value(CmdName.Zoom, "100", tag: "Zom", min: 100, max: 200);

            // mutes
            Value(CmdName.Freeze, "0", tag: "Frz");
            Value(CmdName.VidMute, "0", tag: "Vmt");
            Value(CmdName.AudMute, "0", tag: "Amt");

            // output and input configuration
            Value(CmdName.ResolRate, "9*8", tag: "Rte");
            Value(CmdName.OutpSyncFormat, "0", tag: "Syn", min: 0, max: 1);
            Value(CmdName.EDIDEmulation, "9*8", tag: "Edid");
            Value(CmdName.MenuDuration, "5", tag: "Mdr", min: 0, max: 15);
            Value(CmdName.InpAudGain, "0", tag: "Aud", min: -18, max: 10);
            Value(CmdName.HdmiData, "2", tag: "Hdm", min: 0, max: 2);
            Value(CmdName.InpAutoImage, "0", tag: "Aim");

            // advanced
            Value(CmdName.TestPattern, "0", tag: "Tst", min: 0, max: 9);
            Value(CmdName.RgbDelay, "0", tag: "Rgb", min: 0, max: 50);
            Value(CmdName.OverScan, "0", perInput: true, tag: "Ovs", min: 0, max: 2);
            Value(CmdName.ExeMode, "0", tag: "Exe");
            Value(CmdName.AutoMemory, "1", tag: "Amm");
            Value(CmdName.AudioDelay, "0", tag: "Adl", min: 0, max: 255);
            Value(CmdName.AudioBitDepth, "16", tag: "Abd");
            Value(CmdName.AspectMode, "2", tag: "Asp", min: 1, max: 2);
            Value(CmdName.PowerSaveMode, "0", tag: "Psv");
            Value(CmdName.EnhancedMode, "0", tag: "Enh");

            Range(CmdName.SaveInpPreset, 1, 16);
            Range(CmdName.SaveUserPreset, 1, 3);
            Range(CmdName.OsdTextLabel, 0, 12);
        }

        private static int Number(object o)
        {
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        private static string Text(int n)
        {
            return n.ToString(CultureInfo.InvariantCulture);
        }

        private RespEntry Answer(CmdName name, string value)
        {
            return new RespEntry(name, TagOf(name) + value, TagOf(name), true);
        }

        public override RespEntry Reply(Device device, CmdName name, CmdType type, object[] txParams)
        {
            object first = (txParams != null && txParams.Length > 0) ? txParams[0] : null;
            object second = (txParams != null && txParams.Length > 1) ? txParams[1] : null;
            switch (name)
            {
                case CmdName.InfoRequest:
                    return Answer(name, string.Format(CultureInfo.InvariantCulture, "Vid1 Typ{0} Blk{1} Pre{2} Hrt64.0 Vrt60.0",
                        device.Get(CmdName.InpVidType), device.Get(CmdName.VidMute), device.Get(CmdName.ViewUserPresets)));

                case CmdName.HorzPosition:
                case CmdName.VertPosition:
                    if (type == CmdType.Set && first != null)
                    {
                        device.Set(name, Text(Number(first) - PositionOffset));
                    }
                    return Answer(name, device.Get(name));

                case CmdName.InpAudGain:
                    if (type == CmdType.Set && first != null)
                    {
                        int gain = Number(first);
                        device.Set(name, Text(Convert.ToString(second) == "g" ? -gain : gain));
                    }
                    return Answer(name, device.Get(name));

                case CmdName.Zoom:
                    int hSize = Number(device.Get(CmdName.HorzSize));
                    int vSize = Number(device.Get(CmdName.VertSize));
                    if (type == CmdType.Set && first != null)
                    {
                        string step = Convert.ToString(first, CultureInfo.InvariantCulture);
                        double factor = step == "+" ? 1.1 : step == "-" ? 1 / 1.1 : 1;
                        hSize = (int)Math.Round(hSize * factor);
                        vSize = (int)Math.Round(vSize * factor);
                        device.Set(CmdName.HorzSize, Text(hSize));
                        device.Set(CmdName.VertSize, Text(vSize));
                    }
                    return Answer(name, Text(hSize) + "*" + Text(vSize));

                case CmdName.OverScan:
                    // Held per input format; format 2 (YUV) starts at the same value as format 1.
                    int format = first != null ? Number(first) : 1;
                    if (type == CmdType.Set && second != null)
                    {
                        device.Set(name, Text(Number(second)), format);
                    }
                    return Answer(name, Text(format) + "*" + (device.Get(name, format) ?? Defaults[name]));
            }
            return null;
        }
    }
}
