/*
 * Wraps a Windows Forms Timer in a form so that starting, stopping and tick notifications run on
 * the thread that owns that form. Start and Stop check InvokeRequired. When called from another
 * thread, they queue the work with BeginInvoke instead of touching the timer directly. Ticks are
 * forwarded the same way before Tick is raised through EventHelper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.Utilities.Forms
{
    public class ThreadSafeTimer : Form
    {
        private IContainer components;
        private Timer _windowTimer;

        public event EventHandler Tick;
        
        public int Interval
        {
            get
            {
                return _windowTimer.Interval;
            }
            set
            {
                _windowTimer.Interval = value;
            }
        }
        public ThreadSafeTimer()
        {
            InitializeComponent();
        }

        public void Start()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(StartTimerThreadSafe));
            }
            else
            {
                StartTimerThreadSafe();
            }
        }

        public void Stop()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(StopTimerThreadSafe));
            }
            else
            {
                StopTimerThreadSafe();
            }
        }

        /// <summary>
        /// Reads Enabled directly without marshalling, so from another thread it may not yet
        /// reflect a Start or Stop that is still queued through BeginInvoke.
        /// </summary>
        public bool IsRunning()
        {
            return _windowTimer.Enabled;
        }

        /// <summary>
        /// When called off the form's thread, Stop and Start are both queued through BeginInvoke in
        /// that order, so the stop runs before the start and the timer restarts from a fresh
        /// interval.
        /// </summary>
        public void Restart()
        {
            if (IsRunning())
            {
                Stop();
            }
            Start();
        }

        private void _windowTimer_Tick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(DoOnTick));
            }
            else
            {
                DoOnTick();
            }
        }
        private void DoOnTick()
        {
            EventHelper.Fire(Tick, this, EventArgs.Empty);
        }
        private void StartTimerThreadSafe()
        {
            _windowTimer.Start();
        }
        
        private void StopTimerThreadSafe()
        {
            _windowTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            _windowTimer = new Timer(components);
            SuspendLayout();
            // 
            // _windowTimer
            // 
            _windowTimer.Interval = 1000;
            _windowTimer.Tick += new EventHandler(_windowTimer_Tick);
            // 
            // ThreadSafeTimer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(292, 266);
            Name = "ThreadSafeTimer";
            Text = "ThreadSafeTimer";
            ResumeLayout(false);
        }
        
        public delegate void UpdateGUINoArgs();
    }
}
