using System.Collections.Generic;
using System.Windows.Forms;
using DeviceCtrlLibrary.FoxBox_PowerCageDevices;

namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// From MVP DesignGuidelines v2.2 for factory method, this interface will implement 
    /// a concrete model factory for cetain type of devices.
    /// </summary>
    public interface IFactory
    {
        /// <summary>
        /// Sets up the concrete model factory before it is used.
        /// </summary>
        void InitFactory();
    }

    /// <summary>
    /// This interface manages the mappings of Control data that can be shared among
    /// different Control physical layers. For example, the combo selection for Resoluiton
    /// and Rate may share the same Lists between RGB to HDMI devices and FOXBOX.
    /// </summary>
    public interface IFoxBoxCtrlData
    {
        // FOXBOX control data that are shared between MVP FOXBOX_PowerCageModel and 
        // MVC FoxBox_PowerCageCtrlData
        // show resolutions and corresponding rates in tree view mode.
        Dictionary<int, FoxBox_PowerCageResolutionAndRate> BuildResolutionAndRateTable();

        /// <summary>
        /// Resolution and rate table keyed by an int code.
        /// </summary>
        Dictionary<int, FoxBox_PowerCageResolutionAndRate> DicFoxBox_PowerCageResolutionAndRate { get;}

        /// <summary>
        /// Both checks take raw int codes rather than enum values.
        /// </summary>
        bool IsValidResolutionAndRefreshRate(int nResolution);
        /// <summary>
        /// Checks a rate code for validity.
        /// </summary>
        bool IsValidRefreshRate(int nRate);

        // test pattern
        SortedList<int, TestPattern> TestPatternsList
        {
            // Test patterns kept in order by their int key.
            get;
        }

        // Video Shutdown delays
        SortedList<int, VideoShutdownDelay> VideoShutdownDelayList { get; }

        /// <summary>
        /// Lists the refresh rates the given resolution allows for EDID.
        /// </summary>
        List<string> EDIDRefreshRateCombo(int nResolution);

        // build out menu duration with selected value
        string MenuDurationString(int nMenuDuration);

        // fill out EDID combo boxes
        List<string> FillEDIDRefreshRateCombo(int nResolution);
    }
}
