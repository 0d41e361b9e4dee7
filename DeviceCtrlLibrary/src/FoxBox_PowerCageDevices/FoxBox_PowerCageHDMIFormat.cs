/*
 * Maps HDMI format codes 0 to 7 to display texts, built in the constructor from the description
 * array, and looks them up singly or as a list.
 */
using System.Collections.Generic;
using System.Linq;



namespace DeviceCtrlLibrary.FoxBox_PowerCageDevices
{
    public class FoxBox_PowerCageHDMIFormat
    {
        private Dictionary<int, string> DicHdmiFormat;


        /// <summary>
        /// Values equal description indices, so RGB_LIMT, 3, maps to "RGB LIMITED".
        /// </summary>
        public enum HDMI_FORMAT { AUTO = 0, DVI = 01, HDMI_RGB = 02, RGB_LIMT = 03, HDMI_YUV_FULL_444 = 04, HDMI_YUV_LIMITED_444 = 05, HDMI_YUV_FULL_422 = 06, HDMI_YUV_LIMITED_422 = 07 };



        /// <summary>
        /// The constructor copies by position, so reordering items changes the code-to-text
        /// mapping.
        /// </summary>
        public string[] HDMIFormate_Description = { "AUTO", "DVI RGB 444", "RGB 444", "RGB LIMITED", "YUV 444 FULL", "YUV 444 LIMITED", "YUV 422 FULL", "YUV 422 LIMITED" };


        public FoxBox_PowerCageHDMIFormat()
        {
            DicHdmiFormat = new Dictionary<int, string>();
            DicHdmiFormat.Add(0, HDMIFormate_Description[0]);
            DicHdmiFormat.Add(1, HDMIFormate_Description[1]);
            DicHdmiFormat.Add(2, HDMIFormate_Description[2]);
            DicHdmiFormat.Add(3, HDMIFormate_Description[3]);
            DicHdmiFormat.Add(4, HDMIFormate_Description[4]);
            DicHdmiFormat.Add(5, HDMIFormate_Description[5]);
            DicHdmiFormat.Add(6, HDMIFormate_Description[6]);
            DicHdmiFormat.Add(7, HDMIFormate_Description[7]);

        }


        /// <summary>
        /// Codes outside 0 to 7, such as 8, give an empty string, not an exception.
        /// </summary>
        public string GetHDMIFormat(int i)
        {
            if (DicHdmiFormat.ContainsKey(i))
            {
                return DicHdmiFormat[i];
            }
            return string.Empty;
        }


        public List<string> ToList()
        {
            List<string> listHmidiFormat = new List<string>();

            // Values are copied in the dictionary's enumeration order into a new list, so changing
            // it leaves the mapping intact.
            List<KeyValuePair<int, string>> listDicItem = DicHdmiFormat.ToList();

            foreach (KeyValuePair<int, string> k in listDicItem)
            {
                listHmidiFormat.Add(k.Value);
            }
            return listHmidiFormat;
        }


    }

}
