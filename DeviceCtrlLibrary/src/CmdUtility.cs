/*
 * Pulls parameter text out of a device response held in a RespEntry, after
 * RespEntry.IsValidResponse has accepted it for the expected command name. The three ParseParams
 * overloads differ in how they cut the text. One strips the response tag with RemoveTag and splits
 * on a caller-chosen delimiter. Another returns the trailing digit run of each of the first lens
 * pieces. The last returns only the trailing digits of the first line. Each overload catches its
 * own exceptions and returns null rather than throwing.
 */
using System;
using System.Text.RegularExpressions;

namespace DeviceCtrlLibrary
{
  public class CmdUtility
  {
    /// <summary>
    /// Split string with none destructive \r\n.    
    /// </summary>
    /// <param name="respData"></param>
    /// <param name="cmdName"></param>
    /// <param name="delimiter"></param>
    /// <returns></returns>
    public static String[] ParseParams(RespEntry respData, CmdName cmdName, char delimiter)
    {
      // The result stays null if the response is invalid or nothing is left once the tag is
      // removed.
      String[] tempString = null;
      try
      {
        if (respData != null && respData.IsValidResponse(cmdName))
        {
          String cmdRespData = CmdUtility.RemoveTag(respData.RxData, respData.RxTag);
          if (!String.IsNullOrEmpty(cmdRespData))
          {
            // A line-end or NUL delimiter means the whole tag-free text is one parameter. Any
            // other delimiter splits it, so "1,2,3" with ',' gives ["1","2","3"].
            switch (delimiter)
            {
              case '\0':
              case '\r':
              case '\n':
                tempString = new String[] { cmdRespData };
                break;
              default:
                tempString = cmdRespData.Split(delimiter);
                break;
            }
          }
        }
      }
      catch (Exception)
      {
        tempString = null;
      }
      return tempString;
    }
    /// <summary>
    /// Split string based on \0\r\n\*
    /// </summary>
    /// <param name="respData"></param>
    /// <param name="cmdName"></param>
    /// <param name="lens"></param>
    /// <returns></returns>
    public static String[] ParseParams(RespEntry respData, CmdName cmdName, int lens)
    {
      // When the response is invalid this array of lens nulls is returned, not null. A slot whose
      // piece has no trailing digits also stays null.
      String[] responseParam = new String[lens];

      try
      {
        if (respData != null && respData.IsValidResponse(cmdName))
        {
          String[] tempString = respData.RxData.Split(new Char[] { '\0', '\r', '\n', '*' });
          // Example: "Vid12*Aud3\r\n" splits into ["Vid12","Aud3","",""], and lens 2 gives
          // ["12","3"]. If there are fewer pieces than lens, the index error is caught and null is
          // returned.
          if (tempString.Length > 1)
          {
            String pattern = @"[\d]+$";
            for (int i = 0; i < lens; i++)
            {
              if (Regex.IsMatch(tempString[i], pattern))
              {
                responseParam[i] = Regex.Match(tempString[i], pattern).Value;
              }
            }
          }
        }
      }
      catch (Exception)
      {
        responseParam = null;
      }
      return responseParam;
    }
    /// <summary>
    /// Split \0\r\n
    /// </summary>
    /// <param name="respData"></param>
    /// <param name="cmdName"></param>
    /// <returns></returns>
    public static String[] ParseParams(RespEntry respData, CmdName cmdName)
    {
      String[] responseParam = null;
      try
      {
        if (respData != null && respData.IsValidResponse(cmdName))
        {
          // Only the first piece is used: "Chn7\r\n" gives ["7"]. If that piece does not end in
          // digits, the result is null.
          String[] tempString = respData.RxData.Split(new Char[] { '\0', '\r', '\n' });
          if (tempString.Length > 0)
          {
            String pattern = @"[\d]+$";

            if (Regex.IsMatch(tempString[0], pattern))
            {
              responseParam = new String[] { Regex.Match(tempString[0], pattern).Value };
            }
          }
        }
      }
      catch (Exception)
      {
        responseParam = null;
      }
      return responseParam;
    }

    #region Private Methods
    /// <summary>
    /// Remove tag from matched rx data.
    /// </summary>
    /// <param name="strRxData"></param>
    /// <param name="strRxTag"></param>
    /// <returns></returns>
    public static String RemoveTag(string strRxData, string strRxTag)
    {
      // Empty is returned when the data is null or empty, when the tag is not found, or on any
      // exception.
      String strCmdRespData = String.Empty;
      try
      {
        if (!String.IsNullOrEmpty(strRxData))
        {
          if (String.IsNullOrEmpty(strRxTag))
          {
            strCmdRespData = strRxData;
          }
          else
          {
            // Find the response
            int nTagPos = strRxData.IndexOf(strRxTag);

            // Found the response from the device
            if (nTagPos >= 0)
            {
              // Tag is at the end.  it is error which tag exists
              if (strRxData.EndsWith(strRxTag))
              {
                // When the data ends with the tag, only that trailing copy is cut off: "ABC1Vid"
                // with tag "Vid" gives "ABC1".
                strCmdRespData = strRxData.Remove(strRxData.Length - strRxTag.Length);
              }
              else
              {
                // Otherwise everything after the first tag is kept, trailing line ends included:
                // "Vid5\r\n" gives "5\r\n".
                strCmdRespData = strRxData.Substring(nTagPos + strRxTag.Length);
              }
            }
          }
        }
      }
      catch (Exception)
      {
        strCmdRespData = String.Empty;
      }

      return strCmdRespData;
    }

    public static Boolean IsValidResponse(RespEntry respData, CmdName cmdName)
    {
      return respData != null && respData.IsValidResponse(cmdName);
    }

    public static String RemoveCRN(String strRawString)
    {
      String strFormatString = strRawString;
      try
      {
        if (!String.IsNullOrEmpty(strRawString))
        {
          // Only carriage returns and line feeds at either end are removed. Inner ones and other
          // whitespace stay, and null or empty input is returned as is.
          strFormatString = strRawString.Trim(new Char[] { '\r', '\n' });
        }
      }
      catch (Exception)
      {
      }
      return strFormatString;
    }    
    #endregion Private Methods
  }
}
