/*
 * Runs a three-page wizard for recording a named sound into a folder: page 1 takes the name, page
 * 2 handles the recording and page 3 confirms it. _activePage and _soundText are the shared state,
 * and ShowWizardPage shows one page and sets the navigation buttons from them. Next on page 1
 * first warns when a file for the name already exists. Next on page 3 saves through page 2 and
 * restarts at page 1, while Finish saves and closes with DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.MyRecordedSounds.Properties;
using LanriNia.Communicator.Utilities;
using File = System.IO.File;

namespace LanriNia.Communicator.MyRecordedSounds
{
	public class RecordNewSound : Form
	{
		#region Constructors
        private string _soundText = String.Empty;
        private readonly string _libraryPath = String.Empty;
		
		public RecordNewSound(string folderPath, string outputDeviceId,OutputDeviceType deviceType, OutputDeviceBalance balance)
		{
			InitializeComponent();

			_libraryPath = folderPath;
			// The coder maps the typed name to a .wav path in the library folder for the existence
			// checks on pages 1 and 2.
			_nameCoder = new RecordedSoundFileNameCoder(_libraryPath, FileExtension);
			
			// 
			// _wp1
			// 
			_wp1 = new WizardPage1();
            // Pages are built here rather than by the designer and stay hidden until
            // ShowWizardPage picks one.
            _wp1.Visible = false;
            _wp1.Size = new System.Drawing.Size(552,331);			
			
			_wp1.NameChanged += SoundNameChanged;
			// 
			// _wp2
			// 
			_wp2 = new WizardPage2(this,_nameCoder,outputDeviceId,deviceType,balance);
            _wp2.Visible = false;
			_wp2.Size = new System.Drawing.Size(552,331);
            

			// 
			// _wp3
			// 
			_wp3 = new WizardPage3();
			_wp3.Visible = false;	
			_wp3.Size = new System.Drawing.Size(552,331);
			

			Controls.Add(_wp1);
			Controls.Add(_wp2);
			Controls.Add(_wp3);
		}

        public string SoundText
	    {
            get { return _soundText; }
	        set
	        {
	            // Only a changed value reruns SoundNameChanged; before any page is shown
	            // _activePage is 0, so Next stays disabled.
	            if(_soundText != value)
	            {
	                _soundText = value;
	                SoundNameChanged(_soundText);
	            }
	        }
	    }

	    #endregion


		#region Public Functions
		public void Next()
		{
			if (_activePage == 3)
			{
				// The take is saved, the name is cleared in the field and in page 1's text box,
				// and the wizard restarts on page 1 for another sound.
				_wp2.Save();	
				_soundText = String.Empty;	
				_wp1._songNameTextBox.Text = String.Empty;	
				ShowWizardPage(1);			
			}
			else
			{
				ShowWizardPage(_activePage + 1);			
			}
		}

		public void Prev()
		{
			if (_activePage > 1)
			{
				ShowWizardPage(_activePage - 1);
			}
		}

		public void ShowWizardPage(int pageNr)
		{
			// The page number is stored before the checks, so an unknown number still hides every
			// page and then shows the error dialog.
			_activePage = pageNr;

			_wp1.Visible = false;
			_wp2.Visible = false;
			_wp3.Visible = false;

			if (_activePage == 1)
			{
				_wp1.Visible = true;
				_wp1.TabIndex = 0;
				_wp1._songNameTextBox.TabIndex = 0;

				_wp1.Focus();
				_wp1._songNameTextBox.Focus();

				_backButton.Enabled = false;
				_finishButton.Enabled = false;
				_wp1._songNameTextBox.Text = _soundText;
                SoundNameChanged(_soundText);
			}
			else if (_activePage == 2)
			{
				_wp2.Visible = true;

				_backButton.Enabled = true;
				_finishButton.Enabled = false;
				
				string recordFilePath = _nameCoder.PathFromText(_soundText);

				// Next and Finish are enabled only once a file for the current name exists in the
				// folder.
				if (File.Exists(recordFilePath))
				{
					_nextButton.Enabled = true;
					_finishButton.Enabled = true;
				}
				else
				{
					_nextButton.Enabled = false;
					_finishButton.Enabled = false;
				}
                _wp2.UpdateTextBoxes(_soundText);
            }
			else if (_activePage == 3)
			{
				_wp3.Visible = true;

				_backButton.Enabled = true;
				_nextButton.Enabled = true;
				_finishButton.Enabled = true;

				var displayText = MyRecordedSoundsResource.SoundAdded;
                displayText = displayText.Replace("%1%", _soundText);
				_wp3._soundNameAddedLable.Text = displayText;
			}
			else
			{
				ExceptionHandler.ShowErrorDialog("Wrong wizard page");
			}
		}

		public void SoundNameChanged(String soundText)
		{
		    _soundText = soundText;
            // For example, on page 1 the name "Hello" enables Next, while an empty name, or any
            // name on another page, disables it.
            if (_soundText.Length > 0 && _activePage == 1)
			{
				_nextButton.Enabled = true;
			}
			else
			{
				_nextButton.Enabled = false;
			}
		}

		internal void EnableNavigationButtons(RecordNewSoundNavigationButtons buttons)
		{
			// Each button is enabled only if its flag is set; passing Back | Cancel enables those
			// two and disables Next and Finish.
			_backButton.Enabled = ((buttons & RecordNewSoundNavigationButtons.Back) == RecordNewSoundNavigationButtons.Back);
			_nextButton.Enabled = ((buttons & RecordNewSoundNavigationButtons.Next) == RecordNewSoundNavigationButtons.Next);
			_finishButton.Enabled = ((buttons & RecordNewSoundNavigationButtons.Finish) == RecordNewSoundNavigationButtons.Finish);
			_cancelButton.Enabled = ((buttons & RecordNewSoundNavigationButtons.Cancel) == RecordNewSoundNavigationButtons.Cancel);
		}
		#endregion



		#region Events
		private void NextButtonClick(object sender, EventArgs e)
		{
			Boolean nextPage = true;

			if (_activePage == 1)
			{
				string soundPath = _nameCoder.PathFromText(_soundText);
				// An existing recording can be overwritten only by answering Yes; No keeps the
				// wizard on page 1.
				if (File.Exists(soundPath))
				{
					var displayText = MyRecordedSoundsResource.SoundAllreadyExsists;
                    displayText = displayText.Replace("%1%", _soundText + FileExtension);

					DialogResult result = MessageBox.Show(displayText, MyRecordedSoundsResource.SoundAllreadyExsistsErrorTitle, MessageBoxButtons.YesNo);

					if (result != DialogResult.Yes)
					{
						nextPage = false;
					}
				}
			}

			if (nextPage)
			{						
				Next();
			}
		}

		private void BackButtonClick(object sender, EventArgs e)
		{
			Prev();
		}

		private void FinishButtonClick(Object sender, System.EventArgs e)
		{
			// Finish saves through page 2; the button's DialogResult.OK then closes the modal
			// form.
			_wp2.Save();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordNewSound));
			this._nextButton = new System.Windows.Forms.Button();
			this._backButton = new System.Windows.Forms.Button();
			this._finishButton = new System.Windows.Forms.Button();
			this._cancelButton = new System.Windows.Forms.Button();
			this.line1 = new LanriNia.Communicator.Utilities.Forms.HorizontalLine();
			this.SuspendLayout();
			// 
			// _nextButton
			// 
			resources.ApplyResources(this._nextButton, "_nextButton");
			this._nextButton.Name = "_nextButton";
			this._nextButton.UseVisualStyleBackColor = true;
			this._nextButton.Click += new System.EventHandler(this.NextButtonClick);
			// 
			// _backButton
			// 
			resources.ApplyResources(this._backButton, "_backButton");
			this._backButton.Name = "_backButton";
			this._backButton.UseVisualStyleBackColor = true;
			this._backButton.Click += new System.EventHandler(this.BackButtonClick);
			// 
			// _finishButton
			// 
			this._finishButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this._finishButton, "_finishButton");
			this._finishButton.Name = "_finishButton";
			this._finishButton.UseVisualStyleBackColor = true;
			this._finishButton.Click += new System.EventHandler(this.FinishButtonClick);
			// 
			// _cancelButton
			// 
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.UseVisualStyleBackColor = true;
			// 
			// line1
			// 
			resources.ApplyResources(this.line1, "line1");
			this.line1.Name = "line1";
			// 
			// RecordNewSound
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._cancelButton;
			this.Controls.Add(this.line1);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._finishButton);
			this.Controls.Add(this._backButton);
			this.Controls.Add(this._nextButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RecordNewSound";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _nextButton;
		private System.Windows.Forms.Button _backButton;
		private System.Windows.Forms.Button _finishButton;
		private Utilities.Forms.HorizontalLine line1;
		private System.Windows.Forms.Button _cancelButton;
		#endregion

		/// <summary>
		/// Shared by the name coder and the overwrite warning text.
		/// </summary>
		private const string FileExtension = ".wav";
        private readonly WizardPage1 _wp1;
        private readonly WizardPage2 _wp2;
        private readonly WizardPage3 _wp3;
        /// <summary>
        /// 1 to 3 for the visible page; 0 until ShowWizardPage first runs.
        /// </summary>
        private int _activePage;
		private readonly RecordedSoundFileNameCoder _nameCoder;
	}
}
