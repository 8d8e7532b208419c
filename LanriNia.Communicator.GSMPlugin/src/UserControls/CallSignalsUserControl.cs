/*
 * Lets the user turn the incoming and outgoing ring sounds on or off, pick a sound file for each
 * and test-play it. The two check boxes and two read-only path boxes are data-bound to
 * Settings.Default, so their values flow into the settings as soon as a property changes.
 * EnableDisable makes each check box gate its own path box, browse button and play button; it runs
 * at construction and on every check change.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LanriNia.Communicator.Audio;
using LanriNia.Communicator.GSMPlugin.Properties;

#endregion

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class CallSignalsUserControl : UserControl
    {
        #region Public Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public CallSignalsUserControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the enabled state matches the checked values just
            // loaded from the settings.
            EnableDisable();
        }

        #endregion

        #region Private Methods

        #region Event Handlers

        private void PlayIncomingRingSignalCheckboxCheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        private void PlayOutgoingRingSignalCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            EnableDisable();
        }

        private void PlayIncomingRingSignalButtonClick(object sender, EventArgs e)
        {
            // An empty path means no file has been chosen, so nothing is played.
            if (_incommingRingSignalFile.Text != string.Empty)
            {
                AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_incommingRingSignalFile.Text, false, false);
            }
        }

        private void PlayOutgoingRingSignalButtonClick(object sender, EventArgs e)
        {
            if (_outgoingRingSignalFile.Text != string.Empty)
            {
                AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_outgoingRingSignalFile.Text, false, false);
            }
        }

        private void BrowseForIncomingRingSignalClick(object sender, EventArgs e)
        {
            var filepath = _incommingRingSignalFile.Text;
            // The current path is passed by ref as the starting value, and whatever
            // BrowseForSoundFile leaves in it is written back; the dialog starts in the user's
            // Music folder.
            SoundFileHelper.BrowseForSoundFile(ref filepath,
                                               Resources.BrowseForRinginSoundTitle,
                                               Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
               
            // Setting Text also updates the bound SoundFileOnRingIn setting, because the binding
            // updates on property change.
            _incommingRingSignalFile.Text = filepath;
        }

        private void BrowseForOutgoingRingSignalClick(object sender, EventArgs e)
        {
            var filepath = _outgoingRingSignalFile.Text;
            SoundFileHelper.BrowseForSoundFile(ref filepath,
                                               Resources.BrowseForRingoutSoundTitle,
                                               Environment.GetFolderPath(Environment.SpecialFolder.MyMusic));
            
            _outgoingRingSignalFile.Text = filepath;            
        }

        #endregion Event Handlers

        private void EnableDisable()
        {
            _incommingRingSignalFile.Enabled = _playIncomingRingSignalCheckbox.Checked;
            _playIncomingRingSignalButton.Enabled = _playIncomingRingSignalCheckbox.Checked;
            _browseForIncomingRingSignal.Enabled = _playIncomingRingSignalCheckbox.Checked;
            _outgoingRingSignalFile.Enabled = _playOutgoingRingSignalCheckBox.Checked;
            _playOutgoingRingSignalButton.Enabled = _playOutgoingRingSignalCheckBox.Checked;
            _browseForOutgoingRingSignal.Enabled = _playOutgoingRingSignalCheckBox.Checked;
        }

        #endregion Private Methods
    }
}
