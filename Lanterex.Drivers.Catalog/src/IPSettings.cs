/*
 * Holds network connection settings: protocol, a default flag, default port, DefaultDurt, login
 * credentials, three integer capability fields and three UDP strings. The parameterless
 * constructor fills in fixed defaults, and the nine-argument constructor copies its arguments
 * straight into the fields. Every property is a plain accessor except Protocol, whose setter
 * rejects undefined enum values. The class is marked [Serializable], so binary serialization
 * includes every field, the username and password among them.
 */
using System;

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class IPSettings
    {
        EthernetProtocol	mProtocol;
        bool				mIsDefault;
        int					mDefault_Port;
        int                 mDefault_Durt;
        string              mUsername;
        string              mPassword;
        int                 mPort_change_avail;
        int                 mMulti_connect_avail;
        int                 mLogon_Credentials_supported;
        string              mUDP_device_port;
        string              mUDP_controller_port;
        string              mUDP_output_convention;

        /// <summary>
        /// Defaults are Ethernet, IsDefault true, port 23, DefaultDurt 1, a built-in username and
        /// password, and 1 for all three integer capability fields. The UDP strings stay null.
        /// </summary>
        public IPSettings()
		{
			mProtocol = EthernetProtocol.Ethernet;
			mIsDefault = true;
            mDefault_Port = 23;
            mDefault_Durt = 1;
            mUsername = "admin";
            mPassword = "password";
            mPort_change_avail = 1;
            mMulti_connect_avail = 1;
            mLogon_Credentials_supported = 1;
		}
        /// <summary>
        /// Assigns every argument with no checks, so it accepts an EthernetProtocol value that the
        /// Protocol setter would reject. It leaves the three UDP strings null.
        /// </summary>
        public IPSettings(EthernetProtocol protocol, bool isDefault, int defaultPort, int defaultDurt, string username, string password, int Port_change_avail, int Multi_connect_avail, int Logon_Credentials_supported)
        {
            mProtocol = protocol;
            mIsDefault = isDefault;
            mDefault_Port = defaultPort;
            mDefault_Durt = defaultDurt;
            mUsername = username;
            mPassword = password;
            mPort_change_avail = Port_change_avail;
            mMulti_connect_avail = Multi_connect_avail;
            mLogon_Credentials_supported = Logon_Credentials_supported;
        }
        public int Port_change_avail
		{
			get
			{
				return mPort_change_avail;
			}
			set
			{
				mPort_change_avail = value;
			}
		}
        public int Multi_connect_avail
		{
			get
			{
				return mMulti_connect_avail;
			}
			set
			{
				mMulti_connect_avail = value;
			}
		}


        public int Logon_credentials_supported
		{
			get
			{
				return mLogon_Credentials_supported;
			}
			set
			{
				mLogon_Credentials_supported = value;
			}
		}


		public bool IsDefault
		{
			get
			{
				return mIsDefault;
			}
			set
			{
				mIsDefault = value;
			}
		}

		public EthernetProtocol Protocol
		{
			get
			{
				return mProtocol;
			}
			set
			{
				// Enum.IsDefined accepts only values that match a named EthernetProtocol constant.
				// An integer cast to the enum outside those values throws
				// ArgumentOutOfRangeException and leaves the stored protocol unchanged.
				if(!Enum.IsDefined(typeof(EthernetProtocol), value))
				{
					throw new ArgumentOutOfRangeException("Serial port type not supported.");
				}
                mProtocol = value;
			}
		}
        public string Password
		{
			get
			{
				return mPassword;
			}
			set
			{
				mPassword = value;
			}
		}
        public string Username
		{
			get
			{
				return mUsername;
			}
			set
			{
				mUsername = value;
			}
		}
        public int DefaultPort 
		{
			get
			{
				return mDefault_Port;
			}
            set
            {
                mDefault_Port = value;
            }
        }

        public int DefaultDurt
		{
			get
			{
				return mDefault_Durt;
			}
            set
            {
                mDefault_Durt = value;
            }
        }
        /// <summary>
        /// The three UDP properties are free-form strings with no parsing or range check; they stay
        /// null until set.
        /// </summary>
        public string UDP_device_port
        {
            get 
            {
                return mUDP_device_port;
            }
            set
            {
                mUDP_device_port = value;
            }
        }

        public string UDP_controller_port 
        {
            get 
            {
                return mUDP_controller_port ;
            }
            set
            {
                mUDP_controller_port = value;
            }
        }

        public string UDP_output_convention 
        {
            get 
            {
                return mUDP_output_convention ;
            }
            set
            {
                mUDP_output_convention = value;
            }
        }
    }
}
