/*
 * Holds one device's settings as plain values, together with arrays of input and output objects
 * and tables of presets. Nearly every member is a pass-through property with no checking. The real
 * logic is the input and output count handling. A constructor sets the counts, CreateInputs and
 * CreateOutputs build fresh arrays of that size, and the caller must pass those arrays back
 * through DeviceInputArray and DeviceOutputArray before GetInput and GetOutput can find anything.
 * Input, output and preset numbers are 1-based throughout, and the IsValid methods give the ranges
 * they accept.
 */
using System;
using System.Linq;
using System.Globalization;

namespace DeviceCtrlLibrary
{
    /// <summary>
    /// Runtime serialization copies every field below, including the input and output arrays, so
    /// DeviceInput and DeviceOutput must themselves be serializable whenever those arrays are set.
    /// </summary>
    [Serializable]
    public class CtrlData
    {
        /// <summary>
        /// IsAdmin compares this value with the Admin member of EnumSecurityLevel; it is stored as
        /// a plain int, so any value can be assigned.
        /// </summary>
        private int securityLevel;
        private String unitName;
        private String macAddress;
        private int dhcp;
        private String ipAddress;
        private String gatewayAddress;
        private String subnetMask;
        private String adminPassword;
        private String userPassword;
        private String baudRate;
        private int comPort;
        private float temperature;
        private int inpSelect;
        private int inpVidSelect;
        private int inpAudSelect;
        private int outputSelect;
        private int sdiInput;
        private int vidMute;
        private int audMute;
        private int rgbDelay;
        private int blueScreen;
        private int autoMemory;
        private int freeze;
        private int exeMode;
        private int autoSwitch;
        private int autoImageAllInputs;
        private int globalFilmMode;
        private int pipMode;
        private int pipChannel;
        private int pipSize;
        private int pipAudioFollow;
        private int osdDuration;
        private String osdTextLabel;
        private int menuDuration;
        private int enhancedMode;
        private int refreshLock;
        private int switchEffect;
        private int mtpPrePeaking;
        private int nAudioDelay;
        private int nFadeMode;
        private int nIRReceiverEnable;
        private int nDVIAutoDetect;
        private int nEDIDResolution;
        private int nEDIDRefreshRate;
        private int nSdiFieldFlip;
        private int nRGBOverScan;
        private int nYUVOverScan;
        private int nPCBBitCount;
        private int powerSaveMode;
        private int bass;
        private int treble;
        private int powerAmpLimiter;
        private int audioLimitOnPowerUp;
        private int audioFormat;

        /// <summary>
        /// Starts empty rather than null, so FirmwareVersionNumber gives 0.0 until a version string
        /// is assigned.
        /// </summary>
        private String firmwareVersion = String.Empty;
        /// <summary>
        /// Stays null after the parameterless and count-based constructors; only the array
        /// constructor or the DeviceInputArray setter fills it.
        /// </summary>
        private DeviceInput[] devInputs;
        private DeviceOutput[] devOutputs;
        /// <summary>
        /// Holds 128 zeroed bytes, which matches the 1 to 128 range that IsValidInpPreset accepts.
        /// </summary>
        private byte[] inpPresets = new byte[128];
        /// <summary>
        /// Holds three zeroed bytes, which matches the 1 to 3 range of IsValidUserPreset.
        /// </summary>
        private byte[] userPresets = new byte[3];
        /// <summary>
        /// All 128 entries start as null, not as empty strings.
        /// </summary>
        private String[] inpPresetNames = new String[128];

        /// <summary>
        /// IsValidInput and CreateInputs read this count; replacing DeviceInputArray does not
        /// update it, so it can differ from devInputs.Length.
        /// </summary>
        private int mMaxInputs;
        private int mMaxOutputs;

        /// <summary>
        /// Remains null until the PartNumber setter runs, because no constructor sets it.
        /// </summary>
        private String mPartNumber;

        /*
         * 
         * Get process device's part number
         * 
         */

        public String PartNumber
        {
            set { mPartNumber = value; }
            get { return mPartNumber; }
        }

        /*
         * 
         * Get process administrator mode
         * 
         */

        public bool IsAdmin()
        {
            // True only when the stored level equals the numeric value of EnumSecurityLevel.Admin;
            // every other value gives false.
            return (SecurityLevel == (int)EnumSecurityLevel.Admin);
        }


        /*
         * 
         * Get process firmware version
         * 
         */

