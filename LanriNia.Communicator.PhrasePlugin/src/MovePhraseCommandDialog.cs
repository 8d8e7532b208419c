/*
 * A dialog with up and down radio buttons. The move-phrase command fills it and reads it back
 * through Direction.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace LanriNia.Communicator.PhrasePlugin
{
    public class MovePhraseCommandDialog : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public MovePhraseCommandDialog()
        {
            InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Up is returned only when its button is checked, so an unchecked pair reads as Down.
        /// Setting any value other than Down checks the up button.
        /// </summary>
        public MoveDirection Direction
        {
            get
            {
                return _upRB.Checked ? MoveDirection.Up : MoveDirection.Down;
            }
            set
            {
                if (value == MoveDirection.Down)
                {
                    _downRB.Checked = true;
                }
                else
                {
                    _upRB.Checked = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MovePhraseCommandDialog));
            this.label1 = new System.Windows.Forms.Label();
            this._upRB = new System.Windows.Forms.RadioButton();
            this._downRB = new System.Windows.Forms.RadioButton();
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _upRB
            // 
            resources.ApplyResources(this._upRB, "_upRB");
            this._upRB.Name = "_upRB";
            this._upRB.TabStop = true;
            this._upRB.UseVisualStyleBackColor = true;
            // 
            // _downRB
            // 
            resources.ApplyResources(this._downRB, "_downRB");
            this._downRB.Name = "_downRB";
            this._downRB.TabStop = true;
            this._downRB.UseVisualStyleBackColor = true;
            // 
            // MovePhraseCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._downRB);
            this.Controls.Add(this._upRB);
            this.Controls.Add(this.label1);
            this.Name = "MovePhraseCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._upRB, 0);
            this.Controls.SetChildIndex(this._downRB, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _upRB;
        private System.Windows.Forms.RadioButton _downRB;
    }
}
