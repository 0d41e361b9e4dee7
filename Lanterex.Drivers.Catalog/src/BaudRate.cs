/*
 * Holds one bit rate from the Baud enumeration and a flag marking it as the default; the
 * two-argument constructor and the BitRate setter throw ArgumentException for any value not named
 * in Baud.
 */
using System;

#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable()]
    public class BaudRate
    {
        private Baud mBaud;
        private bool mIsDefault;

        public BaudRate()
        {
            // With no arguments the rate starts at Baud9600 and IsDefault stays false.
            mBaud = Baud.Baud9600;
        }

        public BaudRate(Baud bitRate, bool isDefault)
        {

            if (!Enum.IsDefined(typeof(Baud), bitRate))
                throw new ArgumentException("Baud rate currently not supported.");

            mBaud = bitRate;
            mIsDefault = isDefault;
        }

        public BaudRate ShallowClone()
        {
            // Both fields are value types, so the clone shares no state with the original.
            return this.MemberwiseClone() as BaudRate;
        }

        public Baud BitRate
        {
            get { return mBaud; }

            set
            {
                if (!Enum.IsDefined(typeof(Baud), value))
                    throw new ArgumentException("Baud rate currently not supported.");

                mBaud = value;
            }
        }

        public bool IsDefault
        {
            get { return mIsDefault; }

            set { mIsDefault = value; }
        }

    }
    

}