        public String FirmwareVersion
        {
            get { return firmwareVersion; }
            set { firmwareVersion = value; }
        }

        /// <summary>
        /// Turns the version string into a number for comparisons; both "1.3" and "1.30" give 1.3,
        /// so trailing zeros make no difference.
        /// </summary>
        public double FirmwareVersionNumber
        {
            get
            {
                double result = 0.0;
                // TryParse leaves result at 0.0 when parsing fails, so "1.2.3" (two dots) or a
                // null string both give 0.0, which callers cannot tell apart from a real version
                // of zero.
                try
                {
                    // TryParse uses the invariant culture, so "1.3" parses as 1.3 whatever the
                    // current culture's decimal separator is.
                    double.TryParse(FirmwareVersion, NumberStyles.Float, CultureInfo.InvariantCulture, out result);

                }
                catch (Exception pe)
                {
                    result = 0.0;
                }
                return result;
            }
        }


        /*
         * 
         * Get process audio format
         * 
         */

        public int AudioFormat
        {
            get { return audioFormat; }
            set { audioFormat = value;  }
        }

        /*
         * 
         * Get process audio limit on power up
         * 
         */

        public int AudioLimitOnPowerUp
        {
            set { audioLimitOnPowerUp = value;  }
            get { return audioLimitOnPowerUp; }
        }

        /*
         * 
         * Get process max power
         * 
         */
        public int PowerAmpLimiter
        {
            set { powerAmpLimiter = value; }
            get { return powerAmpLimiter; }
        }


        /*
         * 
         * Get process treble level
         * 
         */
        public int Treble
        {
            set { treble = value; }
            get { return treble; }
        }

        /*
         * 
         * Get process bass level
         * 
         */

        public int Bass
        {
            set { bass = value; }
            get { return bass; }
        }


        /*
         * 
         * Get process device power save mode
         * 
         */
        public int PowerSaveMode
        {
            set { powerSaveMode = value; }
            get { return powerSaveMode; }
        }


        /*
         * Get process PCB bit count
         */

        public int PCBBitCount
        {
            set { nPCBBitCount = value; }
            get { return nPCBBitCount;}
        }
        //Constructors:
        public CtrlData()
        {
            // With both counts at zero, CreateInputs and CreateOutputs return null and
            // IsValidInput and IsValidOutput reject every number.
            mMaxInputs = 0;
            mMaxOutputs = 0;
        }

        /// <summary>
        /// Stores only the counts and leaves both arrays null; GetInput and GetOutput stay empty
        /// until the results of CreateInputs and CreateOutputs are assigned through
        /// DeviceInputArray and DeviceOutputArray.
        /// </summary>
        public CtrlData(int nMaxInputs, int nMaxOutputs)
        {
            // store the maximum number of inputs and outputs that this device
            // supports into member variables
            mMaxInputs = nMaxInputs;
            mMaxOutputs = nMaxOutputs;
        }

        /// <summary>
        /// Builds a new array of MaxInputs freshly constructed DeviceInput objects and returns it
        /// without keeping it. With 4 inputs, the caller gets indexes 0 to 3, which GetInput later
        /// addresses as inputs 1 to 4 once the array is assigned. Returns null when MaxInputs is
        /// zero or negative.
        /// </summary>
        public DeviceInput[] CreateInputs()
        {
            DeviceInput[] inputs = null;
            if (mMaxInputs > 0)
            {
                inputs = new DeviceInput[mMaxInputs];

                // create the input objects that will be held in this device
                for (int nIndex = 0; nIndex < mMaxInputs; nIndex++)
                {
                    // Create each input object
                    inputs[nIndex] = new DeviceInput();
                }
            }
            return inputs;

        }

        /// <summary>
        /// Works like CreateInputs but uses MaxOutputs: a new array is returned, not stored, and it
        /// is null when the count is zero or negative.
        /// </summary>
        public DeviceOutput[] CreateOutputs()
        {
            DeviceOutput[] outputs = null;
            if (mMaxOutputs > 0)
            {
                outputs = new DeviceOutput[mMaxOutputs];

                // create the output objects that will be held in this device
                for (int nIndex = 0; nIndex < mMaxOutputs; nIndex++)
                {
                    // Create each output object
                    outputs[nIndex] = new DeviceOutput();

                }
            }
            return outputs;

        }


        public int MaxInputs
        {
            get { return mMaxInputs; }
        }

        public int MaxOutputs
        {
            get { return mMaxOutputs; }
        }

