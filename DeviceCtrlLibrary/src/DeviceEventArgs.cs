/*
 * Delegate signatures for connection control, error logging and device file transfer. Handlers
 * that return bool give the raiser a yes/no outcome, and GetDeviceDirectoryEventHandler returns a
 * DeviceDirectoryInfo from the file transfer namespace.
 */
using System;

namespace DeviceCtrlLibrary
{
    // Disconnect Command event
    public delegate void DisconnectEventHandler(object sender, EventArgs e);

    // Reconnect event
    public delegate bool ReconnectEventHandler(bool bSilent);

    // return values for Firmware usage decision
    public delegate bool IsDeviceConnectedEventHandler(object sender, EventArgs e);

    // show Error Messages
    public delegate void LogErrorEventHandler(string strMsg, string strMethodName);

    // file transfer
    public delegate bool DeleteDeviceFileEventHandler(string filePath);

    public delegate Lanterex.Communication.FileTransfer.DeviceDirectoryInfo GetDeviceDirectoryEventHandler(string directoryPath);

    /// <summary>
    /// Both arguments are file paths, with the bool reporting the outcome.
    /// </summary>
    public delegate bool GetFileFromDeviceEventHandler(string sourceFilePath, string destinationFilePath);

    public delegate bool UploadFileToDeviceEventHandler(string sourceFilePath, string destinationFilePath);
}
