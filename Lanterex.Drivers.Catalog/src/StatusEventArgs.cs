/*
 * Carries a DriverCatalogStatus value and a message string together; it is marked serializable,
 * does not derive from EventArgs, and both fields stay settable after construction.
 */
using System;


#pragma warning disable 1591

namespace Lanterex.Drivers.Catalog
{
    [Serializable]
    public class StatusEventArgs
    {
        private String _message;
        private DriverCatalogStatus _status;

        public StatusEventArgs(DriverCatalogStatus status, String m)
        {
            this._message = m;
            this._status = status;
        }

        public String Message
        {
            get { return this._message; }
            set { this._message = value; }
        }

        public DriverCatalogStatus status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
