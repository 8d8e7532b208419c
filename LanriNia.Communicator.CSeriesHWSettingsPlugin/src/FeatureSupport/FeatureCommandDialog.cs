using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    /// <summary>
    /// Chooses the feature of a feature command and, for the commands that copy to a variable,
    /// the variable's name.
    /// </summary>
    internal class FeatureCommandDialog : CommandDialog
    {
        private readonly FeatureSupportDropDown _featureDropDown;
        private readonly TextBox _variableNameTextBox;

        internal FeatureCommandDialog(bool withVariableName)
        {
            _featureDropDown = new FeatureSupportDropDown { Location = new System.Drawing.Point(12, 12), Width = 250 };
            _featureDropDown.InitializeItems();
            _variableNameTextBox = new TextBox { Location = new System.Drawing.Point(12, 44), Width = 250, Visible = withVariableName };
            Controls.Add(_featureDropDown);
            Controls.Add(_variableNameTextBox);
        }

        internal FeatureSupportTraits Feature
        {
            get { return _featureDropDown.SelectedItem; }
            set { _featureDropDown.SelectedItem = value; }
        }

        internal string VariableName
        {
            get { return _variableNameTextBox.Text; }
            set { _variableNameTextBox.Text = value; }
        }
    }
}
