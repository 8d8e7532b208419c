/*
 * Settings dialog for the select-webcam action, letting the user either take the camera from the
 * pressed list button or name one camera. The constructor fills the combo with device friendly
 * names in device-index order, so a combo index also serves as the device index when unique names
 * are read back or matched. The caller sets LoadScheme and WebCamUniqueName before showing the
 * dialog and reads them after OK. With no cameras, only the as-listed choice stays enabled.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.WebCamPlugin.Dialogs
{
    public partial class SelectWebCamActionDialog : CommandDialog, IDisposable
    {
        /// <summary>
        /// Plugin whose DisplayDocument gives access to the webcam tool for device names.
        /// </summary>
        WebCamPlugin _webCamPlugin;


        public SelectWebCamActionDialog(WebCamPlugin plugin)
            : base()
        {
            // The controls must exist before the combo can be filled.
            InitializeComponent();
            _webCamPlugin = plugin;
            AddDictionariesToComboBox();
        }

        public SelectWebCamAction.SelectWebCamScheme LoadScheme
        {
            get
            {
                if (radioAsListed.Checked)
                    return SelectWebCamAction.SelectWebCamScheme.LoadAsListed;
                else
                    return SelectWebCamAction.SelectWebCamScheme.LoadByName;
            }
            set
            {
                // Any value other than LoadAsListed, including an undefined enum value, selects
                // the by-name mode.
                switch (value)
                {
                    case SelectWebCamAction.SelectWebCamScheme.LoadAsListed:
                        radioAsListed.Checked = true;
                        comboDevices.Enabled = false;
                        break;

                    case SelectWebCamAction.SelectWebCamScheme.LoadByName:
                    default:
                        radioByName.Checked = true;
                        comboDevices.Enabled = true;
                        break;
                }
            }
        }

        public string WebCamUniqueName
        {
            // Turns the selected combo index into the device unique name; returns empty when
            // nothing is selected.
            get
            {
                if (comboDevices.SelectedItem != null)
                    return _webCamPlugin.DisplayDocument.Application.Tools.WebCam.GetDeviceUniqueName(comboDevices.SelectedIndex);
                return String.Empty;
            }
            set
            {
                // Matching starts at index 1, so device 0 stays selected only through the default
                // chosen when the list was filled. If no device matches, the selection is
                // unchanged; if several match, the last one wins.
                if (comboDevices.Items.Count > 1)
                {
                    for (int i = 1; i < comboDevices.Items.Count; i++)
                    {
                        if (value.Equals(_webCamPlugin.DisplayDocument.Application.Tools.WebCam.GetDeviceUniqueName(i)))
                            comboDevices.SelectedIndex = i;
                    }
                }
            }
        }

        private void AddDictionariesToComboBox()
        {
            VSCommunicatorLib.WebCam webCam = _webCamPlugin.DisplayDocument.Application.Tools.WebCam;
            int webCamCount = webCam.Count;
            
            for (int i = 0; i < webCamCount; i++)
            {
                 comboDevices.Items.Add(webCam.GetDeviceFriendlyName(i));
            }
            
            // With no cameras there is nothing to pick by name, so by-name is disabled and
            // as-listed is forced.
            if (comboDevices.Items.Count > 0)
            {
                comboDevices.SelectedIndex = 0;
            }
            else
            {
                radioAsListed.Checked = true;
                comboDevices.Enabled = false;
                radioByName.Checked = false;
                radioByName.Enabled = false;
            }
        }

        private void _okButton_Click(object sender, EventArgs e)
        {
            // Setting DialogResult back to None keeps the dialog open when by-name is chosen but
            // no device is shown.
            if (radioByName.Checked && String.IsNullOrEmpty(comboDevices.Text))
                this.DialogResult = DialogResult.None;
        }



        private void radioByName_CheckedChanged(object sender, EventArgs e)
        {
            comboDevices.Enabled = radioByName.Checked;
        }
    }
}
