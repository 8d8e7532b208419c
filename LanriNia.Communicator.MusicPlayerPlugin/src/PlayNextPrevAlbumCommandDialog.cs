/*
 * Command settings dialog with two radio buttons that choose whether to play the next or the
 * previous album, exposed as the integer PlayNextPrev.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;


namespace LanriNia.Communicator.MusicPlayerPlugin
{
    /// <summary>
    /// Settings which determine witch album which should be played.
    /// </summary>
    public partial class PlayNextPrevAlbumCommandDialog : CommandDialog
    {
        public PlayNextPrevAlbumCommandDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 1 means next and 2 means previous. The setter checks the next button for 1 and the
        /// previous button for any other value, so 0 or 3 both select previous.
        /// </summary>
        public int PlayNextPrev
        {
            get
            {
                if(_playNextRadioBtn.Checked)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            set
            {
                if (value == 1)
                {
                    _playNextRadioBtn.Checked = true;
                }
                else
                {
                    _playPrevRadioBtn.Checked = true;
                }
            }
        }
    }
}
