/*
 * Shows a dialog with three radio buttons for choosing who plays each side, and exposes the choice
 * as an AssignPlayersCommand.PlayerAssignment value. AssignPlayersCommand.ShowDialog sets
 * PlayerAssignment before showing the dialog and reads it back after OK; the OK and Cancel buttons
 * come from the CommandDialog base.
 */
using System.ComponentModel;

using System.Windows.Forms;

using LanriNia.Communicator.Utilities.Forms;



namespace LanriNia.Communicator.TicTacToe
{
	/// <summary>
	/// Summary description for AssignPlayerCommandDialog.
	/// </summary>
	public class AssignPlayerCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		private System.Windows.Forms.RadioButton _playerVSPlayer;
		private System.Windows.Forms.RadioButton _playerVSComputer;
		private System.Windows.Forms.RadioButton _computerVSComputer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public AssignPlayerCommandDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssignPlayerCommandDialog));
            this._playerVSPlayer = new System.Windows.Forms.RadioButton();
            this._playerVSComputer = new System.Windows.Forms.RadioButton();
            this._computerVSComputer = new System.Windows.Forms.RadioButton();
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
            // _playerVSPlayer
            // 
            resources.ApplyResources(this._playerVSPlayer, "_playerVSPlayer");
            this._playerVSPlayer.Name = "_playerVSPlayer";
            this._playerVSPlayer.TabStop = true;
            this._playerVSPlayer.UseVisualStyleBackColor = true;
            // 
            // _playerVSComputer
            // 
            resources.ApplyResources(this._playerVSComputer, "_playerVSComputer");
            this._playerVSComputer.Name = "_playerVSComputer";
            this._playerVSComputer.TabStop = true;
            this._playerVSComputer.UseVisualStyleBackColor = true;
            // 
            // _computerVSComputer
            // 
            resources.ApplyResources(this._computerVSComputer, "_computerVSComputer");
            this._computerVSComputer.Name = "_computerVSComputer";
            this._computerVSComputer.TabStop = true;
            this._computerVSComputer.UseVisualStyleBackColor = true;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._computerVSComputer);
            this.Controls.Add(this._playerVSComputer);
            this.Controls.Add(this._playerVSPlayer);
            this.Name = "AssignPlayerCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._playerVSPlayer, 0);
            this.Controls.SetChildIndex(this._playerVSComputer, 0);
            this.Controls.SetChildIndex(this._computerVSComputer, 0);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Maps the three radio buttons to and from the enum, so the dialog and the stored command
		/// property use the same three values.
		/// </summary>
		public AssignPlayersCommand.PlayerAssignment PlayerAssignment
		{
			get
			{
				// Only the first two buttons are tested; if neither is checked, including when no
				// button is checked at all, the getter reports ComputerVSComputer.
				if(_playerVSPlayer.Checked)
				{
					return AssignPlayersCommand.PlayerAssignment.PlayerVSPlayer;
				}
				else if(_playerVSComputer.Checked)
				{
					return AssignPlayersCommand.PlayerAssignment.PlayerVSComputer;
				}
				else
				{
					return AssignPlayersCommand.PlayerAssignment.ComputerVSComputer;
				}
			}
			set
			{
				// Any value other than PlayerVSPlayer or PlayerVSComputer, such as an out-of-range
				// number cast to the enum, checks the computer-versus-computer button.
				if(value == AssignPlayersCommand.PlayerAssignment.PlayerVSPlayer)
				{
					_playerVSPlayer.Checked = true;
				}
				else if(value == AssignPlayersCommand.PlayerAssignment.PlayerVSComputer)
				{
					_playerVSComputer.Checked = true;
				}
				else
				{
					_computerVSComputer.Checked = true;
				}
			}
		}
	}
}
