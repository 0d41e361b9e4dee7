using System;

namespace Lanterex.Drivers.Catalog
{
    /// <summary>
    /// contains information about the progress of the HTTP transfer
    /// currently in progress
    /// </summary>
    public sealed class TransferInfo
    {
        private int _totalSize;
        private int _currentSize;
        private int _percentCompleted;
        private TransferType _transferType;
        private TransferStatus _transferStat;
        private String _transferFileName;


        /// <summary>
        /// returns the source file name being tranferred
        /// </summary>
        public String TransferFileName
        {
            get
            {
                return _transferFileName;
            }
        }

        /// <summary>
        /// returns the transfer type (Upload,Download,Init)
        /// Init indicates that the transfer is just initialized
        /// </summary>
        public TransferType TransferTyp
        {
            get
            {
                return _transferType;
            }
        }

        /// <summary>
        /// returns the transfer status (Pending,InProgress,Completed,Failed)
        /// </summary>
        public TransferStatus TransferStat
        {
            get
            {
                return _transferStat;
            }
        }

        /// <summary>
        /// Only the type is set here. Sizes and percentage start at 0 and the status at Pending,
        /// the zero value, until SetInfo fills them.
        /// </summary>
        public TransferInfo(TransferType type)
        {
            _transferType = type;
        }

        /// <summary>
        /// returns the percentage completed for the transfer in progress
        /// </summary>
        public int PercentCompleted
        {
            get
            {
                return _percentCompleted;
            }
        }

        /// <summary>
        /// returns the total bytes transferred till now
        /// </summary>
        public int CurrentSize
        {
            get
            {
                return _currentSize;
            }
            // The only public setter; the other values change only through SetInfo, which is
            // internal.
            set
            {
                _currentSize = value;
            }
        }

        /// <summary>
        /// returns the size of the file being transferred
        /// </summary>
        public int TotalSize
        {
            get
            {
                return _totalSize;
            }
        }

        /// <summary>
        /// Updates the properties of this class so that it can be passed on to
        /// event handlers
        /// </summary>
        /// <param name="totalSize">
        /// current file size
        /// </param>
        /// <param name="currentSize">
        /// current size transferred
        /// </param>
        /// <param name="percentCompleted">
        /// percentage completed
        /// </param>
        /// <param name="stat">
        /// transfer status
        /// </param>
        /// <param name="transferFilename">
        /// source filename being transferred
        /// </param>
        internal void SetInfo(int totalSize, int currentSize, int percentCompleted,
                TransferStatus stat,String transferFilename)
        {
            // Values are stored as given, with no check that currentSize stays within totalSize or
            // that percentCompleted lies between 0 and 100.
            _totalSize = totalSize;
            _currentSize = currentSize;
            _percentCompleted = percentCompleted;
            _transferStat = stat;
            _transferFileName=transferFilename;
        }

        /// <summary>
        /// Contains information about the different types of
        /// transfer status
        /// </summary>
        public enum TransferStatus
        {
            /// <summary>
            /// Pending must stay 0, because a new instance relies on the default value being
            /// Pending.
            /// </summary>
            Pending = 0,			// Transfer not started yet
            InProgress,				// Transfer in progress
            Completed,				// Transfer Completed
            Failed
        };

        /// <summary>
        /// Determines the type of transfer that will be performed
        /// </summary>
        public enum TransferType
        {
            /// <summary>
            /// Init is 0 explicitly, and the others follow as 1 and 2.
            /// </summary>
            Init = 0,               //Init indicates the transfer layout needs to be initialized
            Upload,
            Download
        }
    }
}
