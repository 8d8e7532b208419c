/*
 * Raises the static ClockTick event about once a minute. A one-second Windows Forms timer compares
 * the current minute with the minute seen on the previous tick and fires the event only when they
 * differ. StartClock and StopClock switch the timer and the IsRuning flag together. Because the
 * event is static, subscribers hear ticks from any running instance.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.CalendarPlugin
{
    public class ClockTimer : Form
    {
        public delegate void ClockTickDoc();
        public static event ClockTickDoc ClockTick;

        System.ComponentModel.IContainer components;

        int _newMinute = 1;
        int _oldMinute;
        readonly Timer _clockTimer;
        bool _isRuning;

        public ClockTimer()
        {
            InitializeComponent();
            _clockTimer = new Timer {Interval = 1000};
            _clockTimer.Tick += Timer_Tick;
        }

        public bool IsRuning
        {
            get { return _isRuning; }
        }

        public void StartClock()
        {
            _clockTimer.Enabled = true;
            _isRuning = true;
        }

        public void StopClock()
        {
            _clockTimer.Enabled = false;
            _isRuning = false;
        }

        public void Timer_Tick(object sender, System.EventArgs eArgs)
        {
            // Ticks from any other sender are ignored, so only this instance's own timer moves the
            // minute tracking.
            if (sender == _clockTimer)
            {
                _newMinute = System.DateTime.Now.Minute;
                // _oldMinute starts at 0, so a first tick at 10:25 fires at once (25 != 0), while
                // a first tick at 10:00 waits until 10:01.
                if (_newMinute != _oldMinute)
                {
                    // Copying the delegate to a local before the null check keeps a handler
                    // removed between the check and the call from causing a null call.
                    ClockTickDoc handler = ClockTick;
                    if (handler != null)
                    {
                        handler();
                    }
                }

                _oldMinute = _newMinute;
            }
        }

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

        void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            SuspendLayout();
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 266);
            Name = "ClockTimer";
            Text = "ClockTimer";
            ResumeLayout(false);
        }
    }
}
