/*
 * Downloads remote pictures to local files on one background thread, taking the highest-ranked
 * queued request first. Callers run Init once to create the shared queue and start the thread,
 * then call QueuePicture. That call records the URL, target path and packed rank under a single
 * lock and wakes the worker. The worker picks the best entry, downloads it outside the lock, and
 * then removes it. Before the first download, a one-time pass deletes old files from the target
 * directory.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Net;
using System.IO;

namespace LanriNia.Communicator.Facebook.Glue
{
    class PictureDownloader
    {
        /// <summary>
        /// Guards the queue, the path map and the sequence counter, and serves as the monitor the
        /// worker waits on.
        /// </summary>
        private static readonly object DownloaderLock = new object();
        private static bool _started = false;
        /// <summary>
        /// Maps each URL to its packed rank, with priority in the upper bits and sequence in the
        /// low 16 bits.
        /// </summary>
        private static Dictionary<string, int> _queue;
        private static Dictionary<string, string> _localpaths;
        private static int _sequenceNo;
        private static bool _cacheCleaned = false;

        public static void Init()
        {
            lock (DownloaderLock)
            {
                _queue = new Dictionary<string, int>();
                _localpaths = new Dictionary<string, string>();
                _sequenceNo = 0;
                if (!_started)
                {
                    _started = true;
                    Thread thread = new System.Threading.Thread(Worker);
                    thread.Name = "PictureDownloader";
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
        }

        /// <summary>
        /// Picture requests are skipped when the URL is empty, when priority is not positive, or
        /// when the target file already exists. Queuing the same URL again replaces its rank and
        /// path.
        /// </summary>
        public static void QueuePicture(string url, string path, int priority)
        {
            lock (DownloaderLock)
            {
                if (!string.IsNullOrEmpty(url) && priority > 0 && !File.Exists(path))
                {
                    // Priority 2 queued as sequence 5 gives (2 << 16) | 5 = 131077. A higher
                    // priority always outranks a lower one. Within one priority, the later request
                    // wins until the sequence wraps at 65536.
                    _queue[url] = ((priority << 16) | (_sequenceNo & 0xffff));
                    _localpaths[url] = path;
                    _sequenceNo++;
                    Monitor.Pulse(DownloaderLock);
                }
            }
        }

        private static void Worker()
        {
            while (true)
            {
                KeyValuePair<string, int> next;
                string localpath = null;
                lock (DownloaderLock)
                {
                    // The thread sleeps until QueuePicture pulses.
                    if (_queue.Count == 0)
                    {
                        Monitor.Wait(DownloaderLock);
                    }
                    // The placeholder has rank 0, so only real entries, which always have positive
                    // ranks, can replace it.
                    next = new KeyValuePair<string, int>("none", 0);
                    foreach (KeyValuePair<string, int> pair in _queue)
                    {
                        if (next.Value < pair.Value)
                        {
                            next = pair;
                        }
                    }
                    if (next.Value > 0)
                    { localpath = _localpaths[next.Key]; }
                }
                if (next.Value > 0)
                {
                    string dirname = Path.GetDirectoryName(localpath);
                    CleanPictureCache(dirname);
                    try
                    {
                        if (!Directory.Exists(dirname))
                        { Directory.CreateDirectory(dirname); }
                        string fullpath = localpath;
                        // The download goes to a ".temp" file and is then moved, so the final path
                        // only appears once the file is complete. That final path is what
                        // QueuePicture's existence check looks at.
                        File.Delete(fullpath + ".temp");
                        WebDownload download = new WebDownload(30000);
                        download.DownloadFile(next.Key, fullpath + ".temp");
                        File.Move(fullpath + ".temp", fullpath);
                    }
                    catch (IOException){ }
                    catch (WebException){ }
                    catch (UnauthorizedAccessException){ }
                    catch (ArgumentException){ }
                    catch (UriFormatException){ }
                    catch (NotSupportedException){ }
                    // The entry is removed whether the download succeeded or failed, so a failing
                    // URL is not retried unless it is queued again.
                    lock (DownloaderLock)
                    {
                        _queue.Remove(next.Key);
                    }
                }
            }
        }

        /// <summary>
        /// The _cacheCleaned flag makes this run only once per process, against the directory of
        /// the first picture downloaded. Files whose last write time is older than the cutoff 30
        /// days back are deleted. Files that cannot be read or deleted are skipped.
        /// </summary>
        private static void CleanPictureCache(string fullPath)
        {
            if(_cacheCleaned)
            {   return; }
            _cacheCleaned = true;
            if (!Directory.Exists(fullPath))
            {   return; }
            string[] files = new string[0];
            try
            { files = Directory.GetFiles(fullPath); }
            catch(IOException){ }

            DateTime expires = DateTime.Now - TimeSpan.FromDays(30);
            foreach(string file in files)
            {
                try
                {
                    DateTime date = File.GetLastWriteTimeUtc(file);
                    if(date < expires)
                    {
                        File.Delete(file);
                    }
                }catch(IOException){}
                catch(UnauthorizedAccessException){}
            }
        }
    }
}
