/*
 * An edit panel with a feature drop-down and two radio buttons, exposed as the feature and
 * visibility state that the button type reads and writes.
 */
using System.Windows.Forms;
using buttonprops = LanriNia.Communicator.PluginUtilities.ButtonProperties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    internal partial class FeatureSupportVisibilityButtonForm : ButtonPropertiesUserControl
    {
        internal FeatureSupportVisibilityButtonForm()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // The drop-down's items are filled only at run time, not when the designer hosts
                // the control.
                _featureListBox.InitializeItems();
            }
        }

        internal FeatureSupportTraits FeatureSupport
        {
            get { return _featureListBox.SelectedItem; }
            set { _featureListBox.SelectedItem = value; }
        }

        internal FeatureSupportVisibilityState VisibilityState
        {
            get
            {
                if (_showButtonRadio.Checked) { return FeatureSupportVisibilityState.Show; }
                if (_hideButtonRadio.Checked) { return FeatureSupportVisibilityState.Hide; }
                // With neither radio checked, the state defaults to Show.
                return FeatureSupportVisibilityState.Show;
            }

            set
            {
                // A value other than Show or Hide leaves both radios unchecked, which the getter
                // then reads as Show.
                _showButtonRadio.Checked = (value == FeatureSupportVisibilityState.Show);
                _hideButtonRadio.Checked = (value == FeatureSupportVisibilityState.Hide);
            }
        }
    }
}
