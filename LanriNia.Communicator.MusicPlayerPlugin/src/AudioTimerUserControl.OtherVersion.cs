using System.Threading;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public partial class AudioTimerUserControl
	{
		private Thread _timerThread;
        private bool Terminate;
        public delegate void TimerTick();
        public event TimerTick tickEvent;

		public AudioTimerUserControl()
		{
			InitializeComponent();
			InitializeTimer();
		}

		// Initialize the timer thread
		private void InitializeTimer()
		{
            // As a background thread, a running tick loop does not keep the process alive on exit.
            _timerThread = new Thread(Tick);
            _timerThread.IsBackground = true;
            _timerThread.Name = "AudioTimerUserControl_Tick";
		}

		// Raises the tick event once a second until stopped
        private void Tick()
        {
            // Terminate is checked once per pass, so the thread can run up to one more second
            // after stop() before it ends.
            while (Terminate == false)
            {

                if (tickEvent != null)
                {
                    // Handlers run on this worker thread, not on the UI thread.
                    tickEvent();
                }
                Thread.Sleep(1000);
            }

        }

		// This function called by the center class to start the timer
        internal void start()
        {
            Terminate = false;
            if (_timerThread.IsAlive)
            {
                return;
            }
            if (_timerThread.ThreadState != ThreadState.Unstarted)
            {
                InitializeTimer();
            }
            _timerThread.Start();

        }

		// This function called by the center class to stop the timer
        internal void stop()
        {
            Terminate = true;
        }

        internal void close()
        {
        }

    }
}
