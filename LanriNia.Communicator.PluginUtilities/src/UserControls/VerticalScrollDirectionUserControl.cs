/*
 * Two radio buttons exposing a ScrollDirection value, with their text and layout loaded from the
 * control's resources through ComponentResourceManager.
 */
using System.ComponentModel;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.PluginUtilities.UserControls
{
    public class VerticalScrollDirectionUserControl : System.Windows.Forms.UserControl
	{
		public VerticalScrollDirectionUserControl()
		{
			InitializeComponent();
		}

	    public ScrollDirection ScrollDirection
	    {
	        get
	        {
	            // Reports Up only when the up radio is checked, so a state with neither radio
	            // checked reads as Down.
	            return _scrollUpRadio.Checked ? ScrollDirection.Up : ScrollDirection.Down;
	        }
	        set
	        {
	            // Any value other than Down checks the up radio; because both radios share one
	            // container, checking one clears the other.
	            if (value == ScrollDirection.Down)
	            {
	                _scrollDownRadio.Checked = true;
	            }
	            else
	            {
	                _scrollUpRadio.Checked = true;
	            }
	        }
	    }
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private System.Windows.Forms.RadioButton _scrollDownRadio;
		private System.Windows.Forms.RadioButton _scrollUpRadio;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalScrollDirectionUserControl));
			this._scrollDownRadio = new System.Windows.Forms.RadioButton();
			this._scrollUpRadio = new System.Windows.Forms.RadioButton();
			this.SuspendLayout();
			//
			// _scrollDownRadio
			//
			resources.ApplyResources(this._scrollDownRadio, "_scrollDownRadio");
			this._scrollDownRadio.Name = "_scrollDownRadio";
			this._scrollDownRadio.TabStop = true;
			this._scrollDownRadio.UseVisualStyleBackColor = true;
			//
			// _scrollUpRadio
			//
			resources.ApplyResources(this._scrollUpRadio, "_scrollUpRadio");
			this._scrollUpRadio.Name = "_scrollUpRadio";
			this._scrollUpRadio.TabStop = true;
			this._scrollUpRadio.UseVisualStyleBackColor = true;
			//
			// VerticalScrollDirectionUserControl
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._scrollDownRadio);
			this.Controls.Add(this._scrollUpRadio);
			this.MaximumSize = new System.Drawing.Size(1000, 40);
			this.MinimumSize = new System.Drawing.Size(140, 40);
			this.Name = "VerticalScrollDirectionUserControl";
			this.ResumeLayout(false);

		}

		#endregion
	}
}
