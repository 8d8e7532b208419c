/*
 * An OK/Cancel dialog for picking a scroll direction: up, down, or to the top of the list. The
 * ScrollDirection property maps the three radio buttons to and from the ScrollDirection enum. The
 * constructor uses a non-empty name as the window title. Texts and layout come from the form's
 * resources.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.TextFiles
{
    public class ScrollDirectionDialog : OKCancleDialog
    {
        private IContainer components;
        private System.Windows.Forms.RadioButton scrollDownRadio;
        private System.Windows.Forms.RadioButton scrollUpRadio;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton _radioToTopOfList;

        public ScrollDirectionDialog(string name)
        {
            InitializeComponent();
            // An empty name keeps the title set from the resources. The name must not be null,
            // because Equals is called on it.
            if (!name.Equals(""))
            { base.Text = name; }
            return;
        }

        public LanriNia.Communicator.TextFiles.ScrollDirection ScrollDirection
        {
            get
            {
                if (this.scrollUpRadio.Checked)
                { return LanriNia.Communicator.TextFiles.ScrollDirection.Up; }
                else if (this.scrollDownRadio.Checked)
                { return LanriNia.Communicator.TextFiles.ScrollDirection.Down; }
                // Top is returned whenever neither up nor down is checked, including when no radio
                // is checked.
                return LanriNia.Communicator.TextFiles.ScrollDirection.Top;
            }
            set
            {
                if (value == LanriNia.Communicator.TextFiles.ScrollDirection.Down)
                { this.scrollDownRadio.Checked = true; }
                else if(value == LanriNia.Communicator.TextFiles.ScrollDirection.Up)
                { this.scrollUpRadio.Checked = true; }
                else
                { this._radioToTopOfList.Checked = true; }
                return;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
            return;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScrollDirectionDialog));
            this.scrollDownRadio = new System.Windows.Forms.RadioButton();
            this.scrollUpRadio = new System.Windows.Forms.RadioButton();
            this.label1 = new System.Windows.Forms.Label();
            this._radioToTopOfList = new System.Windows.Forms.RadioButton();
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
            // scrollDownRadio
            // 
            resources.ApplyResources(this.scrollDownRadio, "scrollDownRadio");
            this.scrollDownRadio.Name = "scrollDownRadio";
            this.scrollDownRadio.TabStop = true;
            this.scrollDownRadio.UseVisualStyleBackColor = true;
            // 
            // scrollUpRadio
            // 
            resources.ApplyResources(this.scrollUpRadio, "scrollUpRadio");
            this.scrollUpRadio.Name = "scrollUpRadio";
            this.scrollUpRadio.TabStop = true;
            this.scrollUpRadio.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // _radioToTopOfList
            // 
            resources.ApplyResources(this._radioToTopOfList, "_radioToTopOfList");
            this._radioToTopOfList.Name = "_radioToTopOfList";
            this._radioToTopOfList.TabStop = true;
            this._radioToTopOfList.UseVisualStyleBackColor = true;
            // 
            // ScrollDirectionDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.scrollDownRadio);
            this.Controls.Add(this._radioToTopOfList);
            this.Controls.Add(this.scrollUpRadio);
            this.Name = "ScrollDirectionDialog";
            this.Controls.SetChildIndex(this.scrollUpRadio, 0);
            this.Controls.SetChildIndex(this._radioToTopOfList, 0);
            this.Controls.SetChildIndex(this.scrollDownRadio, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);
        }
    }
}
