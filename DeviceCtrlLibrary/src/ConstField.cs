/*
 * Shared constants for the device controls: preset count limits, layout coordinates for control
 * groups, firmware version thresholds, model part numbers, device directory names and matrix
 * script numbering. Part numbers pair a group prefix with a two-digit variant suffix, for example
 * group "60-736" and its variant "60-736-01". All members are const, so C# copies their values
 * into each calling assembly at compile time, and a changed value reaches only callers rebuilt
 * against it.
 */
namespace DeviceCtrlLibrary
{
    public static class ConstField
    {
        /// <summary>
        /// Input presets run from MinInputPreset (1) to this value; DVS510Const.INPUT_PRESET_SIZE
        /// holds the same 128.
        /// </summary>
        public const int MaxInputPreset = 128;

        /// <summary>
        /// Input preset cap for the RGBToDVI300 model: 16, against the general 128.
        /// </summary>
        public const int RGBToDVI300MaxInputPreset = 16;

        public const int MinInputPreset = 1;
        /// <summary>
        /// User presets span MinUserPreset to MaxUserPreset, 1 to 3.
        /// </summary>
        public const int MaxUserPreset  = 3;
        /// <summary>
        /// Larger user preset cap of 16, equal to DVS510Const.USER_PRESET_SIZE.
        /// </summary>
        public const int MaxPsaUserPreset = 16;
        public const int MinUserPreset  = 1;
        //Zoom panel location
        public const int GrpZoomLoctaionX = 379;
        /// <summary>
        /// The zoom group keeps X at 379 and has two Y values, 447 and 500, which are 53 pixels
        /// apart.
        /// </summary>
        public const int GrpZoomOrigLoctaionY = 447;
        public const int GrpZoomNewLoctaionY = 500;

        // firmware version of scan converter response for BLANK command 
        public const double NewResolScanConverterRespFirmware = 1.01;
        /// <summary>
        /// Versions are doubles, so trailing zeros vanish (1.10 equals 1.1) and 1.9 compares
        /// greater than 1.10; these thresholds work only as decimal numbers, not as dotted version
        /// parts.
        /// </summary>
        public const double CorrectAnnotatorScanConverterRespFirmware = 1.02;
        public const double CorrectUspScanConverterRespFirmware = 1.03;
        public const double Annotator1080pCVTResFirmware = 2.07;
        public const double USP1080pCVTResFirmwareVersion = 1.02;
        public const double USP1280x960ResFirmwareVersion = 1.09;

        // firmware version for applying main aspect ratio
        public const double AnnotatorMainAspecRatioFirmware = 2.05;
        public const double USPMainAspecRatioFirmware = 1.05;
        
        /// <summary>
        /// The DVS304 group "60-736" has variants -01 to -04, and the DVI group "60-1027" below
        /// repeats the same suffix order of basic, audio, SDI and audio with SDI.
        /// </summary>
        public const string DVS304GroupPartNumber           = "60-736";
        public const string DVS304BasicPartNumber           = "60-736-01";
        public const string DVS304AudioPartNumber           = "60-736-02";
        public const string DVS304SDIPartNumber             = "60-736-03";
        public const string DVS304AudioSDIPartNumber        = "60-736-04";

        public const string DVS304DVI_GroupPartNumber       = "60-1027";
        public const string DVS304DVI_BasicPartNumber       = "60-1027-01";
        public const string DVS304DVI_AudioPartNumber       = "60-1027-02";
        public const string DVS304DVI_SDIPartNumber         = "60-1027-03";
        public const string DVS304DVI_AudioSDIPartNumber    = "60-1027-04";

        /// <summary>
        /// In both this group and the PowerCage group the MM variant ends in -21 and the SM variant
        /// in -22, in line with ModelModes MM and SM.
        /// </summary>
        public const string FOXBOX_SR_HDMIGroupPartNumber   = "60-1187";
        public const string FOXBOX_SR_HDMI_MMPartNumber     = "60-1187-21";
        public const string FOXBOX_SR_HDMI_SMPartNumber     = "60-1187-22";

        public const string PowerCage_SR_HDMIGroupPartNumber = "70-904";
        public const string PowerCage_SR_HDMI_MMPartNumber   = "70-904-21";
        public const string PowerCage_SR_HDMI_SMPartNumber   = "70-904-22";


        /// <summary>
        /// These three models have a full -01 part number and no group constant.
        /// </summary>
        public const string RGBToDVI300PartNumber = "60-906-01";

        public const string RGBToHDMI300PartNumber = "60-907-01";

