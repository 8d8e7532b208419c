/*
 * Repeats an input action while Released stays false: sending text or a hotkey through TextSender,
 * moving the mouse cursor by a fixed step, holding a key with modifiers through keybd_event, or
 * writing text into the active message window. Each Start method performs the action once right
 * away and then enables its own timer. Each tick checks the static Released flag first and stops
 * its timer when the flag is true. The form adds no controls and serves as the owner of the four
 * timers, which are disposed with it; _textToSend, _displayDocument and _lock are shared by the
 * text and write paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Win32;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class DoContiuouslyDialog : System.Windows.Forms.Form
    {
        private int _mouseXStep;
        private int _mouseYStep;
        /// <summary>
        /// Area the cursor wraps within. With two or more screens it spans the first two side by
        /// side; for example, 1920x1080 beside 1280x1024 gives 3200 wide and 1080 high.
        /// </summary>
        private Rectangle _wholeArea;

        private string _textToSend;
        private bool _shift;
        private bool _ctrl;
        private bool _alt;
        private bool _altGr;
        private bool _forceHotkey;
        private readonly byte _scanAlt;
        private readonly byte _scanCtrl;
        private readonly byte _scanAltGr;
        private readonly byte _scanShift;

        /// <summary>
        /// Shared by all instances and only read in this class. It starts true, and each tick stops
        /// its timer while it is true, so repetition lasts only as long as it is false.
        /// </summary>
        public static bool Released = true;
        
        /// <summary>
        /// Keeps the text and write ticks from doing their work while an earlier tick is still
        /// inside it; both timers share this one flag.
        /// </summary>
        private bool _lock = false;

        private VSCommunicatorLib.DisplayDocument _displayDocument;
        /// <summary>
        /// Virtual-key code used by the keyboard path; it is -1 until StartSimulateKeyboard sets
        /// it.
        /// </summary>
        private int _key=-1;
        private bool _removeSpecialCharacters;

        public DoContiuouslyDialog()
        {
            InitializeComponent();
            
            var screens = Screen.AllScreens;
            if (screens.Length > 1)
            {
                _wholeArea = new Rectangle(0, 0, screens[0].Bounds.Width+screens[1].Bounds.Width,
                    Math.Max(screens[0].Bounds.Height, screens[1].Bounds.Height));
            }
            else
            {
                _wholeArea = Screen.PrimaryScreen.Bounds;
            }
            try
            {
                // MapVirtualKey with map type 0 turns a virtual-key code into its scan code. These
                // four modifier scan codes are looked up once and reused by PressKeys and
                // ReleaseKeys.
                _scanAlt = (byte)User.MapVirtualKey(0xA4, 0);
                _scanCtrl = (byte)User.MapVirtualKey(0x11, 0);
                _scanShift = (byte)User.MapVirtualKey(0x10, 0);
                _scanAltGr = (byte)User.MapVirtualKey(0xA5, 0);
            }
            catch (EntryPointNotFoundException)
            {
                // Without user32 (Mono on Linux) the scan codes stay 0: only keys sent to other
                // programs use them, not the text written into the message window.
            }

        }

        public void StartSendKeys(string text, VSCommunicatorLib.DisplayDocument dispDoc, bool forceHotKey, bool removeSpecialChars)
        {
            _displayDocument = dispDoc;
            _textToSend = text;
            // The first repeat waits 500 ms after the immediate Send. The tick then lowers the
            // interval to 200 ms, so sends happen at 0, 500, 700, 900 ms and so on.
            _sentTextTimer.Interval = 500;
            _forceHotkey = forceHotKey;
            _removeSpecialCharacters = removeSpecialChars;
            Send();
            _sentTextTimer.Enabled = true;
        }

        private void _sentTextTimer_Tick(object sender, System.EventArgs e)
        {
            if (!_lock)
            {
                _lock = true;
                _sentTextTimer.Interval = 200;
                if (Released)
                {
                    _sentTextTimer.Enabled = false;
                    _displayDocument = null;
                }
                else
                {
                    Send();
                }
                _lock = false;
            }
        }

        private void Send()
        {
            if (_forceHotkey)
            {
                TextSender.SendHotKey(_textToSend, _displayDocument);
            }
            else
            {
                TextSender.Send(_textToSend, _displayDocument, _removeSpecialCharacters);
            }
        }

        #region Mouse
        public void StartMoveMouse(int xStep, int yStep, bool continuously)
        {
            _mouseXStep = xStep;
            _mouseYStep = yStep;
            if (continuously)
            {
                // Moves once right away. The tick returns without moving while Released is true,
                // so even the single non-continuous step happens only when Released is false.
                _mouseTimer_Tick(null, null);
                _mouseTimer.Enabled = true;
            }
            else
            {
                _mouseTimer_Tick(null, null);
            }
        }

        private void _mouseTimer_Tick(object sender, EventArgs e)
        {
            if (Released)
            {
                _mouseTimer.Enabled = false;
                return;
            }
            POINT poi;
            User.GetCursorPos(out poi);
            poi.x += _mouseXStep;
            poi.y += _mouseYStep;
            // Wraps to the opposite edge instead of clamping. With width 3200, x 3195 and step 10
            // give 3205, which becomes 0; x 5 and step -10 give -5, which becomes 3200.
            if (poi.x > _wholeArea.Width)
            {
                poi.x = 0;
            }
            else if (poi.x < 0)
            {
                poi.x = _wholeArea.Width;
            }
            if (poi.y > _wholeArea.Height)
            {
                poi.y = 0;
            }
            else if (poi.y < 0)
            {
                poi.y = _wholeArea.Height;
            }
            User.SetCursorPos(poi.x, poi.y);
        }

        #endregion

        #region Keyboard

        public void StartSimulateKeyboard(int key, bool shift, bool ctrl, bool alt, bool altGr, bool continously, VSCommunicatorLib.DisplayDocument dispDoc)
        {
            _displayDocument = dispDoc;
            _key = key;
            _shift = shift;
            _ctrl = ctrl;
            _alt = alt;
            _altGr = altGr;
            
            // PrepareForSend runs before any key goes down and AfterSend after every key is up, on
            // both the one-shot path and the timer's release path.
            var send = _displayDocument.Application.Tools.SendKeysHandler;
            send.PrepareForSend(_key);
            PressKeys();
            if (continously)
            {
                _keyboardTimer.Enabled = true;
            }
            else
            {
                ReleaseKeys();
                send.AfterSend();
                _displayDocument = null;
            }
        }

        private void _keyboardTimer_Tick(object sender, EventArgs e)
        {
            if (Released)
            {
                // This path needs the document given to StartSimulateKeyboard to still be set,
                // since it is read before being cleared below.
                var send = _displayDocument.Application.Tools.SendKeysHandler;
                _keyboardTimer.Enabled = false;
                ReleaseKeys();
                send.AfterSend();
                _displayDocument = null;
                return;
            }

            byte scan = (byte)User.MapVirtualKey(_key, 0);
            // While the key is held, each tick sends only another key-down event for the main key,
            // with flag 1 (extended) and no key-up, imitating key repeat; the modifiers stay down
            // from PressKeys.
            User.keybd_event((byte)_key, scan, 1, 65535);
        }

        private void PressKeys()
        {
            byte scan = (byte)User.MapVirtualKey(_key, 0);
            // Modifiers go down before the main key. AltGr is pressed together with Ctrl, adding
            // Ctrl only when it was not already requested, and ReleaseKeys mirrors the same
            // condition so that no Ctrl stays down.
            if (_shift)
            {
                User.keybd_event(0x10, _scanShift, 0, 65535);
            }
            if (_ctrl)
            {
                User.keybd_event(0x11, _scanCtrl, 0, 65535);
            }
            if (_alt)
            {
                User.keybd_event(0xA4, _scanAlt, 0, 65535);
            }
            if (_altGr)
            {
                User.keybd_event(0xA5, _scanAltGr, 0, 65535);
                if (!_ctrl)
                {
                    User.keybd_event(0x11, _scanCtrl, 0, 65535);
                }
            }
            int isExtenedKey = KeyboardHelper.GetIsExtendedKey((byte)_key, _ctrl);
            User.keybd_event((byte)_key, scan, isExtenedKey, 65535);
        }

        private void ReleaseKeys()
        {
            byte scan = (byte)User.MapVirtualKey(_key, 0);
            int isExtenedKey = KeyboardHelper.GetIsExtendedKey((byte)_key, _ctrl);
            // Flag 0x2 marks a key-up. The main key is released first and then the modifiers,
            // reversing the press order. The extended-key flag is computed from the same inputs as
            // in PressKeys, so the down and up events match.
            User.keybd_event((byte)_key, scan, isExtenedKey | 0x2, 0);
            if (_shift)
            {
                User.keybd_event(0x10, _scanShift, 0x2, 0);
            }
            if (_ctrl)
            {
                User.keybd_event(0x11, _scanCtrl, 0x2, 0);
            }
            
            if (_alt)
            {
                User.keybd_event(0xA4, _scanAlt, 0x2, 0);
            }
            if (_altGr)
            {
                User.keybd_event(0xA5, _scanAltGr, 0x2, 0);
                if (!_ctrl)
                {
                    User.keybd_event(0x11, _scanCtrl, 0x2, 0);
                }
            }
        }


        #endregion

        #region Writes
        public void StartWrite(string text, VSCommunicatorLib.DisplayDocument displayDocument)
        {
            _displayDocument = displayDocument;
            _textToSend = text;
            Write();
            // Same start pattern as the text path: one write now, the first repeat after 500 ms,
            // then every 300 ms once the tick has lowered the interval.
            _messageWindowTimer.Interval = 500;
            _messageWindowTimer.Enabled = true;
        }

        private void _messageWindowTimer_Tick(object sender, System.EventArgs e)
        {
            if (!_lock)
            {
                _lock = true;
                _messageWindowTimer.Interval = 300;
                if (Released)
                {
                    _messageWindowTimer.Enabled = false;
                    _displayDocument = null;
                }
                else
                {
                    Write();
                }
                _lock = false;
            }
        }

        private void Write()
        {
            // Writes nothing when the document has been cleared or no message window is active;
            // after writing, the tool window is refreshed so the text shows.
            if (_displayDocument != null)
            {
                var messageWindow = _displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow;
                if (messageWindow != null)
                {
                    messageWindow.Write(_textToSend, "", "");
                    _displayDocument.Application.Tools.Window.Refresh();
                }
            }
        }
        #endregion

        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private IContainer components;
        private Timer _messageWindowTimer;
        private Timer _keyboardTimer;
        private Timer _mouseTimer;
        private Timer _sentTextTimer;
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._messageWindowTimer = new System.Windows.Forms.Timer(this.components);
            this._keyboardTimer = new System.Windows.Forms.Timer(this.components);
            this._mouseTimer = new System.Windows.Forms.Timer(this.components);
            this._sentTextTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // _messageWindowTimer
            // 
            this._messageWindowTimer.Tick += new System.EventHandler(this._messageWindowTimer_Tick);
            // 
            // _keyboardTimer
            // 
            this._keyboardTimer.Tick += new System.EventHandler(this._keyboardTimer_Tick);
            // 
            // _mouseTimer
            // 
            this._mouseTimer.Tick += new System.EventHandler(this._mouseTimer_Tick);
            // 
            // _sentTextTimer
            // 
            this._sentTextTimer.Interval = 200;
            this._sentTextTimer.Tick += new System.EventHandler(this._sentTextTimer_Tick);
            // 
            // DoContiuouslyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "DoContiuouslyDialog";
            this.Text = "DoContinuouslyDialog";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
