// Stand-in start values of an IN1508 scaling switcher (60-569-01), 8 inputs and PIP, with the reply
// forms its panel (IN1508Control) reads:
// - a value after its echo prefix ("Brt64"); the panel sends values without an input;
// - InfoRequest: "Chn<video input> Pch<PIP input, 0 = none> Std<standard>";
// - InputSelect/InputSelectVideo/InputSelectAudio: "In<input>" (InputSelect sets audio and video);
// - InpAudGain Set: magnitude and 'g' (cut) or 'G' (gain), held and shown signed;
// - ScalerVer: "Ver<scaler> Ver<x> Ver<EDID>" (two versions = multiple EDID emulation);
// - ListFilesInDirectory: the listing, whose echo is "GMT";
// - after an input switch or a reset the device sends a Reconfig notice (the panel then asks again).
using System;
using System.Globalization;
using DeviceCtrlLibrary;

namespace DeviceStandIn.Panels
{
    public class IN1508 : PanelProfile
    {
        /// <summary>The input shown in the PIP window while PIP is on.</summary>
        private int pipInput = 2;

        public IN1508() : base("IN1508")
        {
            PartNumber = "60-569-01";
            Inputs = 8;
            Outputs = 1;
            FirmwareVersion = "2.31";
            ReconfigAfter.UnionWith(new[] { CmdName.InputSelect, CmdName.InputSelectVideo, CmdName.InputSelectAudio, CmdName.ResetIN1508, CmdName.ResetPicImgPosSize });

            Value(CmdName.FirmwareVersion, "2.31", tag: "Ver");
            Value(CmdName.ScalerVer, "Ver1.02 Ver1.00 Ver2.05", tag: "Scl");
            Value(CmdName.InputSelect, "6", tag: "In", min: 1, max: 8);
            Value(CmdName.InputSelectVideo, "6", tag: "In");
            Value(CmdName.InputSelectAudio, "6", tag: "In");
            Value(CmdName.InpVidStandard, "1", tag: "Std");
            Value(CmdName.Pip, "0", tag: "Pip", min: 0, max: 1);
            Value(CmdName.PipSize, "0", tag: "Psz", min: 0, max: 5);
            Value(CmdName.PipAudioFollow, "0", tag: "Paf", min: 0, max: 1);
            Value(CmdName.InpVidType, "0", tag: "Typ", min: 0, max: 2);

            // picture and sampling of the selected input
            Value(CmdName.Color, "64", tag: "Col");
            Value(CmdName.Tint, "64", tag: "Tin");
            Value(CmdName.Contrast, "64", tag: "Con");
            Value(CmdName.Brightness, "64", tag: "Brt");
            Value(CmdName.Detail, "64", tag: "Det");
            Value(CmdName.HorzPosition, "0", tag: "Hph");
            Value(CmdName.VertPosition, "0", tag: "Vph");
            Value(CmdName.HorzSize, "1024", tag: "Hsz");
            Value(CmdName.VertSize, "768", tag: "Vsz");
            Value(CmdName.PixelPhase, "15", tag: "Phs");
            Value(CmdName.TotalPixel, "1344", tag: "Tpx");
            Value(CmdName.ActivePixel, "1024", tag: "Apx");
            Value(CmdName.ActiveLine, "768", tag: "Aln");
            Value(CmdName.HorzStart, "100", tag: "Hst");
            Value(CmdName.VertStart, "30", tag: "Vst");
            Value(CmdName.AspectRatio, "0", tag: "Asr");
            Value(CmdName.Zoom, "100", tag: "Zom", min: 100, max: 400);

            // output
            Value(CmdName.ResolRate, "3*2", tag: "Rte");
            Value(CmdName.OutpSyncFormat, "1", tag: "Syn", min: 0, max: 3);
            Value(CmdName.OutpPolarity, "0", tag: "Pol");
            Value(CmdName.TestPattern, "0", tag: "Tst", min: 0, max: 3);
            Value(CmdName.EDIDEmulation, "3*2", tag: "Edid");

            // audio
            Value(CmdName.InpAudGain, "0", tag: "Aud", min: -53, max: 9);
            Value(CmdName.Volume, "64", tag: "Vol", min: 0, max: 100);
            Value(CmdName.AudMute, "0", tag: "Amt");
            Value(CmdName.AudioDelay, "0", tag: "Adl");

            // mutes and advanced
            Value(CmdName.VidMute, "0", tag: "Vmt");
            Value(CmdName.Freeze, "0", tag: "Frz");
            Value(CmdName.FadeMode, "0", tag: "Fad");
            Value(CmdName.BlueScreen, "0", tag: "Blu");
            Value(CmdName.DVIAutoDetect, "0", tag: "Dvi");
            Value(CmdName.IRReceiverEnable, "0", tag: "Irr");
            Value(CmdName.ExeMode, "0", tag: "Exe");
            Value(CmdName.RgbDelay, "0", tag: "Rgb", min: 0, max: 10);
            Range(CmdName.OsdDuration, 0, 255);
            Range(CmdName.OsdTextLabel, 0, 12);

            Tags[CmdName.ListFilesInDirectory] = "GMT";
        }

        private static int Number(object o)
        {
            return Convert.ToInt32(o, CultureInfo.InvariantCulture);
        }

        private RespEntry Answer(CmdName name, string value)
        {
            return new RespEntry(name, TagOf(name) + value, TagOf(name), true);
        }

        public override RespEntry Reply(Device device, CmdName name, CmdType type, object[] txParams)
        {
            object first = (txParams != null && txParams.Length > 0) ? txParams[0] : null;
            object second = (txParams != null && txParams.Length > 1) ? txParams[1] : null;
            bool pipOn = device.Get(CmdName.Pip) == "1";
            switch (name)
            {
                case CmdName.InfoRequest:
                    return Answer(name, string.Format(CultureInfo.InvariantCulture, "Chn{0} Pch{1} Std{2}",
                        device.Get(CmdName.InputSelectVideo), pipOn ? pipInput : 0, device.Get(CmdName.InpVidStandard)));

                case CmdName.InputSelect:
                    if (type == CmdType.Set && first != null)
                    {
                        device.Set(CmdName.InputSelectVideo, Number(first).ToString(CultureInfo.InvariantCulture));
                        device.Set(CmdName.InputSelectAudio, Number(first).ToString(CultureInfo.InvariantCulture));
                    }
                    return Answer(name, device.Get(CmdName.InputSelectVideo));

                case CmdName.PipSwap:
                    if (pipOn)
                    {
                        int main = Number(device.Get(CmdName.InputSelectVideo));
                        device.Set(CmdName.InputSelectVideo, pipInput.ToString(CultureInfo.InvariantCulture));
                        pipInput = main;
                    }
                    return Answer(name, string.Empty);

                case CmdName.InpAudGain:
                    if (type == CmdType.Set && first != null)
                    {
                        // 'g' cuts, 'G' boosts: the device holds the signed level.
                        int level = Number(first);
                        if (second != null && Convert.ToChar(second) == 'g')
                        {
                            level = -level;
                        }
                        device.Set(name, level.ToString(CultureInfo.InvariantCulture));
                    }
                    return Answer(name, device.Get(name));
            }
            return null;
        }
    }
}
