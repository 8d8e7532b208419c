/*
 * A dialog for picking a transparency change type with radio buttons and a percentage in the text
 * box beside the chosen button. The constructor checks the button matching the given type and
 * fills its box. Every radio change calls EnableAndDisable so only the chosen box is editable.
 * ChoosedChangeType and Amount both read whichever button is checked. The OK handler keeps the
 * dialog open unless Amount is within 10..100.
 */
namespace LanriNia.Communicator.Desktop
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LanriNia.Communicator.Desktop.Properties;
	using LanriNia.Communicator.PluginUtilities;

	public class SetCommunicatorTransparencyDialog : CommandDialog
	{
		private IContainer components;
		private Label label3;
		private Label label2;
		private Label label1;
		private TextBox _fixedTextBox;
		private TextBox _decreaseTextBox;
		private TextBox _increaseTextBox;
		private RadioButton _fixedRadioButton;
		private RadioButton _decreaseRadioButton;
		private RadioButton _increaseRadioButton;

		/// <summary>
		/// Returns FixedChange whenever neither Increase nor Decrease is checked.
		/// </summary>
		public SetCommunicatorTransparencyCommand.ChangeType ChoosedChangeType
		{
			get
			{
				if(_increaseRadioButton.Checked)
					return SetCommunicatorTransparencyCommand.ChangeType.Increase;
				if(_decreaseRadioButton.Checked)
					return SetCommunicatorTransparencyCommand.ChangeType.Decrease;

				return SetCommunicatorTransparencyCommand.ChangeType.FixedChange;
			}
		}

		/// <summary>
		/// Reads only the box of the checked button and ignores the other boxes. Empty or
		/// non-numeric text, such as "abc", yields 0.
		/// </summary>
		public int Amount
		{
			get
			{
				int result = 0;
				
				if(_increaseRadioButton.Checked)
				{
					if(!int.TryParse(_increaseTextBox.Text, out result))
						return 0;

					return result;
				}
				
				if(_decreaseRadioButton.Checked)
				{
					if(!int.TryParse(_decreaseTextBox.Text, out result))
						return 0;

					return result;
				}

				if(!int.TryParse(_fixedTextBox.Text, out result))
					return 0;

				return result;
			}
		}

		/// <summary>
		/// A changeType outside the three cases leaves the buttons and boxes as the resources set
		/// them.
		/// </summary>
		public SetCommunicatorTransparencyDialog(SetCommunicatorTransparencyCommand.ChangeType changeType, int amount)
		{			
			InitializeComponent();
			switch(changeType)
			{
				case SetCommunicatorTransparencyCommand.ChangeType.Decrease:

					_decreaseRadioButton.Checked = true;
					_decreaseTextBox.Text = amount.ToString();					
					break;

				case SetCommunicatorTransparencyCommand.ChangeType.FixedChange:

					_fixedRadioButton.Checked =true;
					_fixedTextBox.Text = amount.ToString();
					break;

				case SetCommunicatorTransparencyCommand.ChangeType.Increase:

					_increaseRadioButton.Checked = true;
					_increaseTextBox.Text = amount.ToString();
					break;
			}
			// Called directly so the boxes match the buttons even if no CheckedChanged event
			// fired.
			EnableAndDisable();
		}

		private void EnableAndDisable()
		{
			_fixedTextBox.Enabled = _fixedRadioButton.Checked;
			_increaseTextBox.Enabled = _increaseRadioButton.Checked;
			_decreaseTextBox.Enabled = _decreaseRadioButton.Checked;
		}

		private void _increaseRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableAndDisable();
		}

		private void _decreaseRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableAndDisable();
		}

		private void _fixedRadioButton_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableAndDisable();	
		}

		private void _okButton_Click(object sender, EventArgs e)
		{
			// Example: 5 or 150 shows the error, while 10 and 100 are accepted. Amount reparses
			// the text on each read.
			if(Amount < 10 || Amount > 100)
			{
				MessageBox.Show(DesktopResources.ValueError, DesktopResources.Error);
				// Resetting to None keeps the dialog open after the message box, so the user can
				// correct the value.
				DialogResult = DialogResult.None;
				return;
			}
			DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SetCommunicatorTransparencyDialog));
			label3 = new Label();
			label2 = new Label();
			label1 = new Label();
			_fixedTextBox = new TextBox();
			_decreaseTextBox = new TextBox();
			_increaseTextBox = new TextBox();
			_fixedRadioButton = new RadioButton();
			_decreaseRadioButton = new RadioButton();
			_increaseRadioButton = new RadioButton();
			SuspendLayout();
			resources.ApplyResources(_cancelButton, "_cancelButton");
			resources.ApplyResources(_okButton, "_okButton");
			_okButton.Click += new EventHandler(_okButton_Click);
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(_fixedTextBox, "_fixedTextBox");
			_fixedTextBox.Name = "_fixedTextBox";
			resources.ApplyResources(_decreaseTextBox, "_decreaseTextBox");
			_decreaseTextBox.Name = "_decreaseTextBox";
			resources.ApplyResources(_increaseTextBox, "_increaseTextBox");
			_increaseTextBox.Name = "_increaseTextBox";
			resources.ApplyResources(_fixedRadioButton, "_fixedRadioButton");
			_fixedRadioButton.Name = "_fixedRadioButton";
			_fixedRadioButton.TabStop = true;
			_fixedRadioButton.UseVisualStyleBackColor = true;
			_fixedRadioButton.CheckedChanged += new EventHandler(_fixedRadioButton_CheckedChanged);
			resources.ApplyResources(_decreaseRadioButton, "_decreaseRadioButton");
			_decreaseRadioButton.Name = "_decreaseRadioButton";
			_decreaseRadioButton.TabStop = true;
			_decreaseRadioButton.UseVisualStyleBackColor = true;
			_decreaseRadioButton.CheckedChanged += new EventHandler(_decreaseRadioButton_CheckedChanged);
			resources.ApplyResources(_increaseRadioButton, "_increaseRadioButton");
			_increaseRadioButton.Name = "_increaseRadioButton";
			_increaseRadioButton.TabStop = true;
			_increaseRadioButton.UseVisualStyleBackColor = true;
			_increaseRadioButton.CheckedChanged += new EventHandler(_increaseRadioButton_CheckedChanged);
			resources.ApplyResources(this, "$this");
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(_fixedTextBox);
			Controls.Add(_decreaseTextBox);
			Controls.Add(_increaseTextBox);
			Controls.Add(_fixedRadioButton);
			Controls.Add(_decreaseRadioButton);
			Controls.Add(_increaseRadioButton);
			Name = "SetCommunicatorTransparencyDialog";
			Controls.SetChildIndex(_okButton, 0);
			Controls.SetChildIndex(_cancelButton, 0);
			Controls.SetChildIndex(_increaseRadioButton, 0);
			Controls.SetChildIndex(_decreaseRadioButton, 0);
			Controls.SetChildIndex(_fixedRadioButton, 0);
			Controls.SetChildIndex(_increaseTextBox, 0);
			Controls.SetChildIndex(_decreaseTextBox, 0);
			Controls.SetChildIndex(_fixedTextBox, 0);
			Controls.SetChildIndex(label1, 0);
			Controls.SetChildIndex(label2, 0);
			Controls.SetChildIndex(label3, 0);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