        // checks whether given input is valid
        public bool IsValidInput(int nInput)
        {
            // Inputs are numbered from 1, so with 8 inputs the numbers 1 through 8 pass while 0
            // and 9 fail. The check uses the stored count, not the length of devInputs.
            if ((nInput < 1) || (nInput > mMaxInputs))
            {
                return false;
            }
            return true;
        }

        // checks whether given output is valid
        public bool IsValidOutput(int nOutput)
        {
            // Uses the same 1-based rule against the stored output count: with 2 outputs, only 1
            // and 2 pass.
            if ((nOutput < 1) || (nOutput > mMaxOutputs))
            {
                return false;
            }
            return true;
        }


        //Non-default Constructor
        public CtrlData(DeviceInput[] devInps, DeviceOutput[] devOutps)
        {
            // Both arrays must be non-null. If either is null, nothing is stored and both counts
            // keep their default of 0, so the object behaves as one with no inputs or outputs.
            if ((devInps != null) && devOutps != null)
            {
                devInputs = devInps;
                // Taking the counts from the array lengths makes IsValidInput and GetInput agree
                // for objects built by this constructor.
                mMaxInputs = devInps.Length;

                devOutputs = devOutps;
                mMaxOutputs = devOutps.Length;
            }
        }

        public int PipChannel
        {
            set { pipChannel = value; }
            get { return pipChannel; }
        }

        /*
         * 
         * Get process sdi vertical flip
         * 
         */

        public int SdiFieldFlip
        {
            set { nSdiFieldFlip = value; }
            get { return nSdiFieldFlip; }
        }


        /// <summary>
        /// Setting replaces the whole array without changing MaxInputs. The getter returns the same
        /// instance, so changes to its elements change this object.
        /// </summary>
        public DeviceInput[] DeviceInputArray
        {
            set { devInputs = value; }
            get { return devInputs; }
        }

        /// <summary>
        /// Behaves like DeviceInputArray: assigning does not touch MaxOutputs, and the returned
        /// array is the stored one, not a copy.
        /// </summary>
        public DeviceOutput[] DeviceOutputArray
        {
            set { devOutputs = value; }
            get { return devOutputs; }
        }

        public int AudioDelay
        {
            set { nAudioDelay = value; }
            get { return nAudioDelay; }
        }

        public int FadeMode
        {
            set { nFadeMode = value; }
            get { return nFadeMode; }
        }

        public int IRRceiverEnable
        {
            set { nIRReceiverEnable = value; }
            get { return nIRReceiverEnable; }
        }

        public int DVIAutoDetect
        {
            set { nDVIAutoDetect = value; }
            get { return nDVIAutoDetect; }
        }

        public int EDIDResolution
        {
            set { nEDIDResolution = value; }
            get { return nEDIDResolution; }
        }

        public int EDIDRefreshRate
        {
            set { nEDIDRefreshRate = value; }
            get { return nEDIDRefreshRate; }
        }

        /*
         *
         * Gets device input from internal array of input objects
         * 
         */

        public DeviceInput GetInput(int nInputNumber)
        {
            // The result stays null when the array is null or the number is outside 1 to Length.
            DeviceInput ipInput = null;

            try
            {
                // The 1-based input number becomes a 0-based index, so input 1 reads devInputs[0]
                // and input 5 reads devInputs[4]. Because the range is checked first, a bad number
                // gives null instead of an exception.
                if ((devInputs != null) && (nInputNumber >= 1) && (nInputNumber <= devInputs.Length))
                {
                    // input is valid, extract it from the array of device inputs                
                    ipInput = devInputs[nInputNumber - 1];
                }
            }

            catch (IndexOutOfRangeException iore)
            {
                ipInput = null;
                // The exception message is passed as the format argument of the ExceptionMessage
                // pattern, and the method then returns null instead of rethrowing.
                Console.WriteLine(DeviceStrings.ExceptionMessage, iore.Message);
            }

            catch (Exception e)
            {
                ipInput = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, e.Message);
            }

            return ipInput;
        }

        /* 
         * Gets device output from internal array of device outputs
         *  
         */

