// Stand-in start values of a PSA presentation scaler (PSA407 60-968-xx with annotator, USP507
// 60-1055-xx without), 7 inputs, with the reply forms its panel (PsaControl) reads:
// - a value after its echo prefix ("Brightness1*64"), per-input values with the input first;
// - InfoRequest: seven fields "Vid<in> Typ<type> Std<std> Amt<mute> Hrt0 Vrt0 Pip<pip input>";
// - ViewUserPresets / ViewInputPresets: 16 / 128 characters '0'/'1', no prefix;
// - InpSettingRanges: prefix and 3 more characters, then "input*" and ten min/max numbers;
// - ImageRecall / CurrentImage: "RI0<layer>*<name>.bmp" (layer 0 foreground, 1 background);
//   TextFont: "TF*<font file>" ("TF*0" = default font); ImageCapture writes the image file;
// - after an input switch or a PIP Set the device sends a Reconfig notice (the panel then asks again).
using System;
using System.Globalization;
using System.IO;
using DeviceCtrlLibrary;

namespace DeviceStandIn.Panels
{
    public class PSA : PanelProfile
    {
        /// <summary>Signal type of each input (10 = auto, 9 = DVI on input 6).</summary>
        private readonly int[] vidTypes = { 10, 10, 10, 10, 10, 9, 10 };

