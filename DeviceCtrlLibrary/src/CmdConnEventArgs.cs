using System;

namespace DeviceCtrlLibrary
{
    // Command connection Event delegates

    // Start CheckAlive event
    public delegate void StartCheckConnectAliveEventHandler(object sender, EventArgs e);

    // Stop CheckAlive event
    public delegate void StopCheckConnectAliveEventHandler(object sender, EventArgs e);

    // Start WaitDialogTimer event
    public delegate void StartWaitDialogTimerEventHandler(object sender, EventArgs e);

    // Stop WaitDialogTimer event
    public delegate void StopWaitDialogTimerEventHandler(object sender, EventArgs e);
}
