/*
 * Plain record of a file's name, path, date text and size.
 */
using System.Windows.Forms;

namespace DeviceCtrlLibrary
{
    public class FileFolder
    {
        public string fileName;
        public string filePath;
        public string fileDate;
        public int fileSize;
    }
}
