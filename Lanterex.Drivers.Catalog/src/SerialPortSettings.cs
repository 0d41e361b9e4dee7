/*
 * Holds one serial line configuration (interface type, data bits, stop bits, parity and flow
 * control) together with a collection of baud rates and a default flag. The property setters check
 * each value and throw ArgumentOutOfRangeException before changing any field. The five-argument
 * constructor checks only the interface type and writes the other four values straight into the
 * fields. This means the setter ranges apply only to values assigned after construction.
 */
using System;
using System.IO.Ports;


namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class SerialPortSettings
    {
        private SerialInterfaceType mInterfaceType;
        private int mDataBits;
        private int mStopBits;
        private Parity mParityType;
        private FlowControlSetting mFlowControl;
        /// <summary>
        /// Neither constructor sets this flag, so it starts false until IsDefault is assigned.
        /// </summary>
        private bool mIsDefault;
        /// <summary>
        /// Both constructors create an empty collection, but the BaudRates setter accepts any
        /// replacement, including null.
        /// </summary>
        private BaudRateCollection mBaudRates;

       
        //Default Constructor
        public SerialPortSettings()
        {
            // These defaults describe an 8-N-1 RS232 line with no flow control: 8 data bits, no
            // parity and 1 stop bit.
            mBaudRates = new BaudRateCollection();
            mInterfaceType = SerialInterfaceType.RS232;
            mDataBits = 8;
            mStopBits = 1;
            mParityType = Parity.None;
            mFlowControl = FlowControlSetting.None;
        }

		//Constructor
		public SerialPortSettings(SerialInterfaceType serialType, int dataBits, int stopBits, Parity parity, FlowControlSetting flowControl)
		{
            // Enum.IsDefined rejects an integer cast to the enum that matches no named member, so
            // the object is never built with an unnamed interface type.
            if (!Enum.IsDefined(typeof(SerialInterfaceType), serialType))
                throw new ArgumentOutOfRangeException("Serial port type not supported.");
			mBaudRates = new BaudRateCollection();
			mInterfaceType = serialType;
			mDataBits = dataBits;
			mStopBits = stopBits;
			mParityType = parity;
			mFlowControl = flowControl;
		}

        public SerialInterfaceType SerialPortType
        {
            get { return mInterfaceType; }
            set 
            {
                if (!Enum.IsDefined(typeof(SerialInterfaceType), value))
                    throw new ArgumentOutOfRangeException("Serial port type not supported.");
                mInterfaceType = value; 
            }
        }

        public int DataBits
        {
            get { return mDataBits; }
            set 
            {
                // Only 7 and 8 pass this test. For example, 9 fails the first comparison and 6
                // fails the second, and either one throws while the field keeps its old value.
                if (value > 8 || value < 7)
                    throw new ArgumentOutOfRangeException("Only data bits values of 7 or 8 are allowed.");
                mDataBits = value; 
            }
        }

        public int StopBits
        {
            get { return mStopBits; }
            set
            {
                // Only 1 and 2 pass. Because the value is an int, a fractional stop-bit count
                // cannot be stored here.
                if (value < 1 || value > 2)
                    throw new ArgumentOutOfRangeException("Only stop bits values of 1 or 2 are allowed.");
                mStopBits = value; 
            }
        }

        public Parity Parity
        {
            get { return mParityType; }
            set 
            {
                // Parity is the System.IO.Ports enum, so any of its named members (None, Odd,
                // Even, Mark, Space) is accepted.
                if (!Enum.IsDefined(typeof(Parity), value))
                    throw new ArgumentOutOfRangeException("Parity type not supported.");
                mParityType = value; 
            }
        }

        public FlowControlSetting FlowControl
        {
            get { return mFlowControl; }
            set 
            {
                if (!Enum.IsDefined(typeof(FlowControlSetting),value))
                    throw new ArgumentOutOfRangeException("Flow control type not supported.");
                mFlowControl = value; 
            }
        }


        public bool IsDefault
        {
            get { return mIsDefault; }
            set { mIsDefault = value; }
        }

        public BaudRateCollection BaudRates
        {
            get { return mBaudRates; }
            set { mBaudRates = value; }
        }


    }

}