        public PSA() : base("PSA")
        {
            PartNumber = "60-968-01";
            Inputs = 7;
            Outputs = 1;
            FirmwareVersion = "1.03";
            ReconfigAfter.UnionWith(new[] { CmdName.InputSelect, CmdName.Pip });

            Value(CmdName.InputSelect, "1");
            Value(CmdName.Pip, "0");
            Value(CmdName.PipSwap, "0");
            Value(CmdName.ExeMode, "0");
            Value(CmdName.KernelVersion, "1.00");
            Value(CmdName.ViewUserPresets, new string('0', 16), tag: string.Empty);
            Value(CmdName.ViewInputPresets, new string('0', 128), tag: string.Empty);
            Value(CmdName.CurrentImage, "0*0", tag: "RI0");
            Value(CmdName.TextFont, "0", tag: "TF*");

            // per input: picture, sampling, auto image, film mode
            Value(CmdName.Color, "64", perInput: true);
            Value(CmdName.Tint, "64", perInput: true);
            Value(CmdName.Contrast, "64", perInput: true);
            Value(CmdName.Brightness, "64", perInput: true);
            Value(CmdName.Detail, "64", perInput: true);
            Value(CmdName.HorzPosition, "2048", perInput: true);
            Value(CmdName.VertPosition, "2048", perInput: true);
            Value(CmdName.HorzSize, "1024", perInput: true);
            Value(CmdName.VertSize, "768", perInput: true);
            Value(CmdName.Zoom, "100", perInput: true);
            Value(CmdName.PixelPhase, "15", perInput: true);
            Value(CmdName.TotalPixel, "1344", perInput: true);
            Value(CmdName.ActivePixel, "1024", perInput: true);
            Value(CmdName.ActiveLine, "768", perInput: true);
            Value(CmdName.HorzStart, "128", perInput: true);
            Value(CmdName.VertStart, "32", perInput: true);
            Value(CmdName.InpAutoImage, "0", perInput: true);
            Value(CmdName.FilmMode, "0", perInput: true);

            // output, EDID, advanced
            Value(CmdName.ResolRate, "4*8");
            Value(CmdName.EDIDEmulation, "0*8");
            Value(CmdName.OutpSyncFormat, "0");
            Value(CmdName.OutpPolarity, "0");
            Value(CmdName.TestPattern, "0");
            Value(CmdName.Freeze, "0");
            Value(CmdName.VidMute, "0");
            Value(CmdName.RgbDelay, "0");
            Value(CmdName.AutoMemory, "1");
            Value(CmdName.SwitchEffect, "0");
            Value(CmdName.MtpPrePeaking, "0");
            Value(CmdName.AspectRatio, "0");

            // on screen display
            Value(CmdName.AnnotationDisplay, "0");
            Value(CmdName.CursorDisplay, "0");
            Value(CmdName.MenuDisplay, "0");
            Value(CmdName.MenuDuration, "5");
            Value(CmdName.OsdClockDisplayMode, "0");
            Value(CmdName.OsdClockHorzPosition, "2048");
            Value(CmdName.OsdClockVertPosition, "2048");
            Value(CmdName.OsdCaptureMode, "0");
            Value(CmdName.DropShadow, "0");

            // scan converter (-03/-13) and scaler card (-05/-15)
            Value(CmdName.ScanHorzPosition, "0");
            Value(CmdName.ScanVertPosition, "0");
            Value(CmdName.ScanHorzSize, "0");
            Value(CmdName.ScanVertSize, "0");
            Value(CmdName.ScanFlickerFilter, "0");
            Value(CmdName.ScanHFilter, "0");
            Value(CmdName.ScanEncoderFilter, "0");
            Value(CmdName.ScanOutpFormat, "0");
            Value(CmdName.ScanOutpStandard, "0");
            Value(CmdName.ScalerCardResolRate, "4*8");
            Value(CmdName.ScalerCardOutpPolarity, "0");
            Value(CmdName.ScalerCardOutpSyncFormat, "0");
            Value(CmdName.ScalerCardAspectRatio, "0");
            Value(CmdName.ScalerCardDetail, "64");
            Value(CmdName.ScalerCardTestPattern, "0");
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
                case CmdName.InfoRequest:
                    int input = device.CurrentInput;
                    return Answer(name, string.Format(CultureInfo.InvariantCulture, "Vid{0} Typ{1} Std0 Amt{2} Hrt0 Vrt0 Pip{3}",
                        input, vidTypes[input - 1], device.Get(CmdName.VidMute), device.Get(CmdName.Pip)));

                case CmdName.InpVidType:
                case CmdName.InpRealVidType:
                    if (first == null)
                    {
                        return null;
                    }
                    int vidInput = Number(first);
                    if (vidInput < 1 || vidInput > vidTypes.Length)
                    {
                        return new RespEntry(name, Device.ErrorInvalidCommand, TagOf(name), false);
                    }
                    if (type == CmdType.Set && second != null)
                    {
                        vidTypes[vidInput - 1] = Number(second);
                    }
                    return Answer(name, TagOf(name) + vidInput + "*" + vidTypes[vidInput - 1]);

                case CmdName.InpSettingRanges:
                    int rangeInput = (first != null) ? Number(first) : device.CurrentInput;
                    // Only the input number changes here: every input gets the same fixed ten
                    // numbers, unlike the device, which gives the ranges of the input asked about.
                    return Answer(name, TagOf(name) + "Rng" + rangeInput + "*1000*2000*640*1920*480*1080*0*255*0*127");

                case CmdName.ImageRecall:
                case CmdName.ImageBkgrndRecall:
                    string layer = (name == CmdName.ImageRecall) ? "0" : "1";
                    device.Set(CmdName.CurrentImage, layer + "*" + first);
                    return new RespEntry(name, TagOf(CmdName.CurrentImage) + layer + "*" + first, TagOf(CmdName.CurrentImage), true);

                case CmdName.ImageBlank:
                    device.Set(CmdName.CurrentImage, "0*0");
                    return Answer(name, TagOf(name));

                case CmdName.ImageCapture:
                    // The captured picture becomes a file of the device.
                    File.WriteAllBytes(Path.Combine(device.Folder, Convert.ToString(first, CultureInfo.InvariantCulture)),
                                       Convert.FromBase64String("Qk06AAAAAAAAADYAAAAoAAAAAQAAAAEAAAABABgAAAAAAAQAAAATCwAAEwsAAAAAAAAAAAAA////AA=="));
                    return Answer(name, TagOf(name) + first);
            }
            return null;
        }
    }
}