        public const string RGBToHDMI300APartNumber = "60-1074-01";

        /// <summary>
        /// The DVS510 group "60-835" has two variants, -01 and -02.
        /// </summary>
        public const string DVS510GroupPartNumber       = "60-835";
        public const string DVS510PartNumber            = "60-835-01";
        public const string DVS510SAPartNumber          = "60-835-02";

        //Loctaion of Graphic Control Panel for No Audio device
        public const int SelAVVideoBtnOrigLocationX     = 12;
        /// <summary>
        /// For the no-audio layout the video button's Y goes from 14 to 43, 29 lower, while X stays
        /// at 12.
        /// </summary>
        public const int SelAVVideoBtnOrigLocationY     = 14;
        public const int SelAVVideoBtnNewLocationY      = 43;

        public const int VidMuteBtnOrigLocationX        = 18;
        public const int VidMuteBtnOrigLocationY        = 13;
        /// <summary>
        /// The mute button's Y goes from 13 to 30, 17 lower, with X at 18.
        /// </summary>
        public const int VidMuteBtnNewLocationY         = 30;

        /// <summary>
        /// Both groups share X 590 in the no-audio layout.
        /// </summary>
        public const int  GrpImgCtrlsNoAudioLocationX   = 590;
        public const int  GrpAVMuteNoAudioLocationX     = 590;

        public const int  DataGridViewNoAudioLoactionX       = 70;

        public const int  GrpOSDNoAudioLocationX        = 18;

          // Directory names
        public const string BackupDirectory = "nortxe-backup/";
        /// <summary>
        /// Each directory name ends in "/", so appending a file name forms a path without adding a
        /// separator.
        /// </summary>
        public const string FontDirectory = "nortxe-font/";
        public const string OsdDirectory = "nortxe-osd/";


        // The starting number of matrix script
        public const int MatrixScriptStart = 61;

        // Script size of matrix switcher script, matrixswitchrtxe, switchrtxe, ..
        public const int MatrixScriptSize = 4;

        //Field of View Model
        // PSA407 PartNumbers
        public const string Psa407GroupPartNumber = "60-968";
        /// <summary>
        /// Psa407 variants use suffixes -01 to -06 and -11 to -16, and the field-upgraded DiDvi
        /// model takes -11 while the plain DiDvi takes -12.
        /// </summary>
        public const string Psa407PartNumber = "60-968-01";
        public const string Psa407FieldUpgradedPartNumber = "60-968-02";
        public const string Psa407ScPartNumber = "60-968-03";
        public const string Psa407FieldUpgradedScPartNumber = "60-968-04";
        public const string Psa407SoPartNumber = "60-968-05";
        public const string Psa407SdiPartNumber = "60-968-06";
        public const string Psa407DiDviPartNumber = "60-968-12";
        public const string Psa407FieldUpgradedDiDviPartNumber = "60-968-11";
        public const string Psa407DiScPartNumber = "60-968-13";
        public const string Psa407DiHdSdiPartNumber = "60-968-14";
        public const string Psa407DiSoPartNumber = "60-968-15";
        public const string Psa407Di3GsDiPartNumber = "60-968-16";

        //IN1508 Partnumbers
        public const string IN1508GroupPartNumber       = "60-569";
        /// <summary>
        /// The IN1508 group "60-569" has a single variant, -01.
        /// </summary>
        public const string IN1508PartNumber         = "60-569-01";

        //USP507 Partnumbers
        public const string Usp507GroupPartNumber = "60-1055";
        /// <summary>
        /// Usp507 uses the Psa407 suffix scheme unchanged under group "60-1055", so each Psa407
        /// variant has a Usp507 counterpart with the same suffix.
        /// </summary>
        public const string Usp507PartNumber = "60-1055-01";
        public const string Usp507FieldUpgradedPartNumber = "60-1055-02";
        public const string Usp507ScPartNumber = "60-1055-03";
        public const string Usp507FieldUpgradedScPartNumber = "60-1055-04";
        public const string Usp507SoPartNumber = "60-1055-05";
        public const string Usp507SdiPartNumber = "60-1055-06";
        public const string Usp507DiDviPartNumber = "60-1055-12";
        public const string Usp507FieldUpgradedDiDviPartNumber = "60-1055-11";
        public const string Usp507DiScPartNumber = "60-1055-13";
        public const string Usp507DiHdSdiPartNumber = "60-1055-14";
        public const string Usp507DiSoPartNumber = "60-1055-15";
        public const string Usp507Di3GsDiPartNumber = "60-1055-16";


    }
}
