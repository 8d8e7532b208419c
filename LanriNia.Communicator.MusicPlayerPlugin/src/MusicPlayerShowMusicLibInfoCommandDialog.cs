/*
 * A CommandDialog that lets the user choose whether library info shows artists, albums or songs,
 * using three radio buttons built by InitializeComponent. CurrentSelection maps between the
 * checked button and a MusicLibInfoCommand value in both directions.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    public partial class MusicPlayerShowMusicLibInfoCommandDialog : CommandDialog
    {
        public MusicPlayerShowMusicLibInfoCommandDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Songs is the fallback when neither artist nor albums is checked; setting a value outside
        /// the three cases leaves the buttons unchanged.
        /// </summary>
        public MusicLibInfoCommand CurrentSelection
        {
            get
            {
                if (ShowArtist.Checked)
                    return MusicLibInfoCommand.ShowArtist;
                else if (ShowAlbums.Checked)
                    return MusicLibInfoCommand.ShowAlbum;
                else
                    return MusicLibInfoCommand.ShowSongs;
            }
            set
            {
                if (value == MusicLibInfoCommand.ShowAlbum)
                    ShowAlbums.Checked = true;
                else if (value == MusicLibInfoCommand.ShowArtist)
                    ShowArtist.Checked = true;
                else if (value == MusicLibInfoCommand.ShowSongs)
                    ShowSongs.Checked = true;
            }
        }
    }
}
