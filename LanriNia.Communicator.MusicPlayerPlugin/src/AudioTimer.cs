/*
 * Wraps an AudioTimerUserControl that is created on the first Start or Stop, and re-raises its
 * tick as tickEvent so callers listen here instead of on the control. Close acts only when the
 * control exists.
 */
using System.Windows.Forms;
namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class AudioTimer
    {
        public delegate void AudioTimerTimerTick();
        public event AudioTimerTimerTick tickEvent;
        private AudioTimerUserControl _audioTimerUserControl;

        private void InitTimer()
        {
            _audioTimerUserControl = new AudioTimerUserControl();
            // The control's tick goes to UpDateTimerButton, which only raises tickEvent.
            _audioTimerUserControl.tickEvent += new AudioTimerUserControl.TimerTick(UpDateTimerButton);
        }

        private void UpDateTimerButton()
        {
            tickEvent();
        }

        public void Start()
        {
            if (_audioTimerUserControl == null)
            {
                InitTimer();
            }
            _audioTimerUserControl.start();

        }

        public void Stop()
        {
            if (_audioTimerUserControl == null)
            {
                InitTimer();
            }
            _audioTimerUserControl.stop();
        }

        public void Close()
        {
            if (_audioTimerUserControl != null)
            {
                _audioTimerUserControl.close();
            }
        }
    }
}
