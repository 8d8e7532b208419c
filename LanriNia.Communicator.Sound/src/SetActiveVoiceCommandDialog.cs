/*
 * Lists the text-to-speech voices from the audio handler singleton in a drop-down list so the user
 * can pick one. Before the dialog loads, the caller sets Voice to the stored voice, or to null
 * when it is unavailable, and sets VoiceNiceName. When no stored voice is given, the load handler
 * adds a placeholder entry naming it as not available and selects it, and OK stays disabled while
 * the placeholder is selected.
 */
namespace LanriNia.Communicator.Sound
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LanriNia.Communicator.Audio.TTS;
	using LanriNia.Communicator.PluginBase;
	using LanriNia.Communicator.PluginUtilities;
	using LanriNia.Communicator.Audio;

	using VSCommunicatorLib;
	using LanriNia.Communicator.Sound.Properties;

	/// <summary>
	/// Dialog for the Set active voice command. 
	/// </summary>
	public class SetActiveVoiceCommandDialog : CommandDialog
	{
		private DisplayDocument _dispDoc;
		/// <summary>
		/// Read only in the load handler, to choose the first selection.
		/// </summary>
		TtsVoice _selectedVoice;
		private IContainer components;
		private ComboBox _voiceComboBox;
		private Label label1;
		/// <summary>
		/// Stays -1 until a placeholder is added, then holds the placeholder's index.
		/// </summary>
		int _unavailableVoice = -1;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetActiveVoiceCommandDialog"/> class.
		/// </summary>
		/// <param name="dispDoc">The disp doc.</param>
		public SetActiveVoiceCommandDialog(DisplayDocument dispDoc)
		{
			InitializeComponent();

			_dispDoc = dispDoc;
		}

		/// <summary>
		/// Gets the voice.
		/// </summary>
		/// <value>The voice.</value>
		internal TtsVoice Voice
		{
			// The getter and setter use different storage: the setter only records which voice to
			// preselect at load, and the getter returns the combo box's current item. OK is
			// disabled while the placeholder string is selected, so after OK the item is a
			// TtsVoice.
			get { return (TtsVoice) this._voiceComboBox.SelectedItem; }
			set { _selectedVoice = value; }
		}
		
		internal string VoiceNiceName
		{
			get;
			set;
		}

		private void SetActiveVoiceCommandDialog_Load(object sender, EventArgs e)
		{
			List<Audio.TTS.TtsVoice> voices = AudioHandlerSingleton.Instance.GetVoiceCollection();

			foreach (Audio.TTS.TtsVoice v in voices)
			{
				this._voiceComboBox.Items.Add(v);
			}

			// Display or select the stored voice (it can eventually not be available)
			if (_selectedVoice != null)
				this._voiceComboBox.SelectedItem = _selectedVoice;
			else
			{
				// Items.Add returns the new item's index. Selecting that item raises
				// SelectedIndexChanged, which disables OK.
				_unavailableVoice = this._voiceComboBox.Items.Add(this.VoiceNiceName + " (" + SoundResources.NotAvailable + ")");
				this._voiceComboBox.SelectedIndex = this._unavailableVoice;
			}


		}

		private void _voiceComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this._voiceComboBox.SelectedIndex == this._unavailableVoice)
				this._okButton.Enabled = false;
			else
				this._okButton.Enabled = true;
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

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetActiveVoiceCommandDialog));
			this._voiceComboBox = new ComboBox();
			this.label1 = new Label();
			this.SuspendLayout();
			// 
			// _cancelButton
			// 
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			// 
			// _okButton
			// 
			resources.ApplyResources(this._okButton, "_okButton");
			// 
			// _voiceComboBox
			// 
			this._voiceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			this._voiceComboBox.FormattingEnabled = true;
			resources.ApplyResources(this._voiceComboBox, "_voiceComboBox");
			this._voiceComboBox.Name = "_voiceComboBox";
			this._voiceComboBox.SelectedIndexChanged += new EventHandler(this._voiceComboBox_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// SetActiveVoiceCommandDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this._voiceComboBox);
			this.Controls.Add(this.label1);
			this.Name = "SetActiveVoiceCommandDialog";
			this.Load += new EventHandler(this.SetActiveVoiceCommandDialog_Load);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this._voiceComboBox, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.ResumeLayout(false);
		}

	}
}
