/*
 * Wraps a Windows Forms timer set in the designer to a 1000 ms interval and raises tickEvent on
 * each tick, while callers switch it on and off with start and stop and release it with close.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
        /// <summary>
        /// Summary description for AudioTimer.
        /// </summary>
        public partial class AudioTimerUserControl : System.Windows.Forms.UserControl
        {
                public delegate void TimerTick();
                public event TimerTick tickEvent;

                public AudioTimerUserControl()
                {
                    InitializeComponent();
                }
	
                /// <summary>
                /// Runs on the UI thread like any Windows Forms timer tick, so tickEvent handlers
                /// can touch controls directly.
                /// </summary>
                private void timer1_Tick(object sender, System.EventArgs e)
                {
                    tickEvent();
                }

                /// <summary>
                /// Clearing Enabled pauses ticks without disposing the timer, so start can resume
                /// them.
                /// </summary>
                public void stop() { AudioTimer.Enabled = false; }
                public void start() { AudioTimer.Enabled = true; }
                public void close() { AudioTimer.Dispose(); }

        }
}
