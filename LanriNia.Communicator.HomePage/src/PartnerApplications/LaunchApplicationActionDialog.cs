/*
 * A dialog for choosing between launching whatever application the pressed button lists and
 * launching one fixed partner application picked from the registry list. The constructor builds
 * the controls, disables the application details while button mode is checked, binds the combo box
 * to the registry list and wires the path tooltip. Both radio buttons' change handlers re-run the
 * enable logic, and picking a combo item fills in the name, path and icon. The caller may set
 * SelectedApplicationTitle to restore an earlier choice and reads RunApplicationOnButton and
 * SelectedApplication after OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.PartnerApplications.MPARegistry;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.HomePage.PartnerApplications
{
  public partial class LaunchApplicationActionDialog : CommandDialog
  {
    public LaunchApplicationActionDialog()
    {
        InitializeComponent();
        // Runs before the list is loaded; with button mode checked at start, the detail controls
        // begin disabled.
        EnableDisableControls();
        LoadComboBox();
        InitLabels();
    }

    private void LoadComboBox()
    {
        List<MpaRegistryInfo> appInfos = MpaRegistryHelper.GetApplicationsFromRegistry();
        _comboBoxPartnerApplications.Items.Clear();
        _comboBoxPartnerApplications.DataSource = appInfos;

        // With no registered applications the fixed-application option cannot be chosen, so button
        // mode stays the only choice.
        if (appInfos.Count == 0)
        {
          _thisAppRB.Enabled = false;
        }
    }

    private void InitLabels()
    {
      _labelPath.MouseHover += new EventHandler(label_MouseHover);
    }

    private void EnableDisableControls()
    {
      // All detail controls follow the fixed-application radio button; both radio handlers call
      // this so the state follows a toggle of either button.
      _comboBoxPartnerApplications.Enabled = _thisAppRB.Checked;
      _labelName.Enabled = _thisAppRB.Checked;
      _labelNameHeader.Enabled = _thisAppRB.Checked;
      _labelPath.Enabled = _thisAppRB.Checked;
      _labelPathHeader.Enabled = _thisAppRB.Checked;
      _pictureBoxAppIcon.Enabled = _thisAppRB.Checked;
    }

    public bool RunApplicationOnButton
    {
      get { return _applicationOnButtonRB.Checked;}
    }

    public MpaRegistryInfo SelectedApplication
    {
      get
      {
        return (MpaRegistryInfo)_comboBoxPartnerApplications.SelectedItem;
      }
    }

    public string SelectedApplicationTitle
    {
      get
      {
        return ((MpaRegistryInfo)_comboBoxPartnerApplications.SelectedItem).Title;
      }
      set
      {
        // Matches on each item's text, which for MpaRegistryInfo is its title; the first match is
        // selected and switches the dialog to fixed-application mode, and no match changes
        // nothing.
        foreach (object o in _comboBoxPartnerApplications.Items)
        {
          if (o.ToString() == value)
          {
            _comboBoxPartnerApplications.SelectedItem = o;
            _thisAppRB.Checked = true;
            EnableDisableControls();
            break;
          }
        }
      }
    }

    private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (_comboBoxPartnerApplications.SelectedItem != null)
      {
        MpaRegistryInfo info = (MpaRegistryInfo)_comboBoxPartnerApplications.SelectedItem;
        _labelName.Text = info.Title;
        _labelPath.Text = info.ExecutablePath;
        _pictureBoxAppIcon.ImageLocation = info.IconPath;
      }
    }

    private void label_MouseHover(object sender, EventArgs e)
    {
      // The path label cuts long text with an ellipsis, so hovering shows the full text.
      if(sender is Label)
        _toolTipPath.Show(((Label)sender).Text, this);
    }

    private void radioButton1_CheckedChanged(object sender, EventArgs e)
    {
      EnableDisableControls();
    }

    private void radioButton2_CheckedChanged(object sender, EventArgs e)
    {
      EnableDisableControls();
    }
  }
}
