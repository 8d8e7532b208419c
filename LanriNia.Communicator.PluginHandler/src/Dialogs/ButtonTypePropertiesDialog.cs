/*
 * Hosts the editor control that a plugin button type supplies for a reference's properties,
 * placing it over a placeholder panel. The OK button is enabled only while that control reports
 * valid input. OK copies the edited values back into the reference.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginHandler.Dialogs
{
  public partial class ButtonTypePropertiesDialog : OKCancleDialog
  {
    private ButtonPropertiesUserControl _propertiesUserControl;
    private readonly ButtonTypeReference _editButtonType;
    private readonly IPluginButtonType _btn;

    public ButtonTypePropertiesDialog(ref ButtonTypeReference editButtonType, IPluginButtonType btn)
      : base()
    {
      InitializeComponent();
      _editButtonType = editButtonType;
      _btn = btn;
    }

    private void ButtonTypePropertiesDialog_ValidChanged(object sender, PropertiesValidChangedEventArgs e)
    {
      // Keeps OK disabled while the plugin control reports invalid properties.
      _okButton.Enabled = e.PropertiesValid;
    }

    private void ButtonTypePropertiesDialog_Load(object sender, EventArgs e)
    {
      // Editing starts on Load, so the plugin builds its control only when the dialog is actually
      // shown. The control takes the placeholder panel's bounds and is brought to the front above
      // it.
      _propertiesUserControl = _btn.StartEdit(_editButtonType.Properties);
      _propertiesUserControl.PropertiesValidChanged +=new PropertiesValidChangedEventHandler(ButtonTypePropertiesDialog_ValidChanged);
     _propertiesUserControl.Bounds = _locationPanel.Bounds;
      Controls.Add(_propertiesUserControl);
      _propertiesUserControl.BringToFront();
    }

    private void _okButton_Click(object sender, EventArgs e)
    {
      // Properties are replaced only here, so closing by Cancel leaves the reference's properties
      // unchanged.
      _editButtonType.Properties = _btn.StopEdit();
    }

    
  }
}
