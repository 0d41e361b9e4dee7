/*
 * Gives the panels their localized texts. Each string property looks up one fixed key in the
 * DeviceStrings resources through a single ResourceManager created on first use, passing the
 * Culture field on every call. With Culture left null, the lookup uses the thread's current UI
 * culture, and a culture without its own entry falls back to the neutral resources. No text is
 * cached here, so a change to Culture affects the next read of any property. A key that no
 * resource set holds returns null.
 */
using System.Globalization;
using System.Resources;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Texts of the panels, read from DeviceStrings.resx, and the sentinel values the panels put
    /// in place of a device value.
    /// </summary>
    public static class DeviceStrings
    {
        /// <summary>
        /// The device does not support the command: the value shows as not available.
        /// </summary>
        public const int UnsupportedCmd = -5000;

        /// <summary>
        /// The value is not known yet: the value shows blank.
        /// </summary>
        public const int OldRefreshTime = -5500;

        /// <summary>
        /// A value no range accepts.
        /// </summary>
        public const int UnknownValue = -1;

        /// <summary>
        /// Null until the first read of ResourceManager; after that, the same instance serves every
        /// lookup.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Static, so setting it changes the language for every caller in the application domain,
        /// not for one panel.
        /// </summary>
        private static CultureInfo resourceCulture;

        /// <summary>
        /// Read-only: callers get the shared instance and cannot replace it.
        /// </summary>
        public static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    // The base name has to match the embedded resource name in this assembly,
                    // namespace included; if no resource set is found under it, GetString throws
                    // MissingManifestResourceException.
                    resourceMan = new ResourceManager("DeviceCtrlLibrary.DeviceStrings", typeof(DeviceStrings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Set it before the texts are read; a control that already shows a text keeps the old one
        /// until it reads the property again.
        /// </summary>
        public static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// The key literal, not the property name, is what must match the .resx entry; the two are
        /// spelled the same throughout, so a renamed entry needs its literal changed too.
        /// </summary>
        public static string ExceptionMessage
        {
            // Each call goes to the ResourceManager, which keeps its own cache of the resource
            // sets it has loaded.
            get { return ResourceManager.GetString("ExceptionMessage", resourceCulture); }
        }

        public static string DVSInvalidPipOperation
        {
            get { return ResourceManager.GetString("DVSInvalidPipOperation", resourceCulture); }
        }

        public static string CurrentAudioInput
        {
            get { return ResourceManager.GetString("CurrentAudioInput", resourceCulture); }
        }

        public static string CurrentVideoInput
        {
            get { return ResourceManager.GetString("CurrentVideoInput", resourceCulture); }
        }

        public static string PresetAlreadySaved
        {
            get { return ResourceManager.GetString("PresetAlreadySaved", resourceCulture); }
        }

        public static string PresetAlreadySavedOverwrite
        {
            get { return ResourceManager.GetString("PresetAlreadySavedOverwrite", resourceCulture); }
        }

        public static string NotAvailable
        {
            get { return ResourceManager.GetString("NotAvailable", resourceCulture); }
        }

        public static string Empty
        {
            get { return ResourceManager.GetString("Empty", resourceCulture); }
        }

        public static string BoxCfg
        {
            get { return ResourceManager.GetString("BoxCfg", resourceCulture); }
        }

        /// <summary>
        /// BoxCfg and ManifestXml also come from the resources, so their text can differ per
        /// culture if a localized .resx defines them.
        /// </summary>
        public static string ManifestXml
        {
            get { return ResourceManager.GetString("ManifestXml", resourceCulture); }
        }

        public static string CommunicationError
        {
            get { return ResourceManager.GetString("CommunicationError", resourceCulture); }
        }

        public static string DeviceResponseError
        {
            get { return ResourceManager.GetString("DeviceResponseError", resourceCulture); }
        }

        public static string ErrorSettingToRoot
        {
            get { return ResourceManager.GetString("ErrorSettingToRoot", resourceCulture); }
        }

        public static string ErrorSettingToRootForFile
        {
            get { return ResourceManager.GetString("ErrorSettingToRootForFile", resourceCulture); }
        }

        public static string TimeoutRestoringBoxConfig
        {
            get { return ResourceManager.GetString("TimeoutRestoringBoxConfig", resourceCulture); }
        }

        public static string Rs232AbsoluteReset
        {
            get { return ResourceManager.GetString("Rs232AbsoluteReset", resourceCulture); }
        }

        /// <summary>
        /// The key includes the str prefix, exactly as the property is named.
        /// </summary>
        public static string strQueryWaitingMsg
        {
            get { return ResourceManager.GetString("strQueryWaitingMsg", resourceCulture); }
        }

        public static string CriticalError
        {
            get { return ResourceManager.GetString("CriticalError", resourceCulture); }
        }

        /// <summary>
        /// Asterik and AsterikDelimeter are read from resources like the rest, so editing the .resx
        /// changes the text they give without touching code.
        /// </summary>
        public static string Asterik
        {
            get { return ResourceManager.GetString("Asterik", resourceCulture); }
        }

        public static string AsterikDelimeter
        {
            get { return ResourceManager.GetString("AsterikDelimeter", resourceCulture); }
        }

        public static string BlankImageName
        {
            get { return ResourceManager.GetString("BlankImageName", resourceCulture); }
        }

        /// <summary>
        /// The file texts below are plain lookups; no formatting or checking of file names happens
        /// in this class.
        /// </summary>
        public static string FileAlreadyExisted
        {
            get { return ResourceManager.GetString("FileAlreadyExisted", resourceCulture); }
        }

        public static string FileNotAvailable
        {
            get { return ResourceManager.GetString("FileNotAvailable", resourceCulture); }
        }

        public static string FileSelected
        {
            get { return ResourceManager.GetString("FileSelected", resourceCulture); }
        }

        public static string ValidFileName
        {
            get { return ResourceManager.GetString("ValidFileName", resourceCulture); }
        }

        public static string RecallFileLengthNotValid
        {
            get { return ResourceManager.GetString("RecallFileLengthNotValid", resourceCulture); }
        }

        public static string Psa407
        {
            get { return ResourceManager.GetString("Psa407", resourceCulture); }
        }

        public static string Usp507
        {
            get { return ResourceManager.GetString("Usp507", resourceCulture); }
        }

        /// <summary>
        /// The Rate texts are display strings only; this class attaches no numeric rate to them.
        /// </summary>
        public static string RateNone
        {
            get { return ResourceManager.GetString("RateNone", resourceCulture); }
        }

        public static string Rate23P98
        {
            get { return ResourceManager.GetString("Rate23P98", resourceCulture); }
        }

        public static string Rate24
        {
            get { return ResourceManager.GetString("Rate24", resourceCulture); }
        }

        public static string Rate25
        {
            get { return ResourceManager.GetString("Rate25", resourceCulture); }
        }

        public static string Rate29P97
        {
            get { return ResourceManager.GetString("Rate29P97", resourceCulture); }
        }

        public static string Rate30
        {
            get { return ResourceManager.GetString("Rate30", resourceCulture); }
        }

        public static string Rate50
        {
            get { return ResourceManager.GetString("Rate50", resourceCulture); }
        }

        public static string Rate59P94
        {
            get { return ResourceManager.GetString("Rate59P94", resourceCulture); }
        }

        public static string Rate60
        {
            get { return ResourceManager.GetString("Rate60", resourceCulture); }
        }

        public static string Rate75
        {
            get { return ResourceManager.GetString("Rate75", resourceCulture); }
        }

        /// <summary>
        /// The model-name properties end in either FullModelName or FullModeName, and each uses its
        /// own spelling as the key, so the .resx entries must carry the same spellings.
        /// </summary>
        public static string LanterexDeviceGeneric_FullModelName
        {
            get { return ResourceManager.GetString("LanterexDeviceGeneric_FullModelName", resourceCulture); }
        }

        public static string IN1508
        {
            get { return ResourceManager.GetString("IN1508", resourceCulture); }
        }

        public static string FOXBOXSRHDMIMM_FullModeName
        {
            get { return ResourceManager.GetString("FOXBOXSRHDMIMM_FullModeName", resourceCulture); }
        }

        public static string FOXBOXSRHDMISM_FullModeName
        {
            get { return ResourceManager.GetString("FOXBOXSRHDMISM_FullModeName", resourceCulture); }
        }

        public static string PowerCageSRHDMIMM_FullModelName
        {
            get { return ResourceManager.GetString("PowerCageSRHDMIMM_FullModelName", resourceCulture); }
        }

        public static string PowerCageSRHDMISM_FullModelName
        {
            get { return ResourceManager.GetString("PowerCageSRHDMISM_FullModelName", resourceCulture); }
        }

        /// <summary>
        /// Like every property here, it returns null if no resource set in the fallback chain holds
        /// this key.
        /// </summary>
        public static string FoxBox_PowerCage_ModelDescription
        {
            get { return ResourceManager.GetString("FoxBox_PowerCage_ModelDescription", resourceCulture); }
        }
    }
}
