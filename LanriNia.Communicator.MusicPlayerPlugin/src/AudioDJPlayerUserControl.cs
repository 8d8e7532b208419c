/*
 * Hosts the audio player component built in the designer, exposes it through Audio, and turns its
 * load-finished and playback-finished notifications into the argument-free loaded and next events.
 */
using System.Windows.Forms;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public partial class AudioDJPlayerUserControl : UserControl
    {
        public AudioDJPlayerUserControl()
        {
            InitializeComponent();
        }

        public AudioDjStudio.AudioDjStudio Audio { get { return audioDjStudio; } }

        public delegate void SongLoaded();
        public event SongLoaded loaded;

        public delegate void SongNext();
        public event SongNext next;

        /// <summary>
        /// Wired in the designer to SoundLoaded; the event arguments are dropped, so subscribers
        /// learn only that a load finished.
        /// </summary>
        private void audioDjStudio1_SoundLoaded(object sender, AudioDjStudio.SoundLoadedEventArgs e)
        {
            loaded();
        }

        /// <summary>
        /// Wired to SoundDone, so next is raised each time the current sound ends.
        /// </summary>
        private void audioDjStudio1_SoundDone(object sender, AudioDjStudio.PlayerEventArgs e)
        {
            next();
        }
    }
}
