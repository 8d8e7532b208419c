/*
 * Settings dialog for the chat plugin. It lets the user pick a public network, log in and out, add
 * and remove contacts, and choose the sound for pending messages. The constructor fills the
 * network combo from the document, selects the network stored in settings, and sets the connection
 * controls by asking the document whether that network is logged in. Three Set methods switch the
 * controls between the offline, logging-in and online states, and the online one also rebuilds the
 * contact tree. Document-event handlers may run off the UI thread, so they marshal through
 * BeginInvoke before touching controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.ChatPlugin.Properties;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Audio;
using System.IO;

namespace LanriNia.Communicator.ChatPlugin.Forms
{
    public partial class Configure : OKCancleDialog
    {
        #region Private Members

        /// <summary>
        /// Source of networks, login state and contacts; every action in the dialog goes through
        /// it.
        /// </summary>
        private IChatDocument _chatDocument;
        /// <summary>
        /// Sound played by the Play button, kept in step with
        /// Settings.Default.SoundPathOnPendingMessage by the change and reset handlers.
        /// </summary>
        AudioItem _playerAudioItem;

        #endregion

        #region Public Properties

        /// <summary>
        /// Converts the combo's display text back to a NetworkType, so it relies on the converter
        /// turning each string back into the network it came from.
        /// </summary>
        public NetworkType ChoosedNetwork
        { get { return ToStringConvrter.StringToPublicNetwork(_publicNetworkCombo.Text); } }

        #endregion

        #region Contructors

        public Configure(IChatDocument document)
        {
            InitializeComponent();

            _chatDocument = document;

            // load the combo box
            foreach (NetworkType item in _chatDocument.SupportedNetworks)
            {
               _publicNetworkCombo.Items.Add(ToStringConvrter.PublicNetworkToString(item));
            }

            // The setting holds the network as a number and is cast back here.
            NetworkType type = (NetworkType)Settings.Default.NetworkType;
            // FindStringExact returns -1 when no item matches, which leaves the combo with no
            // selection.
            _publicNetworkCombo.SelectedIndex = _publicNetworkCombo.FindStringExact(ToStringConvrter.PublicNetworkToString(type));

            if (_chatDocument.IsLoggedIn(type))
            {
                SetIsConnected();
            }
            else
            {
                SetIsDisconnected();
            }

            // An empty path or a file that no longer exists falls back to the built-in sound
            // resource.
            string soundPath = Settings.Default.SoundPathOnPendingMessage;
            if (!soundPath.Equals("") && File.Exists(soundPath))
            {
                _playerAudioItem = new AudioItem(soundPath);
            }
            else
            {
                _playerAudioItem = new AudioItem(Resources.ec_verified1);
            }
        }

        #endregion

        #region Private Methods

        public delegate void UpdateGUIConnected(object sender, ConnectedEventArgs args);

        /// <summary>
        /// Redraws the whole tree instead of inserting the one added contact.
        /// </summary>
        private void _chatDocument_OnContactAdded(object sender, ContactEventArgs e)
        {          
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(RedrawContacts));
            }
            else
            {
                RedrawContacts();
            }            
        }

        /// <summary>
        /// The tree is redrawn even on failure, so it shows what the document actually holds.
        /// </summary>
        private void _chatDocument_OnAddContactFailed(object sender, ContactUsernameEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(RedrawContacts));
            }
            else
            {
                RedrawContacts();
            }
        }

        private void _chatDocument_OnContactRemoved(object sender, ContactEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(RedrawContacts));
            }
            else
            {
                RedrawContacts();
            }            
        }

        private void _chatDocument_OnConnectFailed(object sender, ConnectFailedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new UpdateGUINoArgs(OnConnectFailed));
            }
            else
            {
                OnConnectFailed();
            }
        }

        private void OnConnectFailed()
        {
            SetIsDisconnected();
        }

        private void _chatDocument_OnConnected(object sender, ConnectedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                // Queues this same handler on the UI thread with the original arguments; that
                // second call takes the else branch.
                BeginInvoke(new UpdateGUIConnected(_chatDocument_OnConnected), new Object[] { sender, e });
            }
            else
            {
                // Only public-network connections put the dialog into its online state.
                if ((e.Network != NetworkType.Private) && (e.Network != NetworkType.Skype))
                {
                    SetIsConnected();
                }
            }
        }

        #region Doc Event Methods

        public delegate void UpdateGUINoArgs();

        private void RedrawContacts()
        {
            // Clears first so that repeated redraws never duplicate nodes.
            _listContacts.Nodes.Clear();
            AddTreeNode();
        }

        private void AddTreeNode()
        {
            ContactList contactList = _chatDocument.AllContacts;
            // While the list is incomplete the tree stays empty until a later redraw.
            if (contactList.IsComplete)
            {
                foreach (Contact currentContact in contactList)
                {
                    TreeNode treeNode = new TreeNode();
                    treeNode.Text = currentContact.UserName;
                    // Tag keeps the Contact so that removal can read its network.
                    treeNode.Tag = currentContact;

                   _listContacts.Nodes.Add(treeNode);
                }
            }
        }
        #endregion Doc Event Methods

        #endregion

        #region Event Methods
        #region Addremove contact
        private void _addContact_Click(object sender, EventArgs e)
        {
            // The tree is not redrawn here; it changes only when the document reports the contact
            // as added or failed.
            AddContact add = new AddContact(_chatDocument);
            add.ShowDialog();
        }

        private void _removeContact_Click(object sender, EventArgs e)
        {
            // With nothing selected the click does nothing.
            if (_listContacts.SelectedNode != null)
            {
                if (CommunicatorMessageBox.Show(Resources.ChatPluginName, Resources.MessageAssertBeforeRemovingContact, VSCommunicatorLib.VsMsgBoxType.vsMsgBoxYesNo, VSCommunicatorLib.VsMsgBoxIcon.vsMsgBoxIconExclamation) == VSCommunicatorLib.VsMsgBoxResult.vsMsgBoxResultYes)
                {
                    // The name comes from the node text and the network from the Contact in its
                    // Tag.
                    _chatDocument.RemoveContact(_listContacts.SelectedNode.Text, ((Contact)_listContacts.SelectedNode.Tag).Network);
                }
            }
        }
        #endregion

        private void ChatSettings_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void _publicConnect_Click(object sender, EventArgs e)
        {
            string network = _chatDocument.PrivateUserName;
            NetworkType type = ToStringConvrter.StringToPublicNetwork(_publicNetworkCombo.Text);

            // Controls go to logging-in before the call; a false return reverts them at once,
            // while a true return leaves them waiting for the connected or connect-failed event.
            SetIsConnecting();
            if (!_chatDocument.LoggIn(_publicUserIdTextBox.Text, _publicUserPassTextBox.Text, type, true))
            {
                SetIsDisconnected();
            }            
        }

        private void SetIsDisconnected()
        {
            _publicConnect.Enabled = true;
            _publicDisconnect.Enabled = false;
            _disconnectedInfoLabel.Visible = true;
            _disconnectedInfoLabel.Text = Resources.Offline;
            _addContact.Enabled = false;
            _removeContact.Enabled = false;
            _connectionInfoPicture.Image = Resources.Offline1;
        }

        private void SetIsConnecting()
        {
            _publicConnect.Enabled = false;
            _publicDisconnect.Enabled = false;
            _disconnectedInfoLabel.Visible = true;
            _disconnectedInfoLabel.Text = Resources.LoggingIn;
            _addContact.Enabled = false;
            _removeContact.Enabled = false;
            _connectionInfoPicture.Image = Resources.LoggingIn1;
        }

        private void SetIsConnected()
        {
            _publicConnect.Enabled = false;
            _publicDisconnect.Enabled = true;
            _disconnectedInfoLabel.Visible = true;
            // Online is a format string that receives the document's public username.
            _disconnectedInfoLabel.Text = string.Format(Resources.Online, _chatDocument.PublicUserName);
            _addContact.Enabled = true;
            _removeContact.Enabled = true;
            _connectionInfoPicture.Image = Resources.Online1;
            RedrawContacts();
        }

        private void _playButton_Click(object sender, EventArgs e)
        {
            AudioHandlerSingleton.Instance.NotificationAudio.PlayFile(_playerAudioItem,false,false);

        }

        private void _changeButton_Click(object sender, EventArgs e)
        {
            if (_openSoundDialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the chosen path so the constructor loads the same sound when the dialog
                // next opens.
                Settings.Default.SoundPathOnPendingMessage = _openSoundDialog.FileName;
                _playerAudioItem = new AudioItem(_openSoundDialog.FileName);
            }
        }

        private void _resetButton_Click(object sender, EventArgs e)
        {
            // An empty path makes the constructor fall back to the built-in sound.
            Settings.Default.SoundPathOnPendingMessage = "";
            _playerAudioItem = new AudioItem(Resources.ec_verified1);
        }

        private void Configure_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        #endregion

        private void _publicDisconnect_Click(object sender, EventArgs e)
        {
            _chatDocument.LoggOut();
            // The dialog switches to offline straight after LoggOut without waiting for any event.
            SetIsDisconnected();
        }
    }
}
