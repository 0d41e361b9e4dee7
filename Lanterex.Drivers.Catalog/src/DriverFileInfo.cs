using System;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// Time stamp, size and model of a driver file, kept by the catalog in a map keyed by the
    /// lower-case file name.
    /// </summary>
    [Serializable]
    public class DriverFileInfo
    {
        private long timeStamp;
        private long fileSize;
        private string modelName;
        private int modelID;

        public DriverFileInfo()
        {
            modelName = "";
        }

        public long TimeStamp
        {
            get { return this.timeStamp; }
            set { this.timeStamp = value; }
        }

        public long FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        public string ModelName
        {
            get { return this.modelName; }
            set { this.modelName = value; }
        }

        public int ModelID
        {
            get { return this.modelID; }
            set { this.modelID = value; }
        }
    }
}
