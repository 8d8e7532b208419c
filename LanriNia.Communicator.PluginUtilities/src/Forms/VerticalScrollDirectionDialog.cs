/*
 * An OK/Cancel dialog around a VerticalScrollDirectionUserControl that exposes its choice through
 * the ScrollDirection property. The chooser starts at Down unless the caller sets the property.
 */
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.UserControls;

namespace LanriNia.Communicator.PluginUtilities.Forms
{
    public class VerticalScrollDirectionDialog : Utilities.Forms.OKCancleDialog
    {
        private System.ComponentModel.IContainer components;
        private VerticalScrollDirectionUserControl _scrollDirectionChooser;
        private Label label1;

        public VerticalScrollDirectionDialog(string name)
        {
            InitializeComponent();

            // An empty name keeps the caption from the resources; name must not be null.
            if (!name.Equals(""))
            {
                Text = name;
            }
        }

        /// <summary>
        /// Reads and writes go straight to the chooser control, so the value reflects the user's
        /// current choice while the dialog is open.
        /// </summary>
        public ScrollDirection ScrollDirection
        {
            get { return _scrollDirectionChooser.ScrollDirection; }
            set { _scrollDirectionChooser.ScrollDirection = value; }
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
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(VerticalScrollDirectionDialog));
            label1 = new Label();
            _scrollDirectionChooser = new VerticalScrollDirectionUserControl();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // _scrollDirectionChooser
            // 
            resources.ApplyResources(_scrollDirectionChooser, "_scrollDirectionChooser");
            _scrollDirectionChooser.MaximumSize = new Size(1000, 40);
            _scrollDirectionChooser.MinimumSize = new Size(140, 40);
            _scrollDirectionChooser.Name = "_scrollDirectionChooser";
            _scrollDirectionChooser.ScrollDirection = ScrollDirection.Down;
            // 
            // VerticalScrollDirectionDialog
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label1);
            Controls.Add(_scrollDirectionChooser);
            Name = "VerticalScrollDirectionDialog";
            Controls.SetChildIndex(_scrollDirectionChooser, 0);
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(label1, 0);
            ResumeLayout(false);
        }
    }
}
