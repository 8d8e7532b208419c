/*
 * Button-properties editor that picks one of six general options with radio buttons and exposes
 * the choice as ToggleGeneralOptionsCommand.GeneralOptionsEnum. The getter and setter each map the
 * enum values to buttons. DisableRightClick is the fallback in both directions: it is read when no
 * other button is checked, and set for any value without its own case. The radio buttons share one
 * container, so Windows Forms keeps only one of them checked at a time.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
	public class GeneralSettingsToggleStatusButtonTypeDialog : ButtonPropertiesUserControl
	{
		private IContainer components = null;
		private RadioButton _onScreenRadioButton;
		private RadioButton _bigToolBarsRadioButton;
		private RadioButton _disableRightClickRadioButton;
		private RadioButton _hideMouseCursorRadioButton;
		private RadioButton _editButtonToolBarRadioButton;
        private RadioButton _startOnLogonRadio;

		public GeneralSettingsToggleStatusButtonTypeDialog()
		{
			InitializeComponent();
		}

		internal ToggleGeneralOptionsCommand.GeneralOptionsEnum OptionProperty
		{
			// The checks run in a fixed order and the first checked button wins; when none of the
			// five is checked, the result is DisableRightClick.
			get
			{
				if (_hideMouseCursorRadioButton.Checked)
				{
					return ToggleGeneralOptionsCommand.GeneralOptionsEnum.HideMouseCursor;
				}

				if (_bigToolBarsRadioButton.Checked)
				{
					return ToggleGeneralOptionsCommand.GeneralOptionsEnum.BigToolBars;
				}
				
				if (_onScreenRadioButton.Checked)
				{
					return ToggleGeneralOptionsCommand.GeneralOptionsEnum.OnScreenKeyboard;
				}

				if (_editButtonToolBarRadioButton.Checked)
				{
					return ToggleGeneralOptionsCommand.GeneralOptionsEnum.EditButtonToolBar;
				}
			    if (_startOnLogonRadio.Checked)
			    {
			        return ToggleGeneralOptionsCommand.GeneralOptionsEnum.ShouldStartOnLogon;
			    }
				return ToggleGeneralOptionsCommand.GeneralOptionsEnum.DisableRightClick;
			}
			// Only the matching button is checked here; the others clear because they are radio
			// buttons in the same container.
			set
			{
				switch (value)
				{
					case ToggleGeneralOptionsCommand.GeneralOptionsEnum.HideMouseCursor:
						_hideMouseCursorRadioButton.Checked = true;
						break;
					case ToggleGeneralOptionsCommand.GeneralOptionsEnum.OnScreenKeyboard:
						_onScreenRadioButton.Checked = true;
						break;
					case ToggleGeneralOptionsCommand.GeneralOptionsEnum.BigToolBars:
						_bigToolBarsRadioButton.Checked = true;
						break;
					case ToggleGeneralOptionsCommand.GeneralOptionsEnum.EditButtonToolBar:
						_editButtonToolBarRadioButton.Checked = true;
						break;
                    case ToggleGeneralOptionsCommand.GeneralOptionsEnum.ShouldStartOnLogon:
                        _startOnLogonRadio.Checked = true;
                        break;
                    default:
						// Example: DisableRightClick, or any value not listed above, checks
						// _disableRightClickRadioButton, which the getter then reads back as
						// DisableRightClick.
						_disableRightClickRadioButton.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here; the radio buttons are disposed with
			// the control through the base call.
			if (disposing && (components != null))
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeneralSettingsToggleStatusButtonTypeDialog));
            this._onScreenRadioButton = new System.Windows.Forms.RadioButton();
            this._bigToolBarsRadioButton = new System.Windows.Forms.RadioButton();
            this._disableRightClickRadioButton = new System.Windows.Forms.RadioButton();
            this._hideMouseCursorRadioButton = new System.Windows.Forms.RadioButton();
            this._editButtonToolBarRadioButton = new System.Windows.Forms.RadioButton();
            this._startOnLogonRadio = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _onScreenRadioButton
            // 
            resources.ApplyResources(this._onScreenRadioButton, "_onScreenRadioButton");
            this._onScreenRadioButton.Name = "_onScreenRadioButton";
            this._onScreenRadioButton.TabStop = true;
            this._onScreenRadioButton.UseVisualStyleBackColor = true;
            // 
            // _bigToolBarsRadioButton
            // 
            resources.ApplyResources(this._bigToolBarsRadioButton, "_bigToolBarsRadioButton");
            this._bigToolBarsRadioButton.Name = "_bigToolBarsRadioButton";
            this._bigToolBarsRadioButton.TabStop = true;
            this._bigToolBarsRadioButton.UseVisualStyleBackColor = true;
            // 
            // _disableRightClickRadioButton
            // 
            resources.ApplyResources(this._disableRightClickRadioButton, "_disableRightClickRadioButton");
            this._disableRightClickRadioButton.Name = "_disableRightClickRadioButton";
            this._disableRightClickRadioButton.TabStop = true;
            this._disableRightClickRadioButton.UseVisualStyleBackColor = true;
            // 
            // _hideMouseCursorRadioButton
            // 
            resources.ApplyResources(this._hideMouseCursorRadioButton, "_hideMouseCursorRadioButton");
            this._hideMouseCursorRadioButton.Name = "_hideMouseCursorRadioButton";
            this._hideMouseCursorRadioButton.TabStop = true;
            this._hideMouseCursorRadioButton.UseVisualStyleBackColor = true;
            // 
            // _editButtonToolBarRadioButton
            // 
            resources.ApplyResources(this._editButtonToolBarRadioButton, "_editButtonToolBarRadioButton");
            this._editButtonToolBarRadioButton.Name = "_editButtonToolBarRadioButton";
            this._editButtonToolBarRadioButton.TabStop = true;
            this._editButtonToolBarRadioButton.UseVisualStyleBackColor = true;
            // 
            // _startOnLogonRadio
            // 
            resources.ApplyResources(this._startOnLogonRadio, "_startOnLogonRadio");
            this._startOnLogonRadio.Name = "_startOnLogonRadio";
            this._startOnLogonRadio.TabStop = true;
            this._startOnLogonRadio.UseVisualStyleBackColor = true;
            // 
            // GeneralSettingsToggleStatusButtonTypeDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._startOnLogonRadio);
            this.Controls.Add(this._editButtonToolBarRadioButton);
            this.Controls.Add(this._onScreenRadioButton);
            this.Controls.Add(this._bigToolBarsRadioButton);
            this.Controls.Add(this._disableRightClickRadioButton);
            this.Controls.Add(this._hideMouseCursorRadioButton);
            this.Name = "GeneralSettingsToggleStatusButtonTypeDialog";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}
}
