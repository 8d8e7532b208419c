using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.Desktop
{
    /// <summary>
    ///     This dialog lets the user choose whether the next window
    ///     is docked.
    /// </summary>
    public class NextWindowDialog :
        CommandDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox _dockWindow;

        /// <summary>
        ///     Create the dialog.
        /// </summary>
        public NextWindowDialog()
        {
            // Must run before DockWindow is used, because the check box is created here.
            InitializeComponent();
        }

        /// <summary>
        ///     Dock this window to the finished window or not.
        /// </summary>
        public bool DockWindow
        {
            get
            {
                // The property reads and writes the check box directly. A value set before showing
                // becomes the initial state, and a read after closing gives the user's choice.
                return _dockWindow.Checked;
            }
            set
            {
                _dockWindow.Checked = value;
            }
        }

        /// <summary>
        ///     This disposes the resources of the command and repossesses the memory.
        /// </summary>
        /// <param name="disposing">done</param>
        protected override void Dispose(bool disposing)
        {
            // components is never created in InitializeComponent, so it can be null here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Do the normal procedures for initializing 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NextWindowDialog));
            this._dockWindow = new System.Windows.Forms.CheckBox();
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
            // _dockWindow
            // 
            resources.ApplyResources(this._dockWindow, "_dockWindow");
            this._dockWindow.Name = "_dockWindow";
            this._dockWindow.UseVisualStyleBackColor = true;
            // 
            // NextWindowDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._dockWindow);
            this.Name = "NextWindowDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._dockWindow, 0);
            this.ResumeLayout(false);
        }

    }
}
