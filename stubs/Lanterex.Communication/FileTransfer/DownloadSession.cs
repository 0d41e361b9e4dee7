// Stand-in for Lanterex.Communication.FileTransfer.DownloadSession of the maker's device communication
// library: copies queued files from devices (folders standing for them) on a worker thread, raising
// progress and completion events there, and keeps a log of the session.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Lanterex.Communication.FileTransfer
{
    public class DownloadSession
    {
        public delegate void DeviceProgressEventTarget(object sender, DeviceProgress deviceProgress);
        public delegate void DeviceFileDownloadCompletedEventTarget(object sender, LanterexDevice device, TransferItem transferItem);
        public delegate void TransferProgressEventTarget(object sender, TransferProgress transferProgress);
        public delegate void DownloadCompletedEventTarget(object sender, FailedDevice[] failedDevices);

        /// <summary>
        /// A file of a device starts transferring.
        /// </summary>
        public event DeviceProgressEventTarget DeviceTransferProgress;

        /// <summary>
        /// A file of a device has been transferred.
        /// </summary>
        public event DeviceFileDownloadCompletedEventTarget DeviceFileDownloadCompleted;

        /// <summary>
        /// Progress of the whole session.
        /// </summary>
        public event TransferProgressEventTarget DownloadTransferProgress;

        /// <summary>
        /// The session has ended; the devices whose files failed are passed.
        /// </summary>
        public event DownloadCompletedEventTarget DownloadCompleted;

        private const int BlockSize = 64 * 1024;
        private readonly List<TransferItem> queue = new List<TransferItem>();
        private readonly List<string> log = new List<string>();
        private volatile bool abortRequested;

        public void QueueFile(LanterexDevice device, LanterexFile file)
        {
            lock (queue)
            {
                queue.Add(new TransferItem(device, file));
            }
        }

        public void ClearQueue()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }

        /// <summary>
        /// Starts transferring the queued files on a worker thread.
        /// </summary>
        public void DownloadAsync()
        {
            List<TransferItem> items;
            lock (queue)
            {
                items = new List<TransferItem>(queue);
            }
            abortRequested = false;
            Thread worker = new Thread(() => Download(items));
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>
        /// Asks the running transfer to stop after the current block.
        /// </summary>
        public void AbortAsync()
        {
            abortRequested = true;
        }

        /// <summary>
        /// Lines written during the session.
        /// </summary>
        public string[] Log
        {
            get
            {
                lock (log)
                {
                    return log.ToArray();
                }
            }
        }

        private void WriteLog(string line)
        {
            lock (log)
            {
                log.Add(DateTime.Now.ToString("HH:mm:ss") + "  " + line);
            }
        }

        private void Download(List<TransferItem> items)
        {
            List<FailedDevice> failed = new List<FailedDevice>();
            TransferProgress progress = new TransferProgress();
            foreach (TransferItem item in items)
            {
                FileInfo source = new FileInfo(item.Device.LocalPath(item.File.SourcePath));
                if (source.Exists)
                {
                    progress.TotalSizeToTransfer += source.Length;
                }
            }
            Stopwatch watch = Stopwatch.StartNew();
            WriteLog("Download of " + items.Count + " file(s) started.");
            foreach (TransferItem item in items)
            {
                if (abortRequested)
                {
                    failed.Add(new FailedDevice(item.Device, item.File, "Aborted"));
                    WriteLog(item.File.SourcePath + ": aborted.");
                    continue;
                }
                DeviceProgressEventTarget started = DeviceTransferProgress;
                if (started != null)
                {
                    started(this, new DeviceProgress(item.Device, item.File.SourcePath));
                }
                try
                {
                    string sourcePath = item.Device.LocalPath(item.File.SourcePath);
                    Directory.CreateDirectory(item.File.DestinationFolder);
                    using (FileStream input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read))
                    using (FileStream output = new FileStream(item.File.DestinationPath, FileMode.Create, FileAccess.Write))
                    {
                        byte[] buffer = new byte[BlockSize];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (abortRequested)
                            {
                                throw new OperationCanceledException("Aborted");
                            }
                            output.Write(buffer, 0, read);
                            progress.TotalSizeTransferred += read;
                            ReportProgress(progress, watch, false);
                        }
                    }
                    File.SetLastWriteTime(item.File.DestinationPath, File.GetLastWriteTime(sourcePath));
                    WriteLog(item.File.SourcePath + " -> " + item.File.DestinationPath + ": completed.");
                    DeviceFileDownloadCompletedEventTarget completed = DeviceFileDownloadCompleted;
                    if (completed != null)
                    {
                        completed(this, item.Device, item);
                    }
                }
                catch (Exception e)
                {
                    failed.Add(new FailedDevice(item.Device, item.File, e.Message));
                    WriteLog(item.File.SourcePath + ": failed: " + e.Message);
                }
            }
            // the last report: all done, nothing moving any more (rate 0)
            progress.TotalSizeTransferred = progress.TotalSizeToTransfer;
            ReportProgress(progress, watch, true);
            WriteLog("Download ended: " + (items.Count - failed.Count) + " completed, " + failed.Count + " failed.");
            DownloadCompletedEventTarget done = DownloadCompleted;
            if (done != null)
            {
                done(this, failed.ToArray());
            }
        }

        private void ReportProgress(TransferProgress progress, Stopwatch watch, bool finished)
        {
            double seconds = watch.Elapsed.TotalSeconds;
            long total = progress.TotalSizeToTransfer;
            long done = progress.TotalSizeTransferred;
            int rate = (seconds > 0 && !finished) ? (int)Math.Min(int.MaxValue, done / seconds) : 0;
            progress.PercentageCompleted = total > 0 ? (int)(done * 100 / total) : 100;
            progress.ElapsedTime = (int)seconds;
            progress.RemainingTime = rate > 0 ? (int)((total - done) / rate) : 0;
            progress.TotalTransferTime = progress.ElapsedTime + progress.RemainingTime;
            progress.TransferRate = rate;
            TransferProgressEventTarget handler = DownloadTransferProgress;
            if (handler != null)
            {
                handler(this, progress);
            }
        }
    }
}
