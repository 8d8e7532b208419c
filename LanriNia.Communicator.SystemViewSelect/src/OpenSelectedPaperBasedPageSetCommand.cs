/*
 * Provides a button-only command that opens the paper-based page set whose path
 * GoToDisplayNameCommand left on the shared document. It also provides a dialog with one check box
 * that sets the command's Edit option. ShowDialog seeds the check box from the stored Edit value
 * and writes it back on OK. Execute reads the value again and navigates to the parked path when
 * one exists. When the option is set, Execute also turns the display document's RunView off.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using VSCommunicatorLib;
using LanriNia.Communicator.SystemViewSelect.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemViewSelect
{
    public class OpenSelectedPaperBasedPageSetCommandDialog : CommandDialog
    {
        private IContainer components = null;
        private CheckBox _blankPageCheck;

        public bool Blank
        {
            get
            {
                return _blankPageCheck.Checked; 
            }
        }

        public OpenSelectedPaperBasedPageSetCommandDialog(bool blank)
            : base()
        {
            this.InitializeComponent();

            // Seeded from the stored setting so that reopening the dialog shows the current
            // choice.
            this._blankPageCheck.Checked = blank;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OpenSelectedPaperBasedPageSetCommandDialog));
            this._blankPageCheck = new System.Windows.Forms.CheckBox();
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
            // _blankPageCheck
            // 
            resources.ApplyResources(this._blankPageCheck, "_blankPageCheck");
            this._blankPageCheck.Name = "_blankPageCheck";
            this._blankPageCheck.UseVisualStyleBackColor = true;
            // 
            // OpenSelectedPaperBasedPageSetCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._blankPageCheck);
            this.Name = "OpenSelectedPaperBasedPageSetCommandDialog";
            this.Controls.SetChildIndex(this._blankPageCheck, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.ResumeLayout(false);

        }
    }

    class OpenSelectedPaperBasedPageSetCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        public const string CommandID = "{3E778E17-39BD-4932-AD10-936A6D0F18A4}";
        public const string EditProperty = "Edit";

        public OpenSelectedPaperBasedPageSetCommand()
            : base(CommandID,
                SVSResources.OpenSelectedPaperBasedPageSetCommandName,
                 SVSResources.OpenSelectedPaperBasedPageSetCommandDescription,
                 SVSResources.SubSystem,
                    SVSResources.SystemViewSelect)
        {
            this.ButtonOnlyCommand = true;
            this.HasDialog = true;
        }


        public override void Execute(List<IProperty> properties)
        {
            // A missing Edit property defaults to false, meaning navigation only.
            bool blank = this.GetPropertyValue(properties, EditProperty, false);

            // An empty path means the last ready-made press was not paper-based or had no valid
            // item, so no navigation happens.
            if (base.Document.OpenedPaperBasedPageSetPath != string.Empty)
            {
                this.Document.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay(base.Document.OpenedPaperBasedPageSetPath);
            }

            if (blank)
            {
                // Runs even when no navigation happened, since it is not inside the path check.
                this.Document.DisplayDocument.RunView = false;
            }

        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            bool blank = this.GetPropertyValue(properties, EditProperty, false);

            OpenSelectedPaperBasedPageSetCommandDialog dialog = new OpenSelectedPaperBasedPageSetCommandDialog(blank);
            dialog.DialogText = this.Name;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // The bool is stored in its string form, "True" or "False".
                properties.Add(new PropertyClass(EditProperty, dialog.Blank.ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            bool blank = this.GetPropertyValue(properties, EditProperty, false);

            if (blank == true)
            {
                return SVSResources.OpenSelectedPaperBasedPageSetCommandDetails;
            }

            // The details text appears only when the option is on.
            return string.Empty;
        }
    }

}
