/*
 * Defines a plugin command that counts the page sets selected in a named content context of the
 * active user and writes that count into a global variable. It also defines the dialog that edits
 * the command's two properties. ShowDialog fills the dialog from the stored Variable and Context
 * properties and writes them back on OK. Execute later reads the same keys, resolves the context
 * through the user's ContentContextCollection and stores the count as text. The dialog keeps OK
 * disabled until the chosen context is valid and a variable name is entered.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using VSCommunicatorLib;
using LanriNia.Communicator.SystemViewSelect.Properties;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemViewSelect
{
    class GetSelectedPageSetsCountCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        public static string CommandID { get { return "{1F7F2712-4914-4c52-AEFB-8BD980525001}"; } }
        /// <summary>
        /// Property keys shared by Execute, GetDetails and ShowDialog, so the values written when
        /// the dialog closes are the ones read back at execution.
        /// </summary>
        public const string VariableNameProperty = "Variable";
        public const string ContextNameProperty = "Context";

        public GetSelectedPageSetsCountCommand()
            : base(CommandID,
                SVSResources.GetSelectedPageSetsCountName,
                 SVSResources.GetSelectedPageSetsCountDescription,
                 SVSResources.SubSystem,
                    SVSResources.SystemViewSelect)
        {
            this.HasDialog = true;
        }


        public override void Execute(List<IProperty> properties)
        {

            string variableName = this.GetPropertyValue(properties, VariableNameProperty, "");
            string contextName = this.GetPropertyValue(properties, ContextNameProperty, "");


            ContentContextCollection contextCollection = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            // The context is resolved by the stored name; with no Context property the
            // empty-string default is passed as the name.
            ContentContext context = contextCollection.GetOrAddByName(contextName);
            // The count is taken when the command runs, not when it was configured.
            int pageSetsCount = context.SelectedPageSets.Count;

            IGlobalVariable var = this.Plugin.PluginHandler.GetOrCreateGlobalVariable(variableName);
            // When no variable object comes back, the count is dropped and no error is raised.
            if (var != null)
            {
                // Stored as a decimal string, e.g. three selected page sets give "3".
                var.Value = pageSetsCount.ToString();
            }
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string variableName = this.GetPropertyValue(properties, VariableNameProperty, "");

            // The summary shown for a configured command is just the target variable name, which
            // is empty if none was set.
            return variableName;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            string variableName = this.GetPropertyValue(properties, VariableNameProperty, "");
            string contextName = this.GetPropertyValue(properties, ContextNameProperty, "");

            GetSelectedPageSetsCountDialog dialog = new GetSelectedPageSetsCountDialog(variableName, contextName, this.Document);
            dialog.DialogText = this.Name;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // On OK both properties are rebuilt from scratch; on Cancel the list is left
                // untouched and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(VariableNameProperty, dialog.VariableName));
                properties.Add(new PropertyClass(ContextNameProperty, dialog.ContextName));
                return true;
            }

            return false;
        }
    }

    public class GetSelectedPageSetsCountDialog : CommandDialog
    {
        private IContainer components = null;
        private ContentContextChooserUserControl _contentContextChooserUserControl;
        /// <summary>
        /// Starts true, so until the chooser reports otherwise only the variable name gates the OK
        /// button.
        /// </summary>
        private bool _contextValid = true;
        private Label label1;
        private Label label3;
        private TextBox _variableNameTextBox;

        public GetSelectedPageSetsCountDialog(string variableName, string contextName, IContentContextCollectionProvider contextsProvider)
            : base()
        {
            InitializeComponent();

            this._contentContextChooserUserControl.PopulateContentContext(true, contextsProvider);
            this._contentContextChooserUserControl.SelectedContentContextName = contextName;
            this._variableNameTextBox.Text = variableName;
            // Called directly because assigning text equal to the box's current value raises no
            // TextChanged, and the button state must still match the initial values.
            this.EnableOKButton();
        }

        public string ContextName
        {
            get
            {
                return this._contentContextChooserUserControl.SelectedContentContextName;
            }
        }

        public string VariableName
        {
            get
            {
                return this._variableNameTextBox.Text;
            }
        }

        private void _contentContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid)
        {
            _contextValid = isValid;
            this.EnableOKButton();
            return;
        }

        /// <summary>
        /// OK is enabled only when the context is valid and the variable name is non-empty; a name
        /// made only of spaces still counts as non-empty.
        /// </summary>
        private void EnableOKButton()
        {
            if (!_contextValid)
            {
                this._okButton.Enabled = false;
                return;
            }
            if (this._variableNameTextBox.Text == "")
            {
                this._okButton.Enabled = false;
                return;
            }
            this._okButton.Enabled = true;
        }

        private void _variableNameTextBox_TextChanged(object sender, EventArgs e)
        {
            this.EnableOKButton();
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: ApplyResources supplies each control's localized properties, and the
        /// two handlers that drive EnableOKButton are wired here. Each SetChildIndex(…, 0) moves a
        /// control to the front, so the last one moved, the variable text box, ends up first in the
        /// z-order.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(GetSelectedPageSetsCountDialog));
            this._contentContextChooserUserControl = new ContentContextChooserUserControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._variableNameTextBox = new System.Windows.Forms.TextBox();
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
            // _contentContextChooserUserControl
            // 
            resources.ApplyResources(this._contentContextChooserUserControl, "_contentContextChooserUserControl");
            this._contentContextChooserUserControl.Name = "_contentContextChooserUserControl";
            this._contentContextChooserUserControl.SelectedContentContextName = "";
            this._contentContextChooserUserControl.ContentContextChangedValidityEvent += new ContentContextChooserUserControl.ContentContextChangedValidityDelegate(this._contentContextChooserUserControl_ContentContextChangedValidityEvent);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // _variableNameTextBox
            // 
            resources.ApplyResources(this._variableNameTextBox, "_variableNameTextBox");
            this._variableNameTextBox.Name = "_variableNameTextBox";
            this._variableNameTextBox.TextChanged += new System.EventHandler(this._variableNameTextBox_TextChanged);
            // 
            // GetSelectedPageSetsCountDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._variableNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._contentContextChooserUserControl);
            this.Name = "GetSelectedPageSetsCountDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._contentContextChooserUserControl, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label3, 0);
            this.Controls.SetChildIndex(this._variableNameTextBox, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