        public DeviceOutput GetOutput(int nOutputNumber)
        {
            // Uses the same 1-based lookup as GetInput: output 1 reads devOutputs[0], and a null
            // array or an out-of-range number leaves the result null.
            DeviceOutput devOutput = null;

            try
            {
                // check that the output number is valid
                if ((devOutputs != null) && (nOutputNumber >= 1) && (nOutputNumber <= devOutputs.Length))
                {
                    devOutput = devOutputs[nOutputNumber - 1];
                }
            }
            catch (IndexOutOfRangeException iore)
            {
                // This method catches only IndexOutOfRangeException, unlike GetInput, so any other
                // exception reaches the caller.
                devOutput = null;
                Console.WriteLine(DeviceStrings.ExceptionMessage, iore.Message);
            }
            return devOutput;
        }

        public float Temperature
        {
            get { return temperature; }
            // The value is stored exactly as given, without any conversion or range check.
            set { this.temperature = value; }
        }


        //General properties:

        public int SecurityLevel
        {
            get { return securityLevel; }
            set { this.securityLevel = value; }
        }

        public String UnitName
        {
            get { return unitName; }
            set { this.unitName = value; }
        }
        public String MacAddress
        {
            get { return macAddress; }
            set { this.macAddress = value; }
        }
        public int Dhcp
        {
            get { return dhcp; }
            set { this.dhcp = value; }
        }
        public String IPAddress
        {
            set { this.ipAddress = value; }
            get { return ipAddress; }
        }
        public String GatewayAddress
        {
            get { return gatewayAddress; }
            set { this.gatewayAddress = value; }
        }
        public String SubnetMask
        {
            get { return subnetMask; }
            set { this.subnetMask = value; }
        }
        /// <summary>
        /// Kept as plain text in a field, so it is included whenever the object is serialized.
        /// </summary>
        public String AdminPassword
        {
            get { return adminPassword; }
            set { this.adminPassword = value; }
        }
        public String UserPassword
        {
            get { return userPassword; }
            set { this.userPassword = value; }
        }

        public int COMPort
        {
            set { this.comPort = value; }
            get { return comPort; }
        }

        /// <summary>
        /// Held as a string while COMPort is an int, and no numeric check is made on it here.
        /// </summary>
        public String BaudRate
        {
            get { return this.baudRate; }
            // Any string, including null, is accepted unchanged.
            set { this.baudRate = value; }
        }

        /*
         * 
         * Get/Set input selection 
         * 
         */

        public int InputSelect
        {
            set { inpSelect = value; }
            get { return inpSelect; }
        }

        /*
         * 
         * Get/Set video input selection 
         * 
         */
        public int VidInputSelect
        {
            set { inpVidSelect = value; }
            get { return inpVidSelect; }
        }

        /*
         * 
         * Get/Set audio input selection 
         * 
         */

        public int AudInputSelect
        {
            set { inpAudSelect = value; }
            get { return inpAudSelect; }
        }

        /*
         * 
         * Get/Set sdi input selection
         * 
         */
        public int SdiInput
        {
            set { sdiInput = value; }
            get { return sdiInput; }
        }

        /*
         * 
         * Get/Set output selection
         * 
         * */
        public int OutputSelect
        {
            set { outputSelect = value; }
            get { return outputSelect; }
        }


        /*
         * 
         * Get/Set video mute
         * 
         */
        public int VidMute
        {
            set { vidMute = value; }
            get { return vidMute; }
        }

        /*
         * 
         * Get/Set audio mute
         * 
         */
        public int AudMute
        {
            set { audMute = value; }
            get { return audMute; }
        }

        /*
         * Get/Set blue screen
         * 
         */
        public int BlueScreen
        {
            get { return blueScreen; }
            set { blueScreen = value; }
        }

        /*
         * 
         * Get/Set automatic memory recall
         * 
         */
        public int AutoMemory
        {
            get { return autoMemory; }
            set { autoMemory = value; }
        }

        /*
         * 
         * Get process RGB over scan
         */

        public int RGBOverScan
        {
            set { nRGBOverScan = value; }
            get { return nRGBOverScan; }
        }


        /*
         * 
         * Get process YUV over scan
         */

        public int YUVOverScan
        {
            set { nYUVOverScan = value; }
            get { return nYUVOverScan; }
        }


        /*
         * 
         * Get/Set switcher effect
         * 
         */

        public int SwitchEffect
        {
            get { return switchEffect; }
            set { switchEffect = value; }
        }


        /*
         * 
         * Get/Set MTP pre peaking
         * 
         */

        public int MtpPrePeaking
        {
            get { return mtpPrePeaking; }
            set { mtpPrePeaking = value; }
        }

        /* 
         * 
         * Get/Set freeze 
         *
         * */

