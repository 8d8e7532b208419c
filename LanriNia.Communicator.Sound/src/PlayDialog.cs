/*
 * A modal form that edits PlayCommand's settings: what to play (synthesized, recorded or file),
 * where the text comes from (the pressed button or custom text), and the wait and revert flags.
 * The constructor sets the controls from previously stored values, and the read-only properties
 * hand the user's choices back to PlayCommand.ShowDialog after the form closes. Every radio change
 * and every edit of the file box goes through EnableAndDisable, which leaves only the controls
 * that fit the current choice usable. The preview buttons call the document's speech controller
 * directly.
 */
namespace LanriNia.Communicator.Sound
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using VSCommunicatorLib;

	using LanriNia.Communicator.PluginUtilities;
	using LanriNia.Communicator.Utilities.Forms;

	/// <summary>
	/// Dialog for Playing sounds.
	/// </summary>
	public class PlayDialog : CommandDialog
	{
		/// <summary>
		/// Gives access to the application's speech controller for the previews and for embedding a
		/// chosen file.
		/// </summary>
		private DisplayDocument _document;

		private IContainer components;
		private RadioButton _buttonRadio;
		private RadioButton _speakCustomRadio;
		private TextBox _customText;
		private Button _pronounceButton;
		private RadioButton _fileRadio;
		private TextBox _fileText;
		private Button _browseButton;
		private Button _playButton;
		private Button _stopButton;
		private CheckBox _waitCheck;
		private CheckBox _revertCheck;
		private OpenFileDialog openFileDialog;
		private RadioButton _synthesizedRadio;
		private Panel panel1;
		private RadioButton _recordedRadio;
		private LabelWithDivider labelWithDivider1;
		private LabelWithDivider labelWithDivider2;
		private LabelWithDivider labelWithDivider3;

		/// <summary>
		/// Gets the type.
		/// </summary>
		/// <value>The type.</value>
		public PlayCommand.Type Type
		{
			// If neither synthesized nor recorded is checked the result is file, so file is also
			// reported when no type radio is checked.
			get
			{
				if (_synthesizedRadio.Checked)
					return PlayCommand.Type.synthesized;
				else
				{
					if (_recordedRadio.Checked)
						return PlayCommand.Type.recorded;
					else
						return PlayCommand.Type.file;
				}
			}
		}

		/// <summary>
		/// Gets the source.
		/// </summary>
		/// <value>The source.</value>
		public PlayCommand.Source Source
		{
			get 
			{
				if (_buttonRadio.Checked)
					return PlayCommand.Source.button;
				else
					return PlayCommand.Source.custom;
			}
		}

		/// <summary>
		/// Gets the parameter.
		/// </summary>
		/// <value>The parameter.</value>
		public string Parameter
		{
			// In file mode this is the file box. Otherwise it is the custom text box, even when
			// the button source is selected, so the caller has to decide whether to use it.
			get 
			{ 
				if (_fileRadio.Checked)
					return this._fileText.Text;
				else
					return this._customText.Text;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="PlayDialog"/> is wait.
		/// </summary>
		/// <value><c>true</c> if wait; otherwise, <c>false</c>.</value>
		public bool Wait
		{
			get { return _waitCheck.Checked; }
		}

		/// <summary>
		/// Gets a value indicating whether this <see cref="PlayDialog"/> is revert.
		/// </summary>
		/// <value><c>true</c> if revert; otherwise, <c>false</c>.</value>
		public bool Revert
		{
			get { return _revertCheck.Checked; }
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayDialog"/> class.
        /// </summary>
        /// <param name="document">The document.</param>
        public PlayDialog(DisplayDocument document, PlayCommand.Type previousType, PlayCommand.Source previousSource, string parameter, bool wait, bool revert)
		{
			// The controls must exist before the stored values are applied. The designer leaves
			// the button source radio checked.
			InitializeComponent();

			_document = document;

			
			// The type radios sit in panel1 and the source radios directly on the form, so each
			// group is exclusive on its own and both can be set. For the file type the source
			// radios keep the designer's state.
			switch (previousType)
			{
				case PlayCommand.Type.file:
					_fileRadio.Checked = true;
					this._fileText.Text = parameter;
					break;
				case PlayCommand.Type.recorded:
					_recordedRadio.Checked = true;
					if (previousSource == PlayCommand.Source.button)
					{
						_buttonRadio.Checked = true;
					}
					else
					{
						_speakCustomRadio.Checked = true;
						_customText.Text = parameter;
					}
					break;
				case PlayCommand.Type.synthesized:
					_synthesizedRadio.Checked = true;
					if (previousSource == PlayCommand.Source.button)
					{
						_buttonRadio.Checked = true;
					}
					else
					{
						_speakCustomRadio.Checked = true;
						_customText.Text = parameter;
					}
					break;
			}
			// The check boxes are only ever turned on here, so this relies on them starting
			// unchecked.
			if (wait)
			{
				_waitCheck.Checked = true;
			}
			if (revert)
			{
				_revertCheck.Checked = true;
			}

			// Checking radios above fires CheckedChanged, but this final call also sets the
			// control states when no radio changed.
			EnableAndDisable();

		}

		/// <summary>
		/// Enables the and disable.
		/// </summary>
		private void EnableAndDisable()
		{
			// Revert applies only to recorded sentences, and the file controls only to file mode,
			// where Play and Stop also need a path. The source radios and the custom text only
			// matter when text is spoken. For example, recorded with custom source enables revert,
			// the custom text and Pronounce, and disables the file controls.
			this._revertCheck.Enabled = _recordedRadio.Checked;

			this._fileText.Enabled = _fileRadio.Checked;
			this._browseButton.Enabled = _fileRadio.Checked;
			this._playButton.Enabled = _fileRadio.Checked && _fileText.Text != "";
			this._stopButton.Enabled = _fileRadio.Checked && _fileText.Text != "";

			this._buttonRadio.Enabled = !_fileRadio.Checked;
			this._speakCustomRadio.Enabled = !_fileRadio.Checked;

			this._pronounceButton.Enabled = _speakCustomRadio.Checked && !_fileRadio.Checked;

			this._customText.Enabled = _speakCustomRadio.Checked && !_fileRadio.Checked;
		}

		private void _browseButton_Click(object sender, EventArgs e)
		{
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this._fileText.Text = openFileDialog.FileName;
			}
		}

		private void _synthesizedRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _recordedRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _fileRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _buttonRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _speakCustomRadio_CheckedChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		private void _playButton_Click(object sender, EventArgs e)
		{
			_document.Application.Tools.SpeechController.PlaySoundFile(_fileText.Text, false, false);
		}

		private void _stopButton_Click(object sender, EventArgs e)
		{
			_document.Application.Tools.SpeechController.StopPlayback();
		}

		/// <summary>
		/// Previews the custom text without waiting. Synthesized speech is spoken; otherwise the
		/// text is played as a recorded sentence with the revert argument matching the Revert check
		/// box. Pronounce is disabled in file mode, so the else branch runs for recorded.
		/// </summary>
		private void _pronounceButton_Click(object sender, EventArgs e)
		{
			if (_synthesizedRadio.Checked)
			{
				_document.Application.Tools.SpeechController.SpeakSentence(_customText.Text, false);
			}
			else
			{
				if (!this._revertCheck.Checked)
				{
					_document.Application.Tools.SpeechController.PlaySentence( _customText.Text, false, false);
				}
				else
				{
					if (_recordedRadio.Checked || _revertCheck.Checked)
					{
						_document.Application.Tools.SpeechController.PlaySentence(_customText.Text, true, false);
					}
				}
			}
		}

		/// <summary>
		/// Runs on the OK click, before PlayCommand.ShowDialog reads Parameter, so the stored
		/// parameter becomes the path returned by EmbedSoundFile instead of the one typed or
		/// browsed. An empty file box is left unchanged for the caller to reject.
		/// </summary>
		private void _okButton_Click(object sender, EventArgs e)
		{
			if (_fileRadio.Checked && (_fileText.Text.Length > 0))
			{
				_fileText.Text = _document.Application.Tools.SpeechController.EmbedSoundFile(_fileText.Text);
			}
		}

		private void _fileText_TextChanged(object sender, EventArgs e)
		{
			EnableAndDisable();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The source radios are added to the form, while the type radios, the
		/// file controls and the revert box go into panel1, which keeps the two radio groups
		/// independent. The SetChildIndex calls set the z-order, including that of the base class's
		/// OK and Cancel buttons.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PlayDialog));
			this._buttonRadio = new RadioButton();
			this._speakCustomRadio = new RadioButton();
			this._customText = new TextBox();
			this._pronounceButton = new Button();
			this._fileRadio = new RadioButton();
			this._fileText = new TextBox();
			this._browseButton = new Button();
			this._playButton = new Button();
			this._stopButton = new Button();
			this._waitCheck = new CheckBox();
			this._revertCheck = new CheckBox();
			this.openFileDialog = new OpenFileDialog();
			this._synthesizedRadio = new RadioButton();
			this.panel1 = new Panel();
			this._recordedRadio = new RadioButton();
			this.labelWithDivider1 = new LabelWithDivider();
			this.labelWithDivider2 = new LabelWithDivider();
			this.labelWithDivider3 = new LabelWithDivider();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			// 
			// _okButton
			// 
			resources.ApplyResources(this._okButton, "_okButton");
			this._okButton.Click += new EventHandler(this._okButton_Click);
			// 
			// _buttonRadio
			// 
			this._buttonRadio.Checked = true;
			resources.ApplyResources(this._buttonRadio, "_buttonRadio");
			this._buttonRadio.Name = "_buttonRadio";
			this._buttonRadio.TabStop = true;
			this._buttonRadio.UseVisualStyleBackColor = true;
			this._buttonRadio.CheckedChanged += new EventHandler(this._buttonRadio_CheckedChanged);
			// 
			// _speakCustomRadio
			// 
			resources.ApplyResources(this._speakCustomRadio, "_speakCustomRadio");
			this._speakCustomRadio.Name = "_speakCustomRadio";
			this._speakCustomRadio.UseVisualStyleBackColor = true;
			this._speakCustomRadio.CheckedChanged += new EventHandler(this._speakCustomRadio_CheckedChanged);
			// 
			// _customText
			// 
			resources.ApplyResources(this._customText, "_customText");
			this._customText.Name = "_customText";
			// 
			// _pronounceButton
			// 
			resources.ApplyResources(this._pronounceButton, "_pronounceButton");
			this._pronounceButton.Name = "_pronounceButton";
			this._pronounceButton.UseVisualStyleBackColor = true;
			this._pronounceButton.Click += new EventHandler(this._pronounceButton_Click);
			// 
			// _fileRadio
			// 
			resources.ApplyResources(this._fileRadio, "_fileRadio");
			this._fileRadio.Name = "_fileRadio";
			this._fileRadio.TabStop = true;
			this._fileRadio.UseVisualStyleBackColor = true;
			this._fileRadio.CheckedChanged += new EventHandler(this._fileRadio_CheckedChanged);
			// 
			// _fileText
			// 
			resources.ApplyResources(this._fileText, "_fileText");
			this._fileText.Name = "_fileText";
			this._fileText.TextChanged += new EventHandler(this._fileText_TextChanged);
			// 
			// _browseButton
			// 
			resources.ApplyResources(this._browseButton, "_browseButton");
			this._browseButton.Name = "_browseButton";
			this._browseButton.UseVisualStyleBackColor = true;
			this._browseButton.Click += new EventHandler(this._browseButton_Click);
			// 
			// _playButton
			// 
			resources.ApplyResources(this._playButton, "_playButton");
			this._playButton.Name = "_playButton";
			this._playButton.UseVisualStyleBackColor = true;
			this._playButton.Click += new EventHandler(this._playButton_Click);
			// 
			// _stopButton
			// 
			resources.ApplyResources(this._stopButton, "_stopButton");
			this._stopButton.Name = "_stopButton";
			this._stopButton.UseVisualStyleBackColor = true;
			this._stopButton.Click += new EventHandler(this._stopButton_Click);
			// 
			// _waitCheck
			// 
			resources.ApplyResources(this._waitCheck, "_waitCheck");
			this._waitCheck.Name = "_waitCheck";
			this._waitCheck.UseVisualStyleBackColor = true;
			// 
			// _revertCheck
			// 
			resources.ApplyResources(this._revertCheck, "_revertCheck");
			this._revertCheck.Name = "_revertCheck";
			this._revertCheck.UseVisualStyleBackColor = true;
			// 
			// openFileDialog
			// 
			this.openFileDialog.AddExtension = false;
			resources.ApplyResources(this.openFileDialog, "openFileDialog");
			// 
			// _synthesizedRadio
			// 
			resources.ApplyResources(this._synthesizedRadio, "_synthesizedRadio");
			this._synthesizedRadio.Name = "_synthesizedRadio";
			this._synthesizedRadio.TabStop = true;
			this._synthesizedRadio.UseVisualStyleBackColor = true;
			this._synthesizedRadio.CheckedChanged += new EventHandler(this._synthesizedRadio_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._recordedRadio);
			this.panel1.Controls.Add(this._revertCheck);
			this.panel1.Controls.Add(this._stopButton);
			this.panel1.Controls.Add(this._synthesizedRadio);
			this.panel1.Controls.Add(this._playButton);
			this.panel1.Controls.Add(this._fileRadio);
			this.panel1.Controls.Add(this._browseButton);
			this.panel1.Controls.Add(this._fileText);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// _recordedRadio
			// 
			resources.ApplyResources(this._recordedRadio, "_recordedRadio");
			this._recordedRadio.Name = "_recordedRadio";
			this._recordedRadio.TabStop = true;
			this._recordedRadio.UseVisualStyleBackColor = true;
			this._recordedRadio.CheckedChanged += new EventHandler(this._recordedRadio_CheckedChanged);
			// 
			// labelWithDivider1
			// 
			this.labelWithDivider1.ForeColor = Color.FromArgb(0, 0, 0);
			this.labelWithDivider1.Gap = 10;
			resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
			this.labelWithDivider1.Name = "labelWithDivider1";
			// 
			// labelWithDivider2
			// 
			this.labelWithDivider2.ForeColor = Color.FromArgb(0, 0, 0);
			this.labelWithDivider2.Gap = 10;
			resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
			this.labelWithDivider2.Name = "labelWithDivider2";
			// 
			// labelWithDivider3
			// 
			this.labelWithDivider3.ForeColor = Color.FromArgb(0, 0, 0);
			this.labelWithDivider3.Gap = 10;
			resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
			this.labelWithDivider3.Name = "labelWithDivider3";
			// 
			// PlayDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.labelWithDivider3);
			this.Controls.Add(this.labelWithDivider2);
			this.Controls.Add(this.labelWithDivider1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this._waitCheck);
			this.Controls.Add(this._pronounceButton);
			this.Controls.Add(this._customText);
			this.Controls.Add(this._speakCustomRadio);
			this.Controls.Add(this._buttonRadio);
			this.Name = "PlayDialog";
			this.Controls.SetChildIndex(this._buttonRadio, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._speakCustomRadio, 0);
			this.Controls.SetChildIndex(this._customText, 0);
			this.Controls.SetChildIndex(this._pronounceButton, 0);
			this.Controls.SetChildIndex(this._waitCheck, 0);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.labelWithDivider1, 0);
			this.Controls.SetChildIndex(this.labelWithDivider2, 0);
			this.Controls.SetChildIndex(this.labelWithDivider3, 0);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
