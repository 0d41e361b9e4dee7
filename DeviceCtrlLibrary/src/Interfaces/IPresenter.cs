using System;

namespace DeviceCtrlLibrary.Interfaces
{
    /// <summary>
    /// Lower-case twins of the handlers in CmdConnEventArgs; the signatures match.
    /// </summary>
    public delegate void startCheckConnectAliveEventHandler(object sender, EventArgs evt);
    public delegate void stopCheckConnectAliveEventHandler(object sender, EventArgs evt);
    public delegate void startWaitDlgTimerEventHandler(object sender, EventArgs evt);
    public delegate void stopWaitDlgTimerEventHandler(object sender, EventArgs evt);

    /// <summary>
    /// Presenter interface defines the interfaces for the core functions to 
    /// interact with the view through the presenter between model and view.
    /// 
    /// Only include those methods that require presenter to get involved. Stateless
    /// methods that return calculation results don't require interface
    /// change, those methods
    /// 1. InitPresetUser
    /// 2. InitTimeoutOfScreenSaver
    /// 3. InitHDCPNotificationItems
    /// 4. InitColorSpaceItems
    /// 5. ApplicableControls
    /// are good candidate for this case.
    /// </summary>
    public interface IPresenter
    {
        /// <summary>
        /// Values for the user preset list.
        /// </summary>
        void InitPresetUser();
        /// <summary>
        /// Values for the screen saver timeout list.
        /// </summary>
        void InitTimeoutOfScreenSaver();
        /// <summary>
        /// Items for HDCP notification.
        /// </summary>
        void InitHDCPNotificationItems();
        /// <summary>
        /// Items for color space.
        /// </summary>
        void InitColorSpaceItems();
        /// <summary>
        /// Enables the controls that apply to the given part number.
        /// </summary>
        void ApplicableControls(string pn);

        // Events from Presenter to control the Wait Dialog and Check Alive for forms or controls.
        event startCheckConnectAliveEventHandler startCheckConnectAliveEvent;
        /// <summary>
        /// The stop event pairs with the start event above.
        /// </summary>
        event stopCheckConnectAliveEventHandler stopCheckConnectAliveEvent;
        event startWaitDlgTimerEventHandler startWaitDlgTimerEvent;
        event stopWaitDlgTimerEventHandler stopWaitDlgTimerEvent;

    }
}
