/*
 * Holds the settings of one device output as integer properties. Each property reads and writes
 * its own field with no checks, so any int is kept as given, and each value stays zero until it is
 * set.
 */
namespace DeviceCtrlLibrary
{
	public class DeviceOutput
	{
		private int resol;
		private int rate;
		/// <summary>
		/// Kept apart from resol and rate, so setting one pair never changes the other and both can
		/// be held at once.
		/// </summary>
		private int edidResol;
		private int edidRate;
		private int polarity;
        private int syncFormat;
		private int testPattern;
        private int volume;
        private int outputHDCPStatus;

        public int OutputHDCPStatus
        {
            get { return outputHDCPStatus; }
            set { outputHDCPStatus = value; }
        }

		public int Resol
		{
			get { return resol;}
			set { resol = value; }
		}
		public int Rate
		{
			get { return rate;}
			set { rate = value; }
		}
		public int EdidResol
		{
			get { return edidResol;}
			set { edidResol = value; }
		}
		public int EdidRate
		{
			get { return edidRate;}
			set { edidRate = value; }
		}
        public int SyncFormat
        {
            get { return syncFormat; }
            set { syncFormat = value; }
        }
		public int Polarity
		{
			get { return polarity;}
			set { polarity = value; }
		}
		public int TestPattern
		{
			get { return testPattern;}
			set { testPattern = value; }
		}
		public int Volume
		{
			get { return volume;}
			set { volume = value; }
		}
	}
}
