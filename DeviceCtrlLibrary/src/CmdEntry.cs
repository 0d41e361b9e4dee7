/*
 * Holds one queued device command together with its name, type, parameter objects, command text
 * and status. It also keeps whether the GUI has been updated, whether to send it as a byte buffer
 * and how many times it has been sent. Every member is a plain read/write property over a private
 * field with no checks. Nothing in the class changes these values by itself, so callers keep the
 * status, the GUI flag and the send count current.
 */
using System;

namespace DeviceCtrlLibrary
{
  public class CmdEntry
  {
    private CmdName txCmdName;
    private CmdType txCmdType;
    private object[] cmdObjParams;
    private string cmdString;
    private CmdStatus status;
    private bool guiUpdated;
    private bool bSendCmdAsByteBuffer;
    private int nNumOfTimesCmdSent;

    #region Get/Set Methods
    public CmdName TxCmdName
    {
      get { return txCmdName; }
      set { txCmdName = value; }
    }

    public CmdType TxCmdType
    {
      get { return txCmdType; }
      set { txCmdType = value; }
    }

    public string CmdString
    {
      get { return cmdString; }
      set { cmdString = value; }
    }

    public CmdStatus Status
    {
      get { return status; }
      set { status = value; }
    }

    public bool GuiUpdated
    {
      get { return guiUpdated; }
      set { guiUpdated = value; }
    }
    #endregion Get/Set Methods

    #region Constructor & Destructor
    /// <summary>
    /// A new entry starts with guiUpdated true, the byte-buffer flag false and a send count of 0.
    /// If anything throws, the fields are reset to Unknown or null, the message is written to the
    /// console and the exception is rethrown, so no half-built entry is returned.
    /// </summary>
    public CmdEntry(CmdName classParam, CmdType typeParam, object[] objParams, string cmdStr, CmdStatus statusParam)
    {
      try
      {
        txCmdName = classParam;
        txCmdType = typeParam;
        cmdObjParams = objParams;
        cmdString = cmdStr;
        status = statusParam;
        guiUpdated = true;
        bSendCmdAsByteBuffer = false;
        nNumOfTimesCmdSent = 0;
      }
      catch (Exception ex)
      {
        txCmdName = CmdName.Unknown;
        txCmdType = CmdType.Unknown;
        cmdObjParams = null;
        cmdString = null;
        status = CmdStatus.Unknown;
        guiUpdated = true;
        nNumOfTimesCmdSent = 0;
        System.Console.WriteLine("{0}Exception caught", ex.Message);
        throw;
      }
    }

    /// <summary>
    /// Sets the name, type and status back to Unknown, drops the parameters and the text, and
    /// zeroes the send count. The object itself stays usable.
    /// </summary>
    public void Dispose()
    {
      txCmdName = CmdName.Unknown;
      txCmdType = CmdType.Unknown;
      cmdObjParams = null;
      cmdString = null;
      status = CmdStatus.Unknown;
      guiUpdated = true;
      nNumOfTimesCmdSent = 0;
    }
    #endregion Constructor & Destructor

    public object[] ParamArray
    {
      get { return cmdObjParams; }
      set { cmdObjParams = value; }
    }

    public bool SendCmdAsByteBuffer
    {
      get { return bSendCmdAsByteBuffer; }
      set { bSendCmdAsByteBuffer = value; }
    }

    /// <summary>
    /// Nothing in this class increments this count; callers set it as they resend the command.
    /// </summary>
    public int NumOfTimesCmdSent
    {
      get { return nNumOfTimesCmdSent; }
      set { nNumOfTimesCmdSent = value; }
    }
  }
}
