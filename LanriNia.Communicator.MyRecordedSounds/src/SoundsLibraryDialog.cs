/*
 * Shows the recorded .wav sounds in one library folder as a sorted list, lets the user play,
 * delete, rename or re-record the selected sound, and opens a wizard to record new ones. On load,
 * the dialog first initializes the embedded player and then fills the list. The same player slot 0
 * serves two jobs: it reads each selected file's duration and it plays sounds. Whether a sound is
 * playing is tracked both in _isPlayingSound and in the Play button's caption, and every action
 * re-reads the folder afterwards. The player wrapper is registered with the shared output-device
 * handler on load and removed on close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.MyRecordedSounds.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Win32;
using AudioDjStudio;

namespace LanriNia.Communicator.MyRecordedSounds
{
    public class SoundsLibraryDialog : Form
    {
        private const string FileExtension = ".wav";
        private const string FileFilter = "*.wav";
        /// <summary>
        /// Rebuilt from the folder on every FillSoundList call and bound to the list box, so a row
        /// index equals an index into this list.
        /// </summary>
        private List<RecordedSound> _sounds;
        private readonly string _libraryPath = string.Empty;
        /// <summary>
        /// Converts between a displayed sound name and its full path in _libraryPath with the .wav
        /// extension; every file operation goes through it.
        /// </summary>
        private readonly RecordedSoundFileNameCoder _nameCoder;
        /// <summary>
        /// Set by Play and cleared by CloseSound; HandleButtonState reads it to lock the editing
        /// buttons during playback.
        /// </summary>
        private bool _isPlayingSound;
        private readonly string _outputDeviceId;
        private readonly OutputDeviceType _deviceType;
        private readonly OutputDeviceBalance _outputDeviceBalance;

        /// <summary>
        /// Created in the Load handler, not the constructor, and kept so the same instance can be
        /// removed from the shared handler when the form closes.
        /// </summary>
        private AudioDjWrapper _mediaPlayer;

        private IContainer components;
        private Label label3;
        private Label label2;
        private Label label1;
        private ListBox listBox1;
        private Button _soundProperties;
        private Button _closeButton;
        private Button _exploreButton;
        private TextBox _nameTextBox;
        private TextBox _lastChangedTextBox;
        private TextBox _lengthTextBox;
        private Button _renameButton;
        private AudioDjStudio.AudioDjStudio audioDjStudio1;
        private Button _deleteSoundButton;
        private Button _playButton;
        private Button _recordButton;
        private Button _newSoundButton;
        private Button _refreshButton;

        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        private static extern int GetShortPathName(string longPath, StringBuilder shortPath, int bufferSize);

        /// <summary>
        /// Only stores the folder and output settings; the sound system and the list are set up
        /// later in SoundsLibraryDialogLoad.
        /// </summary>
        public SoundsLibraryDialog(string folderPath, string outputDeviceId, OutputDeviceType deviceType, OutputDeviceBalance outputDeviceBalance)
        {
            InitializeComponent();

            _libraryPath = folderPath;
            _nameCoder = new RecordedSoundFileNameCoder(folderPath, FileExtension);
            _outputDeviceId = outputDeviceId;
            _deviceType = deviceType;
            _outputDeviceBalance = outputDeviceBalance;
        }

        /// <summary>
        /// Lists each *.wav file in the folder, turns each file name into a display name through
        /// the name coder, sorts by that name and binds the result. Sorting uses the current
        /// culture's string comparison, so "alarm" comes before "Bell". Selecting index 0 raises
        /// SelectedIndexChanged, which also refreshes the text boxes and buttons. On an empty
        /// folder nothing is selected, and HandleButtonState disables the per-item buttons.
        /// </summary>
        private void FillSoundList()
        {
            _sounds = new List<RecordedSound>();

            DirectoryInfo myFolder = new DirectoryInfo(_libraryPath);
            FileInfo[] files = myFolder.GetFiles(FileFilter);
            foreach (FileInfo file in files)
            {
                _sounds.Add(new RecordedSound(_nameCoder.TextFromPath(file.Name), file.Name));
            }

            _sounds.Sort((p1,p2) => p1.SoundName.CompareTo(p2.SoundName));

            listBox1.DataSource = _sounds;
            listBox1.DisplayMember = "SoundName";
            listBox1.ValueMember = "SoundFullName";

            if (listBox1.Items.Count > 0)
            {
                listBox1.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns an empty string rather than null when no row is selected.
        /// </summary>
        private string SelectedSoundName
        {
            get
            {
                RecordedSound selectedSound = (RecordedSound)listBox1.SelectedItem;
                if(selectedSound != null)
                    return selectedSound.SoundName;

                return string.Empty;
            }
        }

        /// <summary>
        /// When the path holds a character above code 256, the Win32 short-name form is requested
        /// into a 255-character buffer and handed to the player instead. Any other path is returned
        /// unchanged.
        /// </summary>
        private static string GetUnicodeSafeString(string path)
        {
            string unicodeSafeString = path;
            if (ContainsNonAscii(path))
            {
                StringBuilder shortPath = new StringBuilder(255);
                GetShortPathName(path, shortPath, shortPath.Capacity);
                unicodeSafeString = shortPath.ToString();
            }
            return unicodeSafeString;
        }

        /// <summary>
        /// Scans the characters in order and stops at the first one whose code is above 256. A path
        /// made only of lower codes returns false.
        /// </summary>
        private static bool ContainsNonAscii(string path)
        {
            for (int i = 0; i < path.Length; i++)
            {
                if (path[i] > 256) return true;
            }
            return false;
        }

        /// <summary>
        /// Loads the selected file into player slot 0 only to read its duration, then closes that
        /// slot. Because playback uses the same slot, calling this during playback ends it and
        /// clears _isPlayingSound. If the file no longer exists, only the name box changes, and the
        /// length and date boxes keep their earlier values.
        /// </summary>
        private void UpdateTextBoxes()
        {
            if(listBox1.Items.Count > 0 && listBox1.SelectedIndex != -1)
            {
                string selectedSoundName = SelectedSoundName;

                _nameTextBox.Text = selectedSoundName;
                string selectedSoundPath = _nameCoder.PathFromText(selectedSoundName);

                if (File.Exists(selectedSoundPath))
                {
                    string audioPath = GetUnicodeSafeString(selectedSoundPath);

                    enumErrorCodes loadResult = audioDjStudio1.LoadSound(0, audioPath);

                    if (loadResult != enumErrorCodes.NoErrorOccurred)
                        ExceptionHandler.ShowErrorDialog(@"Failed loading song, UpdateTextBoxes");

                    var lengthString = audioDjStudio1.GetFormattedSoundDuration(0);
                    // Keeps only the first eight characters of the player's formatted duration. A
                    // shorter string is shown whole.
                    _lengthTextBox.Text = lengthString.Length > 8 ? lengthString.Substring(0,8) : lengthString;

                    // Shown as the file's last write time in the long date format of the current
                    // culture.
                    var lastWriteTime = File.GetLastWriteTime(selectedSoundPath);
                    _lastChangedTextBox.Text = lastWriteTime.ToLongDateString();

                    // Frees slot 0 again so that a later Play or Delete starts from a closed
                    // player.
                    CloseSound();
                }
            }
            else
            {
                _nameTextBox.Text = string.Empty;
                _lengthTextBox.Text = string.Empty;
                _lastChangedTextBox.Text = string.Empty;
            }
        }

        /// <summary>
        /// Also raises the player's SoundClosed event, whose handler resets the Play caption.
        /// </summary>
        private void CloseSound()
        {
            audioDjStudio1.CloseSound(0);
            _isPlayingSound = false;
        }

        /// <summary>
        /// InitSoundSystem must run before FillSoundList, because selecting the first row leads to
        /// UpdateTextBoxes, which loads a file into the player.
        /// </summary>
        private void SoundsLibraryDialogLoad(object sender, EventArgs e)
        {
            audioDjStudio1.InitSoundSystem(1, 0, 0, 0, 0);

            FillSoundList();
            UpdateTextBoxes();
            HandleButtonState();

            _mediaPlayer = new AudioDjWrapper(audioDjStudio1, AudioHandlerSingleton.Instance.OutputDeviceHandler);
            _mediaPlayer.SetOutputDeviceFromSettings(_deviceType, _outputDeviceId, _outputDeviceBalance);
            // Registers the wrapper with the shared output-device handler so that device changes
            // made elsewhere also reach this dialog's player, until the dialog closes.
            AudioHandlerSingleton.Instance.OutputDeviceHandler.AddDependentAudioDjWrapper(_mediaPlayer);
        }

        /// <summary>
        /// Undoes the registration made in the Load handler, so device changes no longer reach this
        /// dialog's player after it closes.
        /// </summary>
        private void SoundsLibraryDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            AudioHandlerSingleton.Instance.OutputDeviceHandler.RemoveDependentAudioDjWrapper(_mediaPlayer);
        }

        private void ListBox1SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTextBoxes();
            HandleButtonState();
        }

        /// <summary>
        /// Process.Start on a folder path opens the folder in the shell. Failures such as a missing
        /// folder are shown to the user instead of being thrown.
        /// </summary>
        private void ExploreButtonClick(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(_libraryPath);
            }
            catch (Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }
        }

        /// <summary>
        /// Starts the Windows Sound control panel through rundll32.
        /// </summary>
        private void SoundPropertiesClick(object sender, EventArgs e)
        {
            LanriNia.Communicator.Utilities.Win32.Shell.ShellExecute(new IntPtr(0), "open", "Rundll32.exe",
                                                      "shell32.dll,Control_RunDLL mmsys.cpl", "", 1);
        }

        /// <summary>
        /// The sound is closed first so that the player does not hold the file while it is deleted.
        /// </summary>
        private void DeleteButtonClick(object sender, EventArgs e)
        {
            CloseSound();

            if(listBox1.SelectedIndex != -1)
            {
                string selectedSoundName = SelectedSoundName;
                string pathToChek = _nameCoder.PathFromText(selectedSoundName);

                if(File.Exists(pathToChek))
                {
                    string realyDeleteSoundMessage = MyRecordedSoundsResource.RealyDeleteSound;
                    // The resource text marks the sound name with the placeholder %1%.
                    realyDeleteSoundMessage = realyDeleteSoundMessage.Replace("%1%", selectedSoundName);

                    DialogResult result =
                        MessageBox.Show(realyDeleteSoundMessage,
                                        MyRecordedSoundsResource.DeleteSoundMessangeBoxHeader,
                                        MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        File.Delete(pathToChek);

                        // Removes the item at the same index as the selected row, which is valid
                        // because the list box is bound to _sounds.
                        _sounds.RemoveAt(listBox1.SelectedIndex);

                        if (listBox1.SelectedIndex == listBox1.Items.Count - 1)
                            listBox1.SelectedIndex = listBox1.SelectedIndex - 1;

                        // A List<T> raises no change notifications, so the data source is cleared
                        // and set again to make the list box show the removal. The display and
                        // value members must then be set again.
                        listBox1.DataSource = null;
                        _sounds.Sort((p1, p2) => p1.SoundName.CompareTo(p2.SoundName));
                        listBox1.DataSource = _sounds;

                        listBox1.DisplayMember = "SoundName";
                        listBox1.ValueMember = "SoundFullName";
                        UpdateTextBoxes();
                    }
                }
            }
        }

        /// <summary>
        /// The button's caption is the play state: the Play text loads and starts the selected
        /// sound, and the Stop text stops and closes it. A load failure is reported, but PlaySound
        /// is still called.
        /// </summary>
        private void PlayButtonClick(object sender, EventArgs e)
        {
            if(listBox1.SelectedIndex != -1)
            {
                if (_playButton.Text.Equals(MyRecordedSoundsResource.Play))
                {
                    var selectedSoundName = SelectedSoundName;
                    string selectedSoundPath = _nameCoder.PathFromText(selectedSoundName);
                    var audioPath = GetUnicodeSafeString(selectedSoundPath);

                    enumErrorCodes loadResult = audioDjStudio1.LoadSound(0, audioPath);

                    if (loadResult != enumErrorCodes.NoErrorOccurred)
                        ExceptionHandler.ShowErrorDialog(@"Failed loading song, Play button clicked");

                    audioDjStudio1.PlaySound(0);
                    // Turning the caption into Stop and setting _isPlayingSound makes
                    // HandleButtonState leave only this button enabled.
                    _playButton.Text = MyRecordedSoundsResource.Stop;
                    _isPlayingSound = true;
                    HandleButtonState();
                }
                else if (_playButton.Text.Equals(MyRecordedSoundsResource.Stop))
                {
                    audioDjStudio1.StopSound(0);
                    CloseSound();

                    _playButton.Text = MyRecordedSoundsResource.Play;
                    HandleButtonState();
                }
            }
        }

        /// <summary>
        /// Runs for every CloseSound, including the one inside UpdateTextBoxes, so the caption
        /// returns to Play whenever slot 0 is closed.
        /// </summary>
        private void AudioDjStudio1SoundClosed(object sender, PlayerEventArgs e)
        {
            _playButton.Text = MyRecordedSoundsResource.Play;
        }

        /// <summary>
        /// After the user confirms the overwrite, the recording wizard opens directly at page 2
        /// with the selected name filled in. The list is reloaded only when the wizard returns OK.
        /// </summary>
        private void RecordButtonClick(object sender, EventArgs e)
        {
            if(listBox1.SelectedIndex != -1)
            {
                string realyOverWriteFileMessage = MyRecordedSoundsResource.RealyOverWriteFile;
                string selecedSoundName = SelectedSoundName;

                realyOverWriteFileMessage = realyOverWriteFileMessage.Replace("%1%", selecedSoundName);
                
                DialogResult result =
                    MessageBox.Show(realyOverWriteFileMessage,
                                    MyRecordedSoundsResource.OverWriteMessageBoxHeader,
                                    MessageBoxButtons.YesNo);

                if (result == DialogResult.Yes)
                {
                    RecordNewSound recordSound = new RecordNewSound(_libraryPath, _outputDeviceId, _deviceType, _outputDeviceBalance);
                    recordSound.SoundText = selecedSoundName;
                    recordSound.ShowWizardPage(2);
                    DialogResult fileNameDialog = recordSound.ShowDialog();

                    if (fileNameDialog == DialogResult.OK)
                    {
                        FillSoundList();
                        UpdateTextBoxes();
                    }
                }

            }
        }

        /// <summary>
        /// Any playback is closed before the rename. The rename dialog starts with the current
        /// name, and a move happens only when the dialog returns OK and reports a changed name.
        /// </summary>
        private void RenameButtonClick(object sender, EventArgs e)
        {
            CloseSound();
            
            if (listBox1.SelectedIndex != -1)
            {
                string selectedSoundName = SelectedSoundName;
                string selectedSoundPath = _nameCoder.PathFromText(selectedSoundName);

                RenameDialog renameDialog = new RenameDialog {OrginaleName = selectedSoundName};
                renameDialog._newNameTextBox.Text = selectedSoundName;
                DialogResult result = renameDialog.ShowDialog();

                if (result == DialogResult.OK && renameDialog.NameChanged)
                {
                    string newNameFromTextBox = renameDialog._newNameTextBox.Text;
                    string newPath = _nameCoder.PathFromText(newNameFromTextBox);

                    // When the new name maps to a file that already exists, a message is shown and
                    // the method returns, so that file is not touched.
                    if (File.Exists(newPath))
                    {
                        string soundAllreadyExistsMessage = MyRecordedSoundsResource.SoundAllreadyExsistsRename;
                        soundAllreadyExistsMessage = soundAllreadyExistsMessage.Replace("%1%", newNameFromTextBox);
                        MessageBox.Show(soundAllreadyExistsMessage,
                                        MyRecordedSoundsResource.SoundAllreadyExsistsErrorTitle,
                                        MessageBoxButtons.OK);
                        return;
                    }

                    try
                    {
                        File.Move(selectedSoundPath, newPath);
                    }
                    catch (Exception exception)
                    {
                        ExceptionHandler.ShowException(exception);
                    }

                    // Runs even after a failed move, so the list always shows the folder as it is
                    // now.
                    FillSoundList();
                    UpdateTextBoxes();

                }
            }
        }

        private void RefreshButtonClick(object sender, EventArgs e)
        {
            FillSoundList();
            UpdateTextBoxes();
        }

        /// <summary>
        /// Raised when playback reaches the end; it undoes the Play state the same way the Stop
        /// branch of PlayButtonClick does.
        /// </summary>
        private void AudioDjStudio1SoundDone(object sender, PlayerEventArgs e)
        {
            _playButton.Text = MyRecordedSoundsResource.Play;
            CloseSound();
            HandleButtonState();
        }

        /// <summary>
        /// Opens the wizard at page 1. The folder is re-read and the player closed whatever result
        /// the wizard returns.
        /// </summary>
        private void NewSoundButtonClick(object sender, EventArgs e)
        {
            RecordNewSound recordSound = new RecordNewSound(_libraryPath, _outputDeviceId, _deviceType, _outputDeviceBalance);
            if(listBox1.SelectedIndex != -1)
                recordSound.SoundText = string.Empty;

            recordSound.ShowWizardPage(1);
            recordSound.ShowDialog();

            CloseSound();
            FillSoundList();
            UpdateTextBoxes();
        }

        /// <summary>
        /// While a sound plays, only the Play/Stop button stays enabled. Otherwise New is always
        /// enabled, and Delete, Record, Rename and Play need a selected row.
        /// </summary>
        private void HandleButtonState()
        {
            if (_isPlayingSound)
            {
                _deleteSoundButton.Enabled = false;
                _recordButton.Enabled = false;
                _newSoundButton.Enabled = false;
                _renameButton.Enabled = false;
                _playButton.Enabled = true;
            }
            else
            {
                bool itemSelected = listBox1.SelectedIndex != -1;

                _deleteSoundButton.Enabled = itemSelected;
                _recordButton.Enabled = itemSelected;
                _renameButton.Enabled = itemSelected;
                _playButton.Enabled = itemSelected;
                _newSoundButton.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls from the form's resources and wires the events this class relies on:
        /// list selection, each button, the player's SoundDone and SoundClosed, and the form's Load
        /// and FormClosed. The close button is the CancelButton, so pressing Escape closes the
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SoundsLibraryDialog));
            label3 = new Label();
            label2 = new Label();
            label1 = new Label();
            listBox1 = new ListBox();
            _soundProperties = new Button();
            _closeButton = new Button();
            _exploreButton = new Button();
            _nameTextBox = new TextBox();
            _lastChangedTextBox = new TextBox();
            _lengthTextBox = new TextBox();
            _renameButton = new Button();
            audioDjStudio1 = new AudioDjStudio.AudioDjStudio();
            _deleteSoundButton = new Button();
            _playButton = new Button();
            _recordButton = new Button();
            _newSoundButton = new Button();
            _refreshButton = new Button();
            SuspendLayout();

            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";

            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";

            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";

            listBox1.FormattingEnabled = true;
            resources.ApplyResources(listBox1, "listBox1");
            listBox1.Name = "listBox1";
            listBox1.SelectedIndexChanged += ListBox1SelectedIndexChanged;

            resources.ApplyResources(_soundProperties, "_soundProperties");
            _soundProperties.Name = "_soundProperties";
            _soundProperties.UseVisualStyleBackColor = true;
            _soundProperties.Click += SoundPropertiesClick;

            _closeButton.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(_closeButton, "_closeButton");
            _closeButton.Name = "_closeButton";
            _closeButton.UseVisualStyleBackColor = true;

            resources.ApplyResources(_exploreButton, "_exploreButton");
            _exploreButton.Name = "_exploreButton";
            _exploreButton.UseVisualStyleBackColor = true;
            _exploreButton.Click += ExploreButtonClick;

            resources.ApplyResources(_nameTextBox, "_nameTextBox");
            _nameTextBox.Name = "_nameTextBox";
            _nameTextBox.TabStop = false;

            resources.ApplyResources(_lastChangedTextBox, "_lastChangedTextBox");
            _lastChangedTextBox.Name = "_lastChangedTextBox";
            _lastChangedTextBox.TabStop = false;

            resources.ApplyResources(_lengthTextBox, "_lengthTextBox");
            _lengthTextBox.Name = "_lengthTextBox";
            _lengthTextBox.TabStop = false;

            resources.ApplyResources(_renameButton, "_renameButton");
            _renameButton.Name = "_renameButton";
            _renameButton.UseVisualStyleBackColor = true;
            _renameButton.Click += RenameButtonClick;

            audioDjStudio1.Fader = (FaderObject)resources.GetObject("audioDjStudio1.Fader");
            resources.ApplyResources(audioDjStudio1, "audioDjStudio1");
            audioDjStudio1.Name = "audioDjStudio1";
            audioDjStudio1.SoundDone += AudioDjStudio1SoundDone;
            audioDjStudio1.SoundClosed += AudioDjStudio1SoundClosed;

            resources.ApplyResources(_deleteSoundButton, "_deleteSoundButton");
            _deleteSoundButton.Name = "_deleteSoundButton";
            _deleteSoundButton.UseVisualStyleBackColor = true;
            _deleteSoundButton.Click += DeleteButtonClick;

            resources.ApplyResources(_playButton, "_playButton");
            _playButton.Name = "_playButton";
            _playButton.UseVisualStyleBackColor = true;
            _playButton.Click += PlayButtonClick;

            resources.ApplyResources(_recordButton, "_recordButton");
            _recordButton.Name = "_recordButton";
            _recordButton.UseVisualStyleBackColor = true;
            _recordButton.Click += RecordButtonClick;

            resources.ApplyResources(_newSoundButton, "_newSoundButton");
            _newSoundButton.Name = "_newSoundButton";
            _newSoundButton.UseVisualStyleBackColor = true;
            _newSoundButton.Click += NewSoundButtonClick;

            resources.ApplyResources(_refreshButton, "_refreshButton");
            _refreshButton.Name = "_refreshButton";
            _refreshButton.UseVisualStyleBackColor = true;
            _refreshButton.Click += RefreshButtonClick;

            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = _closeButton;
            Controls.Add(_refreshButton);
            Controls.Add(_newSoundButton);
            Controls.Add(_recordButton);
            Controls.Add(_playButton);
            Controls.Add(_deleteSoundButton);
            Controls.Add(audioDjStudio1);
            Controls.Add(_renameButton);
            Controls.Add(_lengthTextBox);
            Controls.Add(_lastChangedTextBox);
            Controls.Add(_nameTextBox);
            Controls.Add(label3);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(listBox1);
            Controls.Add(_soundProperties);
            Controls.Add(_closeButton);
            Controls.Add(_exploreButton);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SoundsLibraryDialog";
            ShowInTaskbar = false;
            Load += SoundsLibraryDialogLoad;
            FormClosed += SoundsLibraryDialogFormClosed;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
