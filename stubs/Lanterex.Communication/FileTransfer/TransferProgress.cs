// Stand-in for Lanterex.Communication.FileTransfer.TransferProgress of the maker's device communication
// library: progress of a whole download session.
namespace Lanterex.Communication.FileTransfer
{
    public class TransferProgress
    {
        /// <summary>
        /// 0 to 100.
        /// </summary>
        public int PercentageCompleted { get; internal set; }

        /// <summary>
        /// Expected time of the whole transfer, in seconds.
        /// </summary>
        public int TotalTransferTime { get; internal set; }

        /// <summary>
        /// Seconds left.
        /// </summary>
        public int RemainingTime { get; internal set; }

        /// <summary>
        /// Seconds since the transfer began.
        /// </summary>
        public int ElapsedTime { get; internal set; }

        /// <summary>
        /// Bytes per second.
        /// </summary>
        public int TransferRate { get; internal set; }

        public long TotalSizeTransferred { get; internal set; }

        public long TotalSizeToTransfer { get; internal set; }
    }
}