        public int Freeze
        {
            set { freeze = value; }
            get { return freeze; }
        }

        /* 
         * 
         * Get/Set RGB delay 
         *
         */
        public int RgbDelay
        {
            set { rgbDelay = value; }
            get { return rgbDelay; }
        }

        /*
         * 
         * Get/Set PIP mode
         * 
         */
        public int PipMode
        {
            set { pipMode = value; }
            get { return pipMode; }
        }

        /*
         * 
         * Check if current mode is a pip mode
         * 
         */
        public bool IsPipMode
        {

            // Any nonzero mode counts as PIP: 1, 2 or -1 all give true, and only 0 gives false.
            get { return !(pipMode == 0); }
        }

        /*
         * 
         * Get/Set pip size
         * 
         */
        public int PipSize
        {
            set { pipSize = value; }
            get { return pipSize; }
        }

        /*
         * 
         * Get/Set Executive mode
         * 
         */
        public int ExecutiveMode
        {
            set { exeMode = value; }
            get { return exeMode; }

        }

        /*
         * 
         * Get/Set autoswitch
         */
        public int AutoSwitch
        {
            set { autoSwitch = value; }
            get { return autoSwitch; }

        }

        /*
         * 
         * Get/Set Osd Duration
         */
        public int OsdDuration
        {
            get { return osdDuration; }
            set { osdDuration = value; }
        }

        /*
         * 
         * Get/Set Menu Duration
         */
        public int MenuDuration
        {
            get { return menuDuration; }
            set { menuDuration = value; }

        }

        /*
         * 
         * Check if user desired preset is valid preset
         * 
         */
        public bool IsValidUserPreset(int nPreset)
        {
            bool bRetVal = false;
            // The accepted range is the fixed 1 to 3, whatever the length of the current
            // UserPresetsArray. If a shorter array is assigned, a number that passes here can
            // still lie past the end of that array.
            if ((1 <= nPreset) && (nPreset <= 3))
            {
                bRetVal = true;
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }


        /*
         * 
         * Get/Set user presets
         * 
         */

        public byte[] UserPresetsArray
        {
            // The getter returns the stored array itself, so writing into it changes the presets
            // held by this object directly.
            set { userPresets = value; }
            get { return userPresets; }
        }

        /*
         * 
         * Check if input preset is valid preset
         * 
         */

        public bool IsValidInpPreset(int nPreset)
        {
            bool bRetVal = false;
            // The fixed range of 1 to 128 matches the default 128-entry preset arrays, not the
            // length of any array assigned to them later.
            if ((1 <= nPreset) && (nPreset <= 128))
            {
                bRetVal = true;
            }
            else
            {
                bRetVal = false;
            }

            return bRetVal;
        }

        /*
         * 
         * Get/Set input presets
         */
        public byte[] InputPresetsArray
        {
            // Null is accepted here, and later reads of InputPresetsArray then return null.
            set { inpPresets = value; }
            get { return inpPresets; }

        }

        /*
         * 
         * Preset names array
         */
        public String[] InpPresetNamesArray
        {
            // Entries start as null, so readers see null for any preset name that was never filled
            // in.
            set { inpPresetNames = value; }
            get { return inpPresetNames; }
        }
        /*
         * 
         * Get/Set auto image
         */
        public int AutoImageAllInputs
        {
            set { autoImageAllInputs = value; }
            get { return autoImageAllInputs; }

        }


        /*
         * 
         * Get/Set global film mode
         */
        public int GlobalFilmMode
        {
            set { globalFilmMode = value; }
            get { return globalFilmMode; }

        }


        /*
         * 
         * Get/Set PIP audio follow
         */
        public int PipAudioFollow
        {
            set { pipAudioFollow = value; }
            get { return pipAudioFollow; }
        }

        /*
         * 
         * Get/Set OSD label
         */
        public String OsdTextLabel
        {
            // The label is stored as given; no length limit or null check is applied.
            set { osdTextLabel = value; }
            get { return osdTextLabel; }

        }

        /*
         * 
         * Get/Set Enhanced mode
         */
        public int EnhancedMode
        {
            set { enhancedMode = value; }
            get { return enhancedMode; }
        }

        /*
         * 
         * Get/Set Refresh Lock
         */
        public int RefreshLock
        {
            // Like the other int settings in this class, the value is stored without any range
            // check.
            set { refreshLock = value; }
            get { return refreshLock; }
        }



    }
}
