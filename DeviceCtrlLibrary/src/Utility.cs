/*
 * Shared UI helpers for the library. They cover LED and media colours, plain data holders for the
 * wait dialog and for position and size, IP address checking, entry-assembly information, lookups
 * from part number to model text and a message-pumping sleep. The wait-dialog methods show a modal
 * frmProgressWait and clear the shared processDone flag. ShowWaitDialog records the thread it runs
 * on, so that WaitForWaitDialog on another thread can set processDone, pump messages and join that
 * thread until the dialog ends.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Text.RegularExpressions; 

namespace DeviceCtrlLibrary
{
  /// <summary>
  /// Different colors indicating what kind of media types are playing.
  /// </summary>
  public static class Colors
  {
    public static Color audio = Color.FromArgb(255, 150, 150);
    public static Color video = Color.LightGreen;
    public static Color audioAndVideo = Color.Gold;
    public static Color PIP = Color.LightGreen;
    public static Color ColorLEDOn = Color.GreenYellow;
    public static Color ColorLEDOff = Color.Transparent;

    /// <summary>
    /// Maps an LED state to a colour; off is transparent, so the control's own background shows
    /// through.
    /// </summary>
    public static Color GetLEDColor(bool bLEDOn)
    {
      return bLEDOn? ColorLEDOn : ColorLEDOff;
    }
  }

  /// <summary>
  /// Settings for one wait dialog. ShowWaitDialog reads location, message and timeIsOut; the rest
  /// go to frmProgressWait.
  /// </summary>
  public class WaitData
  {    
    public string message;
    public bool timeIsOut;
    public int waitTime;
    public Point location = new Point(0,0);
    public Control parent;
  }

  public class PosAndSize
  {
    public int? nHPos = null;
    public int? nVPos = null;
    public int? nHSize = null;
    public int? nVSize = null;
  }
     
  /// <summary>
  /// Class containing this global data for now
  ///   IsValidIPAddress()
  /// </summary>
  public static class Globals
  {	  
		  private static string octetRegex = @"([1-9]?[0-9]|1[0-9]{2}|2[0-4][0-9]|25[0-5])";
      private static Regex _Regex = new Regex(
      string.Format( @"^{0}\.{0}\.{0}\.{0}$", octetRegex));

      public static bool processDone = true;      

      public static bool maxNumOfTimeoutsOccured = false;

      public static bool IsValidIPAddress(string ipAddress) 
	    {
          // Regex.IsMatch throws ArgumentNullException on null input.
          return _Regex.IsMatch(ipAddress);
	    }

	  public   static string AssemblyTitle
      {
          get
          {
              object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
              if (attributes.Length > 0)
              {
                  AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                  if (titleAttribute.Title != "")
                  {
                      return titleAttribute.Title;
                  }
              }
              // Used when there is no title attribute or its title is empty: the entry assembly's
              // file name without extension.
              return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase);
          }
      }

      public static string AssemblyVersion
      {
          get
          {
              return Assembly.GetEntryAssembly().GetName().Version.ToString();
          }
      }

      public static string AssemblyCopyright
      {
          get
          {
              object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
              if (attributes.Length == 0)
              {
                  return "";
              }
              return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
          }
      }

      public static string AssemblyCompany
      {
          get
          {
              object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
              if (attributes.Length == 0)
              {
                  return "";
              }
              return ((AssemblyCompanyAttribute)attributes[0]).Company;
          }
      }

    public static frmProgressWait frmProgWait = null;

    // The thread that runs the latest wait dialog; WaitForWaitDialog waits for it to end.
    private static Thread waitDialogThread = null;

    /// <summary>
    /// Takes an Object so it can be run as a thread start. It blocks in ShowDialog until the form
    /// closes, then shows the timeout message only if the caller asked for one and the form reports
    /// it timed out. Exceptions are written to the console and go no further.
    /// </summary>
    public static void ShowWaitDialog(Object waitData)
    {          
      try
      {
        waitDialogThread = Thread.CurrentThread;
        WaitData waitInfoData = (WaitData)waitData;
        processDone = false;
        frmProgressWait frmWait = new frmProgressWait(waitInfoData);
        frmWait.Location = waitInfoData.location;
        frmWait.ShowDialog();
        if ((waitInfoData.timeIsOut) && (frmWait.timedOut))
        {
          string msg = waitInfoData.message;
          msg = string.Format("Timed out {0}", msg);
          MessageBox.Show(msg, AssemblyTitle);
        }
      }
      catch (Exception err)
      {
        System.Console.WriteLine(err.Message);
      }
    }

    /// <summary>
    /// Closes the wait dialog and returns once its thread has ended. Under Mono a message box
    /// opened beside the dialog's modal loop takes the windows down. processDone is set again on
    /// each pass, since a dialog still starting clears it.
    /// </summary>
    public static void WaitForWaitDialog()
    {
      // If no dialog has ever been started this returns at once. The field is not cleared
      // afterwards, so a later call joins the already-ended thread and also returns at once.
      Thread thread = waitDialogThread;
      while (thread != null && !thread.Join(10))
      {
        processDone = true;
        Application.DoEvents();
      }
    }

    /// <summary>
    /// Like ShowWaitDialog, but it keeps the form's default position, never shows a timeout message
    /// and does not record its thread for WaitForWaitDialog.
    /// </summary>
    public static void ShowWaitDialogDelay(Object waitData)
    {            
      processDone = false;
      WaitData waitInfoData = (WaitData)waitData;
      frmProgressWait frmWait = new frmProgressWait(waitInfoData);
      frmWait.ShowDialog();
    }

    public static void ShowWaitChildDialogDelay(Control parentCtrl, string msg, int waitTime)
    {
        processDone = false;
        WaitData waitInfoData = new WaitData();
        // The message always gets "..." added, and the timeout is always on.
        waitInfoData.message = msg + "...";
        waitInfoData.timeIsOut = true;
        waitInfoData.waitTime = waitTime;

        frmProgressWait frmWait = new frmProgressWait(waitInfoData);
        frmWait.ShowDialog();
    }

    public static string GetFullModelName(string strPartNumber)
    {
      // Any part number not listed below gets the generic model name.
      string strModelName = DeviceStrings.LanterexDeviceGeneric_FullModelName;
      switch (strPartNumber)
      {
        case "60-569-01":
          strModelName = DeviceStrings.IN1508;
          break;       

        case "60-1187-21":
          strModelName = DeviceStrings.FOXBOXSRHDMIMM_FullModeName;
          break;

        case "60-1187-22":
          strModelName = DeviceStrings.FOXBOXSRHDMISM_FullModeName;
          break;

        case "70-904-21":
          strModelName = DeviceStrings.PowerCageSRHDMIMM_FullModelName;
          break;

        case "70-904-22":
          strModelName = DeviceStrings.PowerCageSRHDMISM_FullModelName;
          break;
      }
      return strModelName;
    }

    public static string GetModelDescription(string strPartNumber)
    {
        string strDescription = "N/A";
        switch (strPartNumber)
        {
            // These four part numbers share one description; every other part number gets "N/A".
            case "60-1187-21":
            case "60-1187-22":
            case "70-904-21":
            case "70-904-22":
                strDescription = DeviceStrings.FoxBox_PowerCage_ModelDescription;
                break;
        }

        return strDescription;
    }

    public static void Wait(int nTotalWaitInMilliseconds, int nSleepIntervalInMilliseconds)
    {
        // Integer division drops the remainder, so 1000 ms in 300 ms steps waits 900 ms, a total
        // below the step waits not at all, and a step of 0 throws DivideByZeroException.
        int nNumOfIntervals = nTotalWaitInMilliseconds / nSleepIntervalInMilliseconds;
        for (int i = 0; i < nNumOfIntervals; i++)
        {
            // Messages are pumped before each sleep so the UI stays responsive during the wait.
            Application.DoEvents();
            Thread.Sleep(nSleepIntervalInMilliseconds);
        }
    }
  }
}
