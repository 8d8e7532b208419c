/*
 * Builds a macro string in a text box from user actions. Checking a modifier box appends an
 * opening group ("+(" for shift, "%(" for alt, "^(" for ctrl), and unchecking it appends ")". The
 * Add button appends the chosen key name in braces. A stack records the open modifiers so that
 * closing an outer one first closes every inner one still open, and _shouldReact mutes the
 * check-box handlers while that code unchecks boxes itself. TexToSend reads and writes the
 * finished text.
 */
namespace LanriNia.Communicator.Desktop
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections.Generic;

	using LanriNia.Communicator.PluginUtilities;
	using LanriNia.Communicator.PluginBase;
	using LanriNia.Communicator.Desktop.Properties;
	using LanriNia.Communicator.Utilities.Forms;

	public class SendMacroDialog : CommandDialog
	{
		private IContainer components;
		private Button _addButton;
		private ComboBox _specialKeyCombo;
		private CheckBox _ctrlSpecialCheck;
		private CheckBox _altSpecialCheck;
		private CheckBox _shiftSpecialCheck;
		private TextBox _specialText;
		private Label label1;
		private Label label2;
		private Label label3;

		/// <summary>
		/// Open modifiers with the innermost on top; each entry matches one "(" already in the text
		/// that has no ")" yet.
		/// </summary>
		private Stack<SpecialKeys> _stack = new Stack<SpecialKeys>();
		/// <summary>
		/// While false, the CheckedChanged handlers ignore changes, so unchecks made by
		/// ReleaseSpecialKey do not push or release again.
		/// </summary>
		private bool _shouldReact = true;

		public string TexToSend
		{
			get
			{
				return _specialText.Text;
			}
			set
			{
				_specialText.Text = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SendMacroDialog()
		{
			InitializeComponent();
			// Clearing first drops any items the designer resources added, so the list holds
			// exactly the names below.
			_specialKeyCombo.Items.Clear();
			_specialKeyCombo.Items.Add("F1");
			_specialKeyCombo.Items.Add("F2");
			_specialKeyCombo.Items.Add("F3");
			_specialKeyCombo.Items.Add("F4");
			_specialKeyCombo.Items.Add("F5");
			_specialKeyCombo.Items.Add("F6");
			_specialKeyCombo.Items.Add("F7");
			_specialKeyCombo.Items.Add("F8");
			_specialKeyCombo.Items.Add("F9");
			_specialKeyCombo.Items.Add("F10");
			_specialKeyCombo.Items.Add("F11");
			_specialKeyCombo.Items.Add("F12");
			_specialKeyCombo.Items.Add("Insert");
			_specialKeyCombo.Items.Add("Delete");
			_specialKeyCombo.Items.Add("Home");
			_specialKeyCombo.Items.Add("End");
			_specialKeyCombo.Items.Add("PgUp");
			_specialKeyCombo.Items.Add("PgDn");
			_specialKeyCombo.Items.Add("Left");
			_specialKeyCombo.Items.Add("Right");
			_specialKeyCombo.Items.Add("Up");
			_specialKeyCombo.Items.Add("Down");
			_specialKeyCombo.Items.Add("Enter");
			_specialKeyCombo.Items.Add("Esc");
			_specialKeyCombo.Items.Add("BackSpace");
			_specialKeyCombo.Items.Add("Tab");
			_specialKeyCombo.Items.Add("Capslock");
			_specialKeyCombo.Items.Add("ScrollLock");
			_specialKeyCombo.Items.Add("Break");
			_specialKeyCombo.Items.Add("Help");
			// Preselecting F1 means the Add button always has a key name to append.
			_specialKeyCombo.SelectedIndex = 0;	
		}

		enum SpecialKeys
		{
			none,
			shift,
			ctrl,
			alt
		}

		/// <summary>
		/// Closes the group for key and any groups opened after it. For example, checking shift and
		/// then ctrl gives "+(^(" with ctrl on top; unchecking shift releases ctrl first ("+(^()",
		/// ctrl box unchecked), then pops shift, giving "+(^())". key must be on the stack, since
		/// Peek on an empty stack throws.
		/// </summary>
		private void ReleaseSpecialKey(SpecialKeys key, bool reactAfter)
		{
			_shouldReact = false;
			if (key == SpecialKeys.alt) _altSpecialCheck.Checked = false;
			if (key == SpecialKeys.ctrl) _ctrlSpecialCheck.Checked = false;
			if (key == SpecialKeys.shift) _shiftSpecialCheck.Checked = false;
			while (_stack.Peek() != key)
			{
				// Inner releases pass false so _shouldReact stays false until the outermost call
				// restores it.
				ReleaseSpecialKey(_stack.Peek(), false);
			}
			_stack.Pop();
			_specialText.Text += ")";
			// Restored only at the end, after every box this call unchecked has raised its event.
			_shouldReact = reactAfter;
		}

		/// <summary>
		/// The alt and ctrl handlers below follow the same pattern with their own prefix and key.
		/// </summary>
		private void _shiftSpecialCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_shouldReact)
			{
				if(_shiftSpecialCheck.Checked)
				{
					_stack.Push(SpecialKeys.shift);
					_specialText.Text += "+(";
				}
				else
				{
					ReleaseSpecialKey(SpecialKeys.shift, true);
				}
			}
		}


		private void _altSpecialCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_shouldReact)
			{
				if(_altSpecialCheck.Checked)
				{
					_stack.Push(SpecialKeys.alt);
					_specialText.Text += "%(";
				}
				else
				{
					ReleaseSpecialKey(SpecialKeys.alt, true);
				}
			}
		}


		private void _ctrlSpecialCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if(_shouldReact)
			{
				if(_ctrlSpecialCheck.Checked)
				{
					_stack.Push(SpecialKeys.ctrl);
					_specialText.Text += "^(";
				}
				else
				{
					ReleaseSpecialKey(SpecialKeys.ctrl, true);
				}
			}
		}


		private void _addButton_Click(object sender, System.EventArgs e)
		{
			// With F5 selected this appends "{F5}"; the drop-down list style limits Text to one of
			// the listed names.
			_specialText.Text += "{" + _specialKeyCombo.Text + "}";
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
		/// _okButton and _cancelButton come from CommandDialog; here they only get their resources
		/// applied. Every event handler above is wired in this method.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(SendMacroDialog));
			_addButton = new Button();
			_specialKeyCombo = new ComboBox();
			_ctrlSpecialCheck = new CheckBox();
			_altSpecialCheck = new CheckBox();
			_shiftSpecialCheck = new CheckBox();
			_specialText = new TextBox();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			SuspendLayout();
			resources.ApplyResources(_cancelButton, "_cancelButton");
			resources.ApplyResources(_okButton, "_okButton");
			resources.ApplyResources(_addButton, "_addButton");
			_addButton.Name = "_addButton";
			_addButton.UseVisualStyleBackColor = true;
			_addButton.Click += new EventHandler(_addButton_Click);
			_specialKeyCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			_specialKeyCombo.FormattingEnabled = true;
			resources.ApplyResources(_specialKeyCombo, "_specialKeyCombo");
			_specialKeyCombo.Name = "_specialKeyCombo";
			resources.ApplyResources(_ctrlSpecialCheck, "_ctrlSpecialCheck");
			_ctrlSpecialCheck.Name = "_ctrlSpecialCheck";
			_ctrlSpecialCheck.UseVisualStyleBackColor = true;
			_ctrlSpecialCheck.CheckedChanged += new EventHandler(_ctrlSpecialCheck_CheckedChanged);
			resources.ApplyResources(_altSpecialCheck, "_altSpecialCheck");
			_altSpecialCheck.Name = "_altSpecialCheck";
			_altSpecialCheck.UseVisualStyleBackColor = true;
			_altSpecialCheck.CheckedChanged += new EventHandler(_altSpecialCheck_CheckedChanged);
			resources.ApplyResources(_shiftSpecialCheck, "_shiftSpecialCheck");
			_shiftSpecialCheck.Name = "_shiftSpecialCheck";
			_shiftSpecialCheck.UseVisualStyleBackColor = true;
			_shiftSpecialCheck.CheckedChanged += new EventHandler(_shiftSpecialCheck_CheckedChanged);
			resources.ApplyResources(_specialText, "_specialText");
			_specialText.Name = "_specialText";
			resources.ApplyResources(label1, "label1");
			label1.Name = "label1";
			resources.ApplyResources(label2, "label2");
			label2.Name = "label2";
			resources.ApplyResources(label3, "label3");
			label3.Name = "label3";
			resources.ApplyResources(this, "$this");
			Controls.Add(label3);
			Controls.Add(label2);
			Controls.Add(label1);
			Controls.Add(_addButton);
			Controls.Add(_specialKeyCombo);
			Controls.Add(_ctrlSpecialCheck);
			Controls.Add(_altSpecialCheck);
			Controls.Add(_shiftSpecialCheck);
			Controls.Add(_specialText);
			Name = "SendMacroDialog";
			Controls.SetChildIndex(_okButton, 0);
			Controls.SetChildIndex(_cancelButton, 0);
			Controls.SetChildIndex(_specialText, 0);
			Controls.SetChildIndex(_shiftSpecialCheck, 0);
			Controls.SetChildIndex(_altSpecialCheck, 0);
			Controls.SetChildIndex(_ctrlSpecialCheck, 0);
			Controls.SetChildIndex(_specialKeyCombo, 0);
			Controls.SetChildIndex(_addButton, 0);
			Controls.SetChildIndex(label1, 0);
			Controls.SetChildIndex(label2, 0);
			Controls.SetChildIndex(label3, 0);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
