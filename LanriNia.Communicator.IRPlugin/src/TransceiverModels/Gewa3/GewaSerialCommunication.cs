/*
 * Drives an infrared unit over a serial port through a GewaTerminal, exchanging short "!" text
 * commands and Intel HEX records. Connect opens the port and asks for the version, and
 * FindMemorySize turns the answer into the memory layout (base address, level count, fallback
 * slot) that the address helpers rely on. Commands set _currentState before sending, and
 * RecognizeDataAndRaiseEvent reads each incoming chunk against that state to collect read data,
 * raise capture and align events, or return to GP3_IDLE. Blocking reads poll that shared state
 * with Application.DoEvents until it changes or a timeout passes, and most commands first require
 * a connection and _isSending to be false.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;


namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    public class GewaSerialCommunication
    {
        #region containers

        /// <summary>
        /// Results of the public commands; GW_INVALID_CONNECTION is also returned when the object
        /// is busy sending or resetting, not only for link problems.
        /// </summary>
        public enum GewaErrors
        {
            GW_OK = 0,
            GW_INVALID_CONNECTION,
            GW_INVALID_LEVEL,
            GW_INVALID_BUTTON,
            GW_GEWA_NOT_CONFIGURED,
            GW_UPLOADING_FAILED
        };

        /// <summary>
        /// Protocol states held in _currentState; RecognizeDataAndRaiseEvent uses them to decide
        /// what an incoming chunk means, and the object starts in GP3_NOT_INITIATED until a verify
        /// or a command sets another state.
        /// </summary>
        public enum GewaStates
        {
            GP3_IDLE = 0,
            GP3_WAITING_FOR_PRESS,
            GP3_WAITING_FOR_RELEASE,
            GP3_ALIGNING,
            GP3_SENDING_LONG,
            GP3_NOT_INITIATED,
            GP3_GETTING_PURE_SIGNAL,
            GP3_SENDING_PURE_SIGNAL,
            GP3_GETTING_LEVELS,
            GP3_RESETING
        }

        #endregion

        #region enums and fields

        /// <summary>
        /// True only for the span of PressGewaButton; other commands refuse to start while it is
        /// set.
        /// </summary>
        private bool _isSending;
        /// <summary>
        /// Stop request set by SendStopSignalWhileSending during PressGewaButton, acted on and
        /// cleared at the end of that call.
        /// </summary>
        private bool _sendStopSignal;
        /// <summary>
        /// Set by the '?' handler while a pure-signal read is pending, so GetPureSignal returns
        /// null instead of parsing partial data; GetPureSignal clears it.
        /// </summary>
        private bool _wasError;
        /// <summary>
        /// Maps keypad labels to the hex slot index 0..F within a level; filled in the constructor.
        /// </summary>
        private Dictionary<string, string> _keyTranslator = new Dictionary<string, string>();

        /// <summary>
        /// 0 means no port is open.
        /// </summary>
        private int _comPort = 0;
        private bool _isConnected = false;
        public const string NoConnection = "No connection";

        /// <summary>
        /// Last chunk received from the terminal.
        /// </summary>
        private string _data;
        private GewaTerminal _terminal = new GewaTerminal();
        private GewaStates _currentState = GewaStates.GP3_NOT_INITIATED;
        /// <summary>
        /// Timeout for GetPureSignal in DateTime ticks of 100 ns, so 10,000,000 is one second.
        /// </summary>
        private long _ticsToWait = 10000000;
        private DateTime _lastSendTime = new DateTime(0L);
        /// <summary>
        /// Accumulates received chunks during memory reads (pure signal or levels); cleared before
        /// each read.
        /// </summary>
        private string _tempHistory = "";
        private string _unitId = "";
        /// <summary>
        /// Device address of level 0, slot 0; each slot holds 101 bytes and each level 16 slots, so
        /// levels lie 1616 bytes apart. Overwritten by FindMemorySize.
        /// </summary>
        private int _beginingPositionForAdresses = 128;
        private int _numberOfLevels = 15;
        /// <summary>
        /// How many of the top levels RequestLastLevelsData reads.
        /// </summary>
        private int _numberOfLevelsForStoring = 2;
        private bool _supportsRawSend;
        private string _productName = "";
        /// <summary>
        /// Holds NoConnection until FindMemorySize stores the three-digit firmware number.
        /// </summary>
        private string _version = NoConnection;
        /// <summary>
        /// Location sent by the short-form commands for any label the translator does not know,
        /// such as "!"; FindMemorySize sets it per product.
        /// </summary>
        private string _exlamationLocation = "A0";


        #endregion

        #region properties
        public int NumberOfLevelsForStoring
        {
            get { return _numberOfLevelsForStoring; }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
        }

        public bool SupportsRawSend
        {
            get { return _supportsRawSend; }
        }

        public string Version
        {
            get { return _version; }
        }

        public string ProductName
        {
            get { return _productName; }
        }

        public int NumberOfLevels
        {
            get { return _numberOfLevels; }
            set { _numberOfLevels = value; }
        }

        public string UnitId
        {
            get { return _unitId; }
        }

        public GewaStates CurrentState
        {
            get { return _currentState; }
        }

        public int ComPort
        {
            get { return _comPort; }
            set { _comPort = value; }
        }

        public string Data
        {
            get { return _data; }
        }

        public string TempHistory
        {
            get { return _tempHistory; }
        }

        #endregion

        #region constructor

        /// <summary>
        /// The translator puts digit keys 1..9 at slots 0..8 and 0 at slot 9, then *, #, A..D at
        /// A..F; the subscription routes every received chunk into the state machine.
        /// </summary>
        public GewaSerialCommunication(string unitId)
        {
            _unitId = unitId;

            _keyTranslator.Add("1", "0");
            _keyTranslator.Add("2", "1");
            _keyTranslator.Add("3", "2");
            _keyTranslator.Add("4", "3");
            _keyTranslator.Add("5", "4");
            _keyTranslator.Add("6", "5");
            _keyTranslator.Add("7", "6");
            _keyTranslator.Add("8", "7");
            _keyTranslator.Add("9", "8");
            _keyTranslator.Add("0", "9");
            _keyTranslator.Add("*", "A");
            _keyTranslator.Add("#", "B");
            _keyTranslator.Add("A", "C");
            _keyTranslator.Add("B", "D");
            _keyTranslator.Add("C", "E");
            _keyTranslator.Add("D", "F");

            _terminal.OnDataOccured += RecognizeDataAndRaiseEvent;
        }

        #endregion

        #region public methods

        public event PressRemoteRequestHandler PressRemoteRequest;
        public event ReleaseRemoteRequestHandler ReleaseRemoteRequest;
        public event CaptureFailedHandler CaptureFailed;
        public event CaptureSuccessHandler CaptureSuccess;
        public event AlignUpdateHandler AlignUpdate;
        public event AlignFinishedHandler AlignFinished;
        public event LevelsDownloadedHandler LevelsDownloaded;

        public void EnableLogging(string path)
        {
            _terminal.EnableLogging(path);
        }

        /// <summary>
        /// Sends "!V" and waits up to 200 ms; a valid reply is returned as the cut "PP:VVV" string
        /// without being stored, since _version is set only by FindMemorySize, while port 0 or a
        /// bad reply stores and returns NoConnection.
        /// </summary>
        public string RequestVersion()
        {
            if (_comPort != 0)
            {
                string key = _terminal.SendDataAndWait("!V", 200, true);
                if (CheckAndFixVersion(ref key))
                    return key;

                _version = NoConnection;
                return NoConnection;
            }
            _version = NoConnection;
            return NoConnection;
        }

        /// <summary>
        /// Accepts a reply only when a ':' sits at least two characters from the start with at
        /// least three characters after it, then cuts six characters starting two before it.
        /// Example: "xx01:319\r\n" has ':' at 4, giving "01:319"; "?", "" and a bare line end are
        /// rejected first.
        /// </summary>
        bool CheckAndFixVersion(ref string answer)
        {
            if (answer.Equals("") || answer.Equals("?") || answer.Equals("\r\n")) return false;

            int versionBegining = answer.IndexOf(':');
            if ((versionBegining != -1) && (versionBegining >= 2) && (versionBegining < answer.Length - 3))
            {
                answer = answer.Substring(versionBegining - 2, 6);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sends "!S &lt;location&gt; &lt;seconds as two hex digits&gt;"; seconds 0 becomes "FF"
        /// with state GP3_SENDING_LONG, marking a continuous send that SendStopSignalWhileSending
        /// can stop later. Example: level 2, button "*", 5 seconds gives "!S 2A 05".
        /// </summary>
        public GewaErrors PressGewaButton(int level, string buttonLabel, byte seconds)
        {
            string hex = Convert.ToString(seconds, 16);
            if (hex.Length == 1) hex = "0" + hex;

            //Checking for errors
            if (_isSending) return GewaErrors.GW_INVALID_CONNECTION;
            if (!_isConnected) return GewaErrors.GW_GEWA_NOT_CONFIGURED;


            _isSending = true;
            if (seconds == 0)
            {
                _currentState = GewaStates.GP3_SENDING_LONG;
                hex = "FF";
            }
            else
            {
                _currentState = GewaStates.GP3_IDLE;
            }

            string strData = "!S " + GetMemoryLocationString(level, buttonLabel) + " " + hex;
            _terminal.SendData(strData);

            // A stop requested while this call ran is handled here: pause, then drop to idle and
            // re-check the link with version requests.
            if (_sendStopSignal)
            {
                WaitForGewa();
                AbortSendingAndVerifyConnection();
                _sendStopSignal = false;
            }
            _isSending = false;

            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Clears the port number and connection flag before closing, so later commands fail with
        /// GW_GEWA_NOT_CONFIGURED.
        /// </summary>
        public void Disconect()
        {
            _isConnected = false;
            _comPort = 0;
            _terminal.ClosePort();
        }

        /// <summary>
        /// Returns true without re-verifying when already connected on the same port; a different
        /// port closes the current one first.
        /// </summary>
        public bool Connect(int comPort)
        {
            //if active nothing changes
            if (!_isConnected)
                return CheckPortAndUnit(comPort);
            else
            {
                if (comPort == _comPort)
                    return true;
                else
                {
                    Disconect();
                    return CheckPortAndUnit(comPort);
                }
            }
        }

        /// <summary>
        /// Sends "!A" with the seconds as two hex digits, e.g. 10 gives "!A 0a"; progress returns
        /// as AlignUpdate(1 or 0) for chunks starting with "1" or "0", and a line end or '?' ends
        /// it with AlignFinished.
        /// </summary>
        public void AlignRemote(byte seconds)
        {
            string times = Convert.ToString(seconds, 16);
            if (times.Length == 1) times = "0" + times;

            _currentState = GewaStates.GP3_ALIGNING;
            _terminal.SendData("!A " + times);
        }

        /// <summary>
        /// During PressGewaButton only the flag is set and that call performs the stop; otherwise a
        /// continuous send in GP3_SENDING_LONG is stopped here through
        /// AbortSendingAndVerifyConnection, and any other state is left alone.
        /// </summary>
        public void SendStopSignalWhileSending()
        {
            if (_isSending)
                _sendStopSignal = true;
            else
            {
                if (_currentState == GewaStates.GP3_SENDING_LONG)
                {
                    WaitForGewa();
                    AbortSendingAndVerifyConnection();
                    _currentState = GewaStates.GP3_IDLE;
                }
            }
        }

        /// <summary>
        /// Starts learning a button with "!R", or "!R2" when useAlternative is set, and returns at
        /// once; the device's "P" and "R" chunks toggle the wait states and raise
        /// PressRemoteRequest and ReleaseRemoteRequest, a line end finishes with CaptureSuccess and
        /// a '?' with CaptureFailed.
        /// </summary>
        public GewaErrors CaptureSignal(int level, string button, bool useAlternative)
        {
            if (_isSending) return GewaErrors.GW_INVALID_CONNECTION;
            if (!_isConnected) return GewaErrors.GW_GEWA_NOT_CONFIGURED;

            _currentState = GewaStates.GP3_WAITING_FOR_PRESS;
            string memory = GetMemoryLocationString(level, button);
            _tempHistory = "";
            string st = "!R ";
            if (useAlternative)
            {
                st = "!R2 ";
            }
            _terminal.SendData(st + memory);

            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Aborts any send and re-verifies, then clears one slot with "!I &lt;location&gt; 01" and
        /// blocks up to 3 seconds; the state machine returns to idle on the device's line end or
        /// '?', which ends the wait early.
        /// </summary>
        public GewaErrors ResetButton(int level, string button)
        {
            if (_isSending) return GewaErrors.GW_INVALID_CONNECTION;
            if (_currentState == GewaStates.GP3_RESETING) return GewaErrors.GW_INVALID_CONNECTION;
            if (!_isConnected) return GewaErrors.GW_GEWA_NOT_CONFIGURED;

            AbortSendingAndVerifyConnection();
            string memory = GetMemoryLocationString(level, button);
            _tempHistory = "";
            _currentState = GewaStates.GP3_RESETING;
            _terminal.SendData("!I " + memory + " 01");
            WaitForResetStop(3);

            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Same flow as ResetButton, but addresses the level through its button "1" location and
        /// sends suffix 10 instead of 01.
        /// </summary>
        public GewaErrors ResetLevel(int level)
        {
            if (_isSending) return GewaErrors.GW_INVALID_CONNECTION;
            if (!_isConnected) return GewaErrors.GW_GEWA_NOT_CONFIGURED;
            if (_currentState == GewaStates.GP3_RESETING) return GewaErrors.GW_INVALID_CONNECTION;

            AbortSendingAndVerifyConnection();
            string memory = GetMemoryLocationString(level, "1");
            _tempHistory = "";
            _currentState = GewaStates.GP3_RESETING;
            _terminal.SendData("!I " + memory + " 10");
            WaitForResetStop(3);

            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Sends "!I 00 00" without a slot location and allows up to 30 seconds for the reply.
        /// </summary>
        public GewaErrors ResetGewa()
        {
            if (_isSending) return GewaErrors.GW_INVALID_CONNECTION;
            if (!_isConnected) return GewaErrors.GW_GEWA_NOT_CONFIGURED;
            if (_currentState == GewaStates.GP3_RESETING) return GewaErrors.GW_INVALID_CONNECTION;

            AbortSendingAndVerifyConnection();

            _tempHistory = "";
            _currentState = GewaStates.GP3_RESETING;
            _terminal.SendData("!I 00 00");
            WaitForResetStop(30);

            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Reads one slot with "!D &lt;four-digit address&gt; 0065 00 00" and blocks while received
        /// chunks accumulate in _tempHistory. "!" is refused because GetMemoryAdressString indexes
        /// the translator directly and would throw KeyNotFoundException.
        /// </summary>
        public IRSignal GetPureSignal(int level, string button)
        {
            if (_isSending) return null;
            if (!_isConnected) return null;
            if (button == "!") return null;
            if (_currentState != GewaStates.GP3_IDLE) return null;
            _tempHistory = "";
            _data = "";
            string memory = GetMemoryAdressString(level, button);
            WaitForGewa();
            _currentState = GewaStates.GP3_GETTING_PURE_SIGNAL;
            _terminal.SendData("!D " + memory + " 0065 00 00");
            _lastSendTime = DateTime.Now;
            // Ends when the state machine sees the end record ":00000001FF" or a '?' and sets
            // idle, or after one second.
            while (!DidTimePast() && (_currentState == GewaStates.GP3_GETTING_PURE_SIGNAL))
            {
                Application.DoEvents();
            }
            // State unchanged means the timeout passed: reset to idle and return null.
            if (_currentState == GewaStates.GP3_GETTING_PURE_SIGNAL)
            {
                _currentState = GewaStates.GP3_IDLE;
                return null;
            }
            else
            {
                // '?' path: the error flag is consumed here so the next read starts clean.
                if (_wasError)
                {
                    _wasError = false;
                    return null;
                }
                return MakeSignalUsingGewaAnswers();
            }
        }

        /// <summary>
        /// Uploads the signal into the slot as Intel HEX with "!U" (up to 1 s for a reply), then
        /// plays it with PressGewaButton, so repeatCount follows that method and 0 means
        /// continuous. Only a first value of 202 hex characters (101 bytes) is accepted, otherwise
        /// GW_INVALID_BUTTON; a '?' or empty reply gives GW_UPLOADING_FAILED.
        /// </summary>
        public GewaErrors SendPureSignal(IRSignal signal, Byte repeatCount, int level, string buttonName)
        {
            if (_currentState != GewaStates.GP3_IDLE) return GewaErrors.GW_INVALID_CONNECTION;
            _currentState = GewaStates.GP3_SENDING_PURE_SIGNAL;
            if ((signal.Values.Count != 0))
                if (signal.Values[0].Length == 101 * 2)
                {
                    string command = ToUCommandFormat(signal, level, buttonName);
                    string answer = _terminal.SendDataAndWait(command, 1000, false);
                    // Back to idle before the press, since PressGewaButton sets its own state.
                    _currentState = GewaStates.GP3_IDLE;
                    if (!answer.Equals("?") && !answer.Equals(""))
                    {
                        WaitForGewa();
                        return PressGewaButton(level, buttonName, repeatCount);
                    }
                    return GewaErrors.GW_UPLOADING_FAILED;
                }
            _currentState = GewaStates.GP3_IDLE;
            return GewaErrors.GW_INVALID_BUTTON;
        }

        /// <summary>
        /// Plays a signal without storing it: "!SR ", the 101 raw bytes, a space and the repeat
        /// count as two uppercase hex digits, 108 bytes in all. A running continuous send is
        /// stopped first; repeatCount 0 is turned into 255 ("FF"), which leaves the state at
        /// GP3_SENDING_LONG so it can be stopped later.
        /// </summary>
        public GewaErrors SendRawSignal(IRSignal signal, byte repeatCount)
        {
            if (_currentState == GewaStates.GP3_SENDING_LONG) SendStopSignalWhileSending();
            if (_currentState != GewaStates.GP3_IDLE) return GewaErrors.GW_INVALID_CONNECTION;
            if (repeatCount == 0) repeatCount = 255;
            if ((signal.Values.Count != 0))
                if (signal.Values[0].Length == 101 * 2)
                {
                    byte[] cmd = new byte[108];
                    cmd[0] = (byte)'!';
                    cmd[1] = (byte)'S';
                    cmd[2] = (byte)'R';
                    cmd[3] = (byte)' ';
                    Array.Copy(HexToBinary(signal.Values[0]), 0, cmd, 4, 101);
                    cmd[105] = (byte)' ';
                    // Example: repeatCount 3 gives '0','3'; 255 gives 'F','F'.
                    cmd[106] = (byte)"0123456789ABCDEF"[(repeatCount >> 4) & 0xf];
                    cmd[107] = (byte)"0123456789ABCDEF"[(repeatCount) & 0xf];

                    _terminal.SendData(cmd);

                    if (repeatCount == 255)
                        _currentState = GewaStates.GP3_SENDING_LONG;
                    else
                        _currentState = GewaStates.GP3_IDLE;
                }
            return GewaErrors.GW_OK;
        }

        /// <summary>
        /// Reads all 16 slots of one level in keypad order into a new remote named with the 1-based
        /// level, so level 0 becomes "GewaLevel1"; any slot that yields null or throws makes the
        /// whole result null.
        /// </summary>
        public RemoteControl FillRemoteWithGewaSignalsOn(int level)
        {
            int levelName = level + 1;
            RemoteControl remote = new RemoteControl();
            remote.RemoteName = "GewaLevel" + levelName.ToString();
            remote.ModelName = _unitId;
            string[] names = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "*", "#", "A", "B", "C", "D" };

            foreach (string s in names)
            {
                IRSignal signal;
                try//this operation can cause ArgumentoutOfRange exception
                {
                    signal = GetPureSignal(level, s);
                }
                catch
                {
                    return null;
                }

                if (signal == null)
                    return null;

                RemoteButton button = new RemoteButton(s, null, signal, 3);
                remote.AddButton(button);
            }
            return remote;
        }

        /// <summary>
        /// Writes the remote's buttons, in the remote's own order, into the slots "1", "2" ... "D"
        /// with one "!U" upload each; at most the first 16 are used.
        /// </summary>
        public bool UploadRemoteToGewaLevel(int level, RemoteControl remote)
        {
            bool returnValue = true;
            string[] buttons = { "1", "2", "3", "4", "5", "6", "7", "8", "9", "0", "*", "#", "A", "B", "C", "D" };
            int buttonCount = remote.ButtonCount;
            if (buttonCount > 16) buttonCount = 16;//we can send only 16 buttons to gewa


            AbortSendingAndVerifyConnection();
            for (int i = 0; i < buttonCount; i++)
            {
                IRSignal signal = remote.GetAt(i).IRData;
                string buttonName = buttons[i];
                string command = ToUCommandFormat(signal, level, buttonName);
                string answer = _terminal.SendDataAndWait(command, 1000, false);
                WaitForGewa();
                // A "?" answer or no answer stops the upload, so the buttons that follow are not written.
                if (answer.Equals("?") || answer.Equals(""))
                {
                    returnValue = false;
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Starts a read of the top _numberOfLevelsForStoring levels from button "1" of level
        /// _numberOfLevels - _numberOfLevelsForStoring, e.g. 16 - 2 = level 14, and returns at
        /// once. The state machine raises LevelsDownloaded with the collected text once the end
        /// record arrives, or with "" on '?'.
        /// </summary>
        public bool RequestLastLevelsData()
        {
            if (_isSending) return false;
            if (!_isConnected) return false;

            _tempHistory = "";
            _data = "";
            int lowestLevel = _numberOfLevels - _numberOfLevelsForStoring;
            string memory = GetMemoryAdressString(lowestLevel, "1");
            WaitForGewa();
            _currentState = GewaStates.GP3_GETTING_LEVELS;
            _terminal.SendData("!D " + memory + " 0CA0 00 00");

            return true;
        }

        /// <summary>
        /// Always drops to idle and clears _isSending, even when not connected. When connected it
        /// tries up to five version requests, each waiting up to 200 ms plus a 50 ms pause; the
        /// first valid reply reconfigures the memory layout through FindMemorySize.
        /// </summary>
        public bool AbortSendingAndVerifyConnection()
        {
            _currentState = GewaStates.GP3_IDLE;
            _isSending = false;
            if (!_isConnected)
                return false;
            else
                //5 attempts only for connection
                for (int i = 0; i < 5; i++)
                {
                    string answer = RequestVersion();
                    //connection active
                    if (!answer.Equals(NoConnection))
                    {
                        FindMemorySize(answer);
                        WaitForGewa();
                        return true;
                    }
                    else
                        WaitForGewa();
                }
            return false;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Polls until the state machine leaves GP3_RESETING or the given seconds elapse;
        /// Application.DoEvents lets queued window messages run between checks.
        /// </summary>
        private void WaitForResetStop(int seconds)
        {
            DateTime saveTime = DateTime.Now;
            DateTime curretTime;
            TimeSpan difference;
            //wait for the given seconds at max
            do
            {
                Application.DoEvents();
                if (_currentState != GewaStates.GP3_RESETING) break;
                curretTime = DateTime.Now;
                difference = TimeSpan.FromTicks(curretTime.Ticks - saveTime.Ticks);
            } while (difference.TotalSeconds < seconds);
        }

        /// <summary>
        /// Expects the six-character "PP:VVV" string from CheckAndFixVersion: the two-character
        /// prefix picks the product layout and the three digits become Version. Any other length or
        /// an unknown prefix clears the layout and marks the object disconnected without closing
        /// the port.
        /// </summary>
        private void FindMemorySize(string version)
        {
            if (version.Length != 6)
            {
                //this happens when version is uknown;
                _beginingPositionForAdresses = 0;
                _numberOfLevels = 0;
                _productName = "UNNKNOWN";
                version = NoConnection;
                _version = NoConnection;
                _isConnected = false;
                _comPort = 0;
                return;
            }
            else
            {
                _version = version.Substring(3, 3);
                switch (version.Substring(0, 2))
                {
                    case "00":
                        {
                            _beginingPositionForAdresses = 122;
                            _numberOfLevels = 10;
                            _productName = "PROG III";
                            _exlamationLocation = "A0";
                            break;
                        }
                    case "01":
                        {
                            _beginingPositionForAdresses = 122;
                            // The three digits are parsed as a decimal number; 319 and above gets
                            // 16 levels and raw sending, older firmware 10 levels. Example:
                            // "01:319" gives 16 levels.
                            if (Convert.ToInt32(_version) >= 319)
                            {
                                _numberOfLevels = 16;
                                _supportsRawSend = true;
                            }
                            else
                                _numberOfLevels = 10;

                            _productName = "PROG III MODULE";
                            _exlamationLocation = "A0";
                            break;
                        }
                    case "0D":
                        {
                            _beginingPositionForAdresses = 128;
                            _numberOfLevels = 15;
                            _productName = "CONTROL PROG";
                            _exlamationLocation = "50";
                            break;
                        }
                    case "0C":
                        {
                            _beginingPositionForAdresses = 122;
                            _productName = "PROGRESS USB";
                            _exlamationLocation = "A0";
                            _numberOfLevels = 16;
                            break;
                        }

                    default:
                        {
                            //this happens when version is uknown;
                            _beginingPositionForAdresses = 0;
                            _numberOfLevels = 0;
                            _productName = "UNNKNOWN";
                            version = NoConnection;
                            _version = NoConnection;
                            _isConnected = false;
                            _comPort = 0;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// _isConnected is set before verifying because AbortSendingAndVerifyConnection returns
        /// false at once when it is clear; a failed verify closes the port again through Disconect.
        /// The port name is "Com" plus the number, e.g. 3 gives "Com3".
        /// </summary>
        private bool CheckPortAndUnit(int comPort)
        {
            if (_terminal.OpenPort("Com" + comPort.ToString()))
            {
                _isConnected = true;
                _comPort = comPort;
                if (AbortSendingAndVerifyConnection())
                    WaitForGewa();
                else
                    Disconect();
            }
            else
            {
                _isConnected = false;
                _comPort = 0;
            }
            return _isConnected;
        }

        /// <summary>
        /// Handles every chunk from the terminal. The state is copied first because the wait-state
        /// branch may change _currentState, and the error and line-end checks below act on the
        /// state the chunk arrived in. Idle ignores data entirely, the read states append to
        /// _tempHistory, and other states look at the chunk's first character.
        /// </summary>
        private void RecognizeDataAndRaiseEvent(string data)
        {
            _data = data;
            GewaStates state = _currentState;
            switch (state)
            {
                case GewaStates.GP3_IDLE:
                    {
                        return;
                    }
                case GewaStates.GP3_GETTING_PURE_SIGNAL:
                case GewaStates.GP3_GETTING_LEVELS:
                    {
                        _tempHistory += _data;
                        break;
                    }
                default:
                    {
                        //waiting for press
                        if (_data.StartsWith("P"))
                        {
                            _currentState = GewaStates.GP3_WAITING_FOR_RELEASE;
                            if (PressRemoteRequest != null) PressRemoteRequest();
                        }
                        //waiting for release
                        if (_data.StartsWith("R"))
                        {
                            _currentState = GewaStates.GP3_WAITING_FOR_PRESS;
                            if (ReleaseRemoteRequest != null) ReleaseRemoteRequest();
                        }
                        //aligning
                        if (_data.StartsWith("1"))
                        {
                            // Align progress is reported only in GP3_ALIGNING; in the capture
                            // states these chunks do nothing here.
                            if (_currentState == GewaStates.GP3_ALIGNING)
                                if (AlignUpdate != null) AlignUpdate(1);
                        }
                        if (_data.StartsWith("0"))
                        {
                            if (_currentState == GewaStates.GP3_ALIGNING)
                                if (AlignUpdate != null) AlignUpdate(0);
                        }
                        break;
                    }
            }
            //catching errors
            if (_data.IndexOf("?") != -1)
            {
                // A '?' anywhere in the chunk ends the operation: an empty LevelsDownloaded for a
                // level read, _wasError for a pure read, AlignFinished for aligning, plain idle
                // for a reset, and CaptureFailed for every other state, including the capture wait
                // states.
                if (state == GewaStates.GP3_GETTING_LEVELS)
                {
                    _currentState = GewaStates.GP3_IDLE;
                    WaitForGewa();
                    if (LevelsDownloaded != null) LevelsDownloaded("");
                }
                else
                    if (state == GewaStates.GP3_GETTING_PURE_SIGNAL)
                    {
                        _currentState = GewaStates.GP3_IDLE;
                        WaitForGewa();
                        _wasError = true;
                    }
                    else
                        if (state == GewaStates.GP3_ALIGNING)
                        {
                            _currentState = GewaStates.GP3_IDLE;
                            WaitForGewa();
                            if (AlignFinished != null) AlignFinished();
                        }
                        else
                            if (state == GewaStates.GP3_RESETING)
                            {
                                _currentState = GewaStates.GP3_IDLE;
                                return;
                            }
                            else
                            {
                                _currentState = GewaStates.GP3_IDLE;
                                WaitForGewa();
                                if (CaptureFailed != null) CaptureFailed();
                            }
            }
            //succes if end of line
            else
            {
                // Any \r or \n counts as a line end. Memory reads finish only once _tempHistory
                // holds the Intel HEX end record, earlier lines just keep accumulating. In the
                // capture wait states a line end finishes with CaptureSuccess; states not listed,
                // such as GP3_SENDING_LONG, stay as they are.
                if (((_data.IndexOf("\r\n") != -1)) || (_data.IndexOf("\r") != -1) || (_data.IndexOf("\n") != -1))
                {
                    if ((state == GewaStates.GP3_GETTING_LEVELS) && (_tempHistory.IndexOf(":00000001FF") != -1))
                    {
                        _currentState = GewaStates.GP3_IDLE;
                        WaitForGewa();
                        if (LevelsDownloaded != null) LevelsDownloaded(_tempHistory);
                    }
                    else
                        if ((state == GewaStates.GP3_GETTING_PURE_SIGNAL) && (_tempHistory.IndexOf(":00000001FF") != -1))
                        {
                            _currentState = GewaStates.GP3_IDLE;
                            WaitForGewa();
                        }
                        else
                            if (state == GewaStates.GP3_ALIGNING)
                            {
                                _currentState = GewaStates.GP3_IDLE;
                                WaitForGewa();
                                if (AlignFinished != null) AlignFinished();
                            }
                            else
                                if (state == GewaStates.GP3_RESETING)
                                {
                                    _currentState = GewaStates.GP3_IDLE;
                                    return;
                                }
                                else
                                    if ((state == GewaStates.GP3_WAITING_FOR_RELEASE) || (state == GewaStates.GP3_WAITING_FOR_PRESS))
                                    {
                                        _currentState = GewaStates.GP3_IDLE;
                                        WaitForGewa();
                                        if (CaptureSuccess != null) CaptureSuccess();
                                    }
                }
            }
        }

        /// <summary>
        /// Short location for "!S", "!R" and "!I": the level in unpadded lowercase hex followed by
        /// the slot digit, e.g. level 3 and "#" give "3B". Labels missing from the translator fall
        /// back to _exlamationLocation.
        /// </summary>
        private string GetMemoryLocationString(int level, string buttonLabel)
        {
            if (_keyTranslator.ContainsKey(buttonLabel))
                return Convert.ToString(level, 16) + _keyTranslator[buttonLabel];
            else
                return _exlamationLocation;
        }

        /// <summary>
        /// Parses a pure-signal read: eight Intel HEX records, each ':' plus count, four-digit
        /// address, type, data and checksum. The data of all eight is concatenated into the
        /// signal's single value; fewer than eight records or a failed checksum gives null.
        /// </summary>
        private IRSignal MakeSignalUsingGewaAnswers()
        {
            IRSignal signal = new IRSignal(_unitId);
            // _memory first digit (strart position);
            // variable lenght in second digit - read this;
            // this amount of data bytes;
            // add theese values - check sum
            // repeat this *8;

            signal.AddValue("");
            string hex = "";
            int startPositionOfDataInHistory = -1;
            int numberOfBytesInLevel = 0;
            for (int level = 0; level < 8; level++)
            {
                // The first search starts at index 0 because the start position begins at -1.
                startPositionOfDataInHistory = _tempHistory.IndexOf(':', startPositionOfDataInHistory + 1);
                if (startPositionOfDataInHistory == -1)
                    return null;

                numberOfBytesInLevel = Convert.ToInt32(_tempHistory.Substring(startPositionOfDataInHistory + 1, 2), 16);
                int checkSum = 0;
                //checks
                for (int i = 0; i < 4; i++)
                {
                    // The four header bytes after ':' (count, address high, address low, record
                    // type) are part of the checksum.
                    hex = _tempHistory.Substring(startPositionOfDataInHistory + 1 + (2 * i), 2);
                    checkSum -= Convert.ToInt32(hex, 16);
                }

                //creates a signal and the check sum
                for (int i = 0; i < numberOfBytesInLevel; i++)
                {
                    // Data starts 9 characters after ':', past the colon and the 8 header digits.
                    hex = _tempHistory.Substring(startPositionOfDataInHistory + 9 + (2 * i), 2);
                    checkSum -= Convert.ToInt32(hex, 16);
                    signal.Values[0] += hex;
                }
                //compare check sums
                string newCheck = Convert.ToString(checkSum, 16);
                // The checksum is the negated byte sum; Convert.ToString of a negative int gives 8
                // two's complement digits, so the last two are the low byte. E.g. a sum of 0xCC
                // gives "ffffff34", compared case-insensitively with "34".
                if (!newCheck.Substring(newCheck.Length - 2, 2).Equals(_tempHistory.Substring(startPositionOfDataInHistory + 9 + (2 * numberOfBytesInLevel), 2), StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
            }
            return signal;
        }

        /// <summary>
        /// Builds one "!U" command holding the signal's 101 bytes as Intel HEX records addressed at
        /// the slot: the first record reaches only the next 16-byte boundary, later ones hold 16
        /// bytes, the last takes the remainder, then the end record. Example: address 0x794 is 4
        /// past a boundary, so the first record holds 12 bytes and the rest start at 0x7A0 as five
        /// of 16 and one of 9. Returns "" for a signal without exactly one value or for "!".
        /// </summary>
        private string ToUCommandFormat(IRSignal signal, int level, string buttonLabel)
        {
            //1. Make answer string from signal
            //2. Make blocks of 16 bytes (first and last block can be shorter)
            //3. Append block beginings
            //4. Calculate and append check sum

            if ((signal.Values.Count == 1) && (buttonLabel != "!"))
            {
                string answer = "!U :";

                string strMemPos = GetMemoryAdressString(level, buttonLabel);
                int memoryPos = Convert.ToInt32(strMemPos, 16);


                // An already aligned address leaves remainder 0, giving a full 16-byte first
                // record.
                int bytesInZeroPosition = memoryPos % 16;

                int currentPos = 0;

                int bytesInFirst = 16 - bytesInZeroPosition;
                answer += Convert.ToString(bytesInFirst, 16).PadLeft(2, '0');

                answer += strMemPos;
                answer += "00";


                for (int i = 0; i < bytesInFirst; i++)
                {
                    answer += signal.Values[0].Substring(currentPos * 2, 2);
                    currentPos++;
                }
                // The checksum covers everything after the last ':', i.e. this record's count,
                // address, type and data.
                answer += GetCheckSum(answer.Substring(answer.LastIndexOf(':') + 1));

                while (currentPos < 101)
                {
                    // Each following record's address is the slot start plus the bytes already
                    // written.
                    int newMemoryPos = memoryPos + currentPos;
                    int howMany;

                    if ((101 - currentPos) < 16) howMany = 101 - currentPos;
                    else howMany = 16;

                    answer += MakeBeginingOfLine(newMemoryPos, howMany);

                    for (int i = 0; i < howMany; i++)
                    {
                        answer += signal.Values[0].Substring(currentPos * 2, 2);
                        currentPos++;
                    }
                    answer += GetCheckSum(answer.Substring(answer.LastIndexOf(':') + 1));
                }

                answer += " :00000001FF";
                // Uppercases the lowercase hex digits produced by Convert.ToString; the command
                // letters are already uppercase.
                return answer.ToUpper();
            }

            return "";
        }

        /// <summary>
        /// Starts a data record: " :", two-digit count, four-digit address and type "00". E.g.
        /// (0x7A0, 16) gives " :1007a000", uppercased later by ToUCommandFormat.
        /// </summary>
        private string MakeBeginingOfLine(int bytePositionInGewa, int BytesInThisLine)
        {
            string recordStart = " :";
            string stBytesInLine = Convert.ToString(BytesInThisLine, 16).PadLeft(2, '0');
            string withByteCount = recordStart + stBytesInLine;
            string memPosition = Convert.ToString(bytePositionInGewa, 16).PadLeft(4, '0');
            string withAddress = withByteCount + memPosition;
            return withAddress + "00";
        }

        /// <summary>
        /// Subtracts each pair of hex digits from zero and keeps the last two digits of the two's
        /// complement text, in lowercase. E.g. "01002000AB" sums to 0xCC and yields "34".
        /// </summary>
        private string GetCheckSum(string bytes)
        {
            int numberOfElements = bytes.Length / 2;
            int checkSum = 0;
            for (int i = 0; i < numberOfElements; i++)
            {
                checkSum -= Convert.ToInt32(bytes.Substring(i * 2, 2), 16);
            }
            string gewasCheck = Convert.ToString(checkSum, 16);
            return gewasCheck.Substring(gewasCheck.Length - 2, 2);
        }

        /// <summary>
        /// Absolute four-digit address of a slot: base + level × 1616 + slot × 101. E.g. base 122,
        /// level 1, button "3" (slot 2) give 122 + 1616 + 202 = 1940 = "0794". Unknown labels throw
        /// KeyNotFoundException from the indexer.
        /// </summary>
        private string GetMemoryAdressString(int level, string buttonLabel)
        {
            int buttonAdd = Convert.ToInt32(_keyTranslator[buttonLabel], 16);
            string answer = Convert.ToString(_beginingPositionForAdresses + (level * 101 * 16) + (101 * buttonAdd), 16);
            while (answer.Length < 4)
            {
                answer = "0" + answer;
            }
            return answer;
        }

        /// <summary>
        /// True once more than _ticsToWait ticks have passed since _lastSendTime.
        /// </summary>
        private bool DidTimePast()
        {
            return (DateTime.Now.Ticks - _lastSendTime.Ticks) > _ticsToWait;
        }

        /// <summary>
        /// Fixed 50 ms pause that blocks the calling thread, used between commands and after
        /// replies.
        /// </summary>
        private void WaitForGewa()
        {
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// Turns pairs of hex digits into bytes, e.g. "0A1F" into {0x0A, 0x1F}; an odd length
        /// throws ArgumentException. In SendRawSignal, 202 characters give exactly the 101 bytes
        /// copied into cmd.
        /// </summary>
        private static byte[] HexToBinary(string s)
        {
            int StrLen = s.Length;
            // Check is input is valid 
            if ((StrLen & 1) == 1) throw new ArgumentException("Odd number of hex chars");
            int ResultLen = (StrLen) / 2;
            byte[] Result = new byte[ResultLen];
            for (int i = 0; i < ResultLen; i++)
                Result[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return Result;
        }
        #endregion

    }
}
