/*
 * Tracks which memory slots of a Gewa transceiver hold which IR signal, so a signal can reuse its
 * slot or take the least recently used one. Init asks the device for its last levels. The
 * LevelsDownloaded handler parses the Intel-HEX-style reply into 16 slots per level of 101 bytes
 * each, then restores usage times from an XML cache file. Callers block in WaitForDownload until
 * the handler or the DownloadTimer clears _nowDownloading. The lookup and update methods call
 * Init(true) first, and Save writes every slot back to the cache.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LanriNia.Communicator.Utilities.Settings;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    public class GewaMemorySaver
    {
        private System.Diagnostics.Stopwatch _watch = new System.Diagnostics.Stopwatch();


        private GewaSerialCommunication _gewa;
        private string _path;
        private List<MemoryContentDescriber> _memoryItems;
        private XmlSettings _cacheFile;
        /// <summary>
        /// Number of top levels whose slots are downloaded and managed; with _lastLevel it fixes
        /// the level range, e.g. 10 levels and 2 to use gives levels 8 and 9.
        /// </summary>
        private int _levelsToUse;
        private int _lastLevel;
        /// <summary>
        /// Stands for a missing reply and for a slot with no data in the cache file.
        /// </summary>
        private const string NoData = "";
        private bool _gewaMemoryDownloaded;
        private bool _nowDownloading;
        private bool _oldFileExists;
        /// <summary>
        /// Its timer clears _nowDownloading after its interval if no reply has cleared it first.
        /// </summary>
        DownloadTimer _protector;
        bool _infoTaken;

        public bool InfoTaken
        {
            get { return _infoTaken; }
        }

        public GewaMemorySaver(string path, GewaSerialCommunication gewa)
        {
            _protector = new DownloadTimer(this);
            _gewa = gewa;
            _path = path;
        }

        internal void ResetNowDownloadingFlag()
        {
            _nowDownloading = false;
        }

        /// <summary>
        /// Returns true only once the memory is fully parsed. With wait false it starts a download
        /// and returns false at once; with wait true it blocks until the download ends or times
        /// out.
        /// </summary>
        public bool Init(bool wait)
        {
            if (!_gewaMemoryDownloaded)
            {
                // A download is already running, so wait for it instead of starting a second one.
                if (_nowDownloading)
                {
                    WaitForDownload();
                    return _gewaMemoryDownloaded;
                }
                if (_gewa.IsConnected)
                {
                    // Runs once per instance, so the handler is subscribed only once and the cache
                    // file is opened once.
                    if (!_infoTaken)
                    {
                        _levelsToUse = _gewa.NumberOfLevelsForStoring;
                       // One cache file per product name and version, so usage data of other
                       // models or firmware is not mixed in.
                       string path = System.IO.Path.Combine(_path, _gewa.ProductName + _gewa.Version + ".xml");
                        _lastLevel = _gewa.NumberOfLevels - 1;
                        // Read before XmlSettings is built, so the handler only reads stored times
                        // when a file already existed.
                        _oldFileExists = System.IO.File.Exists(path);
                        _cacheFile = new XmlSettings(path);
                        _gewa.LevelsDownloaded += new LevelsDownloadedHandler(_gewa_LevelsDownloaded);
                        _infoTaken = true;
                    }

                    RequestDownloadMemory();
                    if (wait)
                    {
                        WaitForDownload();
                        return _gewaMemoryDownloaded;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Returns true when a validated slot already holds a signal whose first value equals the
        /// one to send, and gives that slot. Otherwise it gives the slot with the smallest
        /// LastTimeUsed, the first such one on ties.
        /// </summary>
        public bool GetLocationToUse(IRSignal signalToSend, out IRSignal memoryLocation)
        {
            if (Init(true))
            {
                MemoryContentDescriber leastRecentlyUsed = _memoryItems[0];
                bool optionTaken = false;
                foreach (MemoryContentDescriber describer in _memoryItems)
                {
                    // A match stops the search, so slots after it are not compared for least
                    // recent use.
                    if (describer.DataRepresentation != null && describer.DataRepresentation.Values[0].Equals(signalToSend.Values[0]) && describer.Validated)
                    {
                        optionTaken = true;
                        leastRecentlyUsed = describer;
                        break;
                    }
                    else
                    {
                        if (describer.LastTimeUsed < leastRecentlyUsed.LastTimeUsed)
                        {
                            leastRecentlyUsed = describer;
                        }
                    }
                }
                memoryLocation = new IRSignal(leastRecentlyUsed.MemoryLocation);
                return optionTaken;
            }
            else
            {
                memoryLocation = new IRSignal("Gewa");
                memoryLocation.AddValue(_lastLevel.ToString());
                memoryLocation.AddValue("D");
                return false;
            }
        }

        /// <summary>
        /// Picks the least recently used slot without looking for a matching signal; falls back to
        /// the last level, key D, when nothing is downloaded.
        /// </summary>
        public IRSignal GetLocationForNew()
        {
            if (Init(true) && _memoryItems.Count > 0)
            {
                MemoryContentDescriber leastRecentlyUsed = _memoryItems[0];
                foreach (MemoryContentDescriber describer in _memoryItems)
                {
                    if (describer.LastTimeUsed < leastRecentlyUsed.LastTimeUsed)
                    {
                        leastRecentlyUsed = describer;
                    }
                }
                return leastRecentlyUsed.MemoryLocation;
            }
            else
            {
                IRSignal result = new IRSignal("Gewa");
                result.AddValue(_lastLevel.ToString());
                result.AddValue("D");
                return result;
            }
        }

        /// <summary>
        /// Slots are matched by level (Values[0]) and key (Values[1]). DateTime ticks are far
        /// larger than the small start times set after download, so the slot just written becomes
        /// the most recently used.
        /// </summary>
        public void SetLocation(IRSignal signalToSend, IRSignal memoryLocation)
        {
            if (Init(true))
            {
                foreach (MemoryContentDescriber describer in _memoryItems)
                {
                    if (describer.MemoryLocation.Values[0] == memoryLocation.Values[0] && describer.MemoryLocation.Values[1] == memoryLocation.Values[1])
                    {
                        describer.DataRepresentation = signalToSend;
                        describer.LastTimeUsed = DateTime.Now.Ticks;
                        describer.Validated = true;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Time 0 and not validated make the slot a first reuse candidate, and GetLocationToUse no
        /// longer reports it as holding the signal.
        /// </summary>
        public void ResetLocation(IRSignal memoryLocation)
        {
            if (Init(true))
            {
                foreach (MemoryContentDescriber describer in _memoryItems)
                {
                    if (describer.MemoryLocation.Values[0] == memoryLocation.Values[0] && describer.MemoryLocation.Values[1] == memoryLocation.Values[1])
                    {
                        describer.LastTimeUsed = 0;
                        describer.Validated = false;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Writes nothing until a download has finished, so a cache file is never overwritten with
        /// empty state.
        /// </summary>
        public void Save()
        {
            if (_gewaMemoryDownloaded && _infoTaken)
            {
                if (_memoryItems != null && _memoryItems.Count > 0)
                {
                    foreach (MemoryContentDescriber describer in _memoryItems)
                    {
                        RememberUse(describer);
                    }
                    _cacheFile.Save();
                }
            }
        }

        /// <summary>
        /// Stores one slot under section "Describer" plus its marker, with keys Key, Level, Data
        /// and Time, the same names the handler reads back.
        /// </summary>
        private void RememberUse(MemoryContentDescriber describer)
        {
            if (Init(true))
            {
                string marker = MemoryToMarker(describer.MemoryLocation);
                _cacheFile.SetKeyValue("Describer" + marker, "Key", describer.MemoryLocation.Values[1]);
                _cacheFile.SetKeyValue("Describer" + marker, "Level", describer.MemoryLocation.Values[0]);
                if (describer.DataRepresentation != null)
                {
                    _cacheFile.SetKeyValue("Describer" + marker, "Data", describer.DataRepresentation.Values[0]);
                }
                else
                {
                    _cacheFile.SetKeyValue("Describer" + marker, "Data", NoData);
                }
                _cacheFile.SetKeyValue("Describer" + marker, "Time", describer.LastTimeUsed.ToString());
            }
        }

        /// <summary>
        /// Builds a section name such as "L9Bstar" for level 9, key "*", replacing * and # with
        /// words so the name holds only letters and digits.
        /// </summary>
        private string MemoryToMarker(IRSignal memoryDescription)
        {
            string key = memoryDescription.Values[1];
            if (key.Equals("*"))
            {
                key = "star";
            }
            else if (key.Equals("#"))
            {
                key = "sharp";
            }
            return "L" + memoryDescription.Values[0] + "B" + key;
        }

        /// <summary>
        /// Polls every 100 ms and pumps messages through DoEvents so the WinForms timer's Tick can
        /// run on this thread; without it a missing reply would never end the loop.
        /// </summary>
        private void WaitForDownload()
        {
            if (_nowDownloading)
            {
                while (_nowDownloading)
                {
                    System.Threading.Thread.Sleep(100);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Sets the flag and starts the guard timer before sending the request, so a reply that
        /// arrives during the call clears the flag and it is not set again afterwards.
        /// </summary>
        private void RequestDownloadMemory()
        {
            if (!_gewaMemoryDownloaded)
            {
                _watch.Restart();
                _nowDownloading = true;
                _protector._downloadTimer.Enabled = true;
                _gewa.RequestLastLevelsData();
            }
        }

        /// <summary>
        /// Each line hes the following format: ':' LL AAAA TT DD CC (CR & LF)
        /// ':' - Start
        /// LL - length in HEX
        /// AAAA - Address for memory
        /// TT - type of line
        /// DD  - the data
        /// CC - chk sum counter
        /// </summary>
        private IRSignal MakeBytesUsingGewaAnswers(string history)
        {
            // Collects each data byte as a two-character hex string, from the records in order.
            IRSignal receivedBytes = new IRSignal("Hex bytes");
            string currentByteInHex = NoData;
            int lineLength = 0;
            int currentIndex;
            int counter = -1;
            // The target is 101 bytes for each of the 16 keys of every level used, e.g. 3232 bytes
            // for 2 levels.
            while (receivedBytes.Values.Count < _levelsToUse * 16 * 101)
            {
                counter = history.IndexOf(':', counter + 1);
                // A missing ':' or a record shorter than the 11 fixed characters means the reply
                // is incomplete.
                if (counter == -1 || counter + 11 > history.Length)
                {
                    return null;
                }
                // The end-of-file record stops parsing; the byte count check after the loop
                // decides success.
                if (history.Substring(counter, 11).Equals(":00000001FF"))
                {
                    break;
                }
                try
                {
                    lineLength = System.Convert.ToInt32(history.Substring(counter + 1, 2), 16);
                }
                catch
                {
                    break;
                }
                // The record must hold its data bytes plus the checksum, or the reply is treated
                // as truncated.
                if (counter + 11 + 2 * lineLength > history.Length)
                {
                    return null;
                }
                currentIndex = 0;
                // Subtracts the length, both address bytes and the type byte, found at offsets 1,
                // 3, 5 and 7.
                for (int i = 0; i < 4; i++)
                {
                    currentByteInHex = history.Substring(counter + 1 + 2 * i, 2);
                    try
                    {
                        currentIndex -= System.Convert.ToInt32(currentByteInHex, 16);
                    }
                    catch
                    {
                        break;
                    }
                }
                for (int i = 0; i < lineLength; i++)
                {
                    // Data starts at offset 9; every data byte is subtracted too and kept in
                    // receivedBytes.
                    currentByteInHex = history.Substring(counter + 9 + 2 * i, 2);
                    try
                    {
                        currentIndex -= System.Convert.ToInt32(currentByteInHex, 16);
                    }
                    catch
                    {
                        break;
                    }
                    receivedBytes.AddValue(currentByteInHex);
                }
                string controlNumberUsedInFile;
                try
                {
                    // A negative int prints as 32-bit two's complement hex, so the last two digits
                    // are the record checksum. E.g. ":0100000041BE" sums to 0x42, -0x42 gives
                    // "ffffffbe", and "be" matches "BE".
                    controlNumberUsedInFile = System.Convert.ToString(currentIndex, 16);
                }
                catch
                {
                    break;
                }
                controlNumberUsedInFile = controlNumberUsedInFile.Substring(controlNumberUsedInFile.Length - 2, 2);
                // A checksum mismatch rejects the whole reply.
                if (!controlNumberUsedInFile.Equals(history.Substring(counter + 9 + 2 * lineLength, 2), StringComparison.OrdinalIgnoreCase))
                {
                    return null; ;
                }
            }
            // Exactly the target count is needed; too few bytes before the end record, or a record
            // running past the target, gives null.
            if (receivedBytes.Values.Count == 1616 * _levelsToUse)
            {
                return receivedBytes;
            }
            return null;
        }

        /// <summary>
        /// Receives the raw reply, builds one describer per slot, and restores times from the
        /// cache. It always stops the guard timer and clears the flag, even for an empty or bad
        /// reply, so waiters are released.
        /// </summary>
        private void _gewa_LevelsDownloaded(string receivedData)
        {
            if(!receivedData.Equals(NoData))
            {
                int unitsAndLevels = 0;
                _memoryItems = new List<MemoryContentDescriber>();
                string[] keys = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "*", "#", "A", "B", "C", "D" };
                IRSignal dataWords = MakeBytesUsingGewaAnswers(receivedData);

                for (int levelUnit = 0; levelUnit < _levelsToUse * 16; levelUnit++)
                {
                    // Slots fill the top levels in order. With last level 9 and 2 levels used,
                    // units 0 to 15 go to level 8 and units 16 to 31 to level 9, keys in the order
                    // of the keys array.
                    int nextLevel = levelUnit / 16 + _lastLevel - _levelsToUse + 1;
                    int nextKey = levelUnit % 16;
                    // When parsing failed no slot is built, so the memory stays not downloaded.
                    if (dataWords == null)
                    {
                        break;
                    }
                    IRSignal memoryContent = new IRSignal("Gewa");
                    StringBuilder buildString = new StringBuilder(101 * 2);
                    // Each slot takes the next 101 bytes, joined into one hex string as its data
                    // value.
                    int currentDataLine = unitsAndLevels * 101;
                    for (int j = currentDataLine; j < currentDataLine + 101; j++)
                    {
                        buildString.Append(dataWords.Values[j]);
                    }
                    memoryContent.AddValue(buildString.ToString());
                    IRSignal leastRecentlyUsed = new IRSignal("Gewa");
                    leastRecentlyUsed.AddValue(nextLevel.ToString());
                    leastRecentlyUsed.AddValue(keys[nextKey]);
                    _memoryItems.Add(new MemoryContentDescriber(memoryContent, leastRecentlyUsed, 0, true));
                    unitsAndLevels++;
                }
                _gewaMemoryDownloaded = unitsAndLevels == 16 * _levelsToUse;
                if (_gewaMemoryDownloaded)
                {
                    // Each slot first gets a distinct time 0, 1, 2 and so on in list order, so the
                    // least recently used choice is well defined without a cache.
                    long lastTimePossible = 0;
                    foreach (MemoryContentDescriber describer in _memoryItems)
                    {
                        describer.LastTimeUsed = lastTimePossible;
                        lastTimePossible++;
                        if (_oldFileExists)
                        {
                            string marker = MemoryToMarker(describer.MemoryLocation);
                            long time = Int64.Parse(_cacheFile.GetKeyValue("Describer" + marker, "Time", 0.ToString()));
                            IRSignal markedUsageFromDisk = new IRSignal("Gewa");
                            string markedUsageDataFromDisk = _cacheFile.GetKeyValue("Describer" + marker, "Data", NoData);
                            if (markedUsageDataFromDisk != NoData)
                            {
                                markedUsageFromDisk.AddValue(markedUsageDataFromDisk);
                                // A stored time is kept only if the cached data still equals the
                                // slot's current contents; slots changed on the device keep the
                                // start time.
                                if (markedUsageDataFromDisk.Equals(describer.DataRepresentation.Values[0]))
                                {
                                    describer.LastTimeUsed = time;
                                }
                            }
                        }
                    }
                }
            }
            _protector._downloadTimer.Enabled = false;
            _nowDownloading = false;
        }
    }
}
