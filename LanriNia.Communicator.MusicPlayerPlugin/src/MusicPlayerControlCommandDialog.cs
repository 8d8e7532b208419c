/*
 * A dialog that lets the user pick one of five player control commands with radio buttons and
 * reports the choice as a ControlCommand through CurrentSelection. InitializeComponent checks
 * Play, so a dialog whose selection is never set reports Play when it is read back.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	public class MusicPlayerControlCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
	{
		private System.ComponentModel.IContainer components;
		private RadioButton Pause;
		private RadioButton Stop;
		private RadioButton Play;
		private RadioButton Next;
		private RadioButton Prev;
		private System.Windows.Forms.Label label1;

		public MusicPlayerControlCommandDialog()
		{
			InitializeComponent();
		}

		public ControlCommand CurrentSelection
		{
			// The buttons are tested in the order Play, Stop, Pause, Next. When none of those is
			// checked the result is Prev, so Prev is also the fallback value.
			get
			{
				if(Play.Checked)
					return ControlCommand.Play;
				if(Stop.Checked)
					return ControlCommand.Stop;
				if(Pause.Checked)
					return ControlCommand.Pause;
				if(Next.Checked)
					return ControlCommand.Next;
				
				return ControlCommand.Prev;
			}
			// Any value other than Play, Stop, Pause or Next checks Prev. All five radio buttons
			// are added to this form as their parent, so checking one clears the others.
			set
			{
				if(value == ControlCommand.Play)
					Play.Checked = true;
				else
					if(value == ControlCommand.Stop)
						Stop.Checked = true;
					else
						if(value == ControlCommand.Pause)
							Pause.Checked = true;
						else
							if(value == ControlCommand.Next)
								Next.Checked = true;
							else
								Prev.Checked = true;
			}

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MusicPlayerControlCommandDialog));
			this.Pause = new System.Windows.Forms.RadioButton();
			this.Stop = new System.Windows.Forms.RadioButton();
			this.Play = new System.Windows.Forms.RadioButton();
			this.Next = new System.Windows.Forms.RadioButton();
			this.Prev = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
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
			// Pause
			// 
			resources.ApplyResources(this.Pause, "Pause");
			this.Pause.Name = "Pause";
			this.Pause.UseVisualStyleBackColor = true;
			// 
			// Stop
			// 
			resources.ApplyResources(this.Stop, "Stop");
			this.Stop.Name = "Stop";
			this.Stop.UseVisualStyleBackColor = true;
			// 
			// Play
			// 
			this.Play.Checked = true;
			resources.ApplyResources(this.Play, "Play");
			this.Play.Name = "Play";
			this.Play.TabStop = true;
			this.Play.UseVisualStyleBackColor = true;
			// 
			// Next
			// 
			resources.ApplyResources(this.Next, "Next");
			this.Next.Name = "Next";
			this.Next.UseVisualStyleBackColor = true;
			// 
			// Prev
			// 
			resources.ApplyResources(this.Prev, "Prev");
			this.Prev.Name = "Prev";
			this.Prev.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// MusicPlayerControlCommandDialog
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Prev);
			this.Controls.Add(this.Next);
			this.Controls.Add(this.Play);
			this.Controls.Add(this.Stop);
			this.Controls.Add(this.Pause);
			this.Name = "MusicPlayerControlCommandDialog";
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this.Pause, 0);
			this.Controls.SetChildIndex(this.Stop, 0);
			this.Controls.SetChildIndex(this.Play, 0);
			this.Controls.SetChildIndex(this.Next, 0);
			this.Controls.SetChildIndex(this.Prev, 0);
			this.Controls.SetChildIndex(this.label1, 0);
			this.ResumeLayout(false);

		}

		#endregion

	}
}
