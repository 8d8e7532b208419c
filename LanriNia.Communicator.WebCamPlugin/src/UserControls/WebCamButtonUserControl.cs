using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.WebCamPlugin.UserControls
{
    /// <summary>
    /// User control that handles hidden display button properties.
    /// </summary>
    public partial class WebCamButtonUserControl : ButtonPropertiesUserControl
    {
        private readonly DisplayDocument _dispDoc;
        private string _selectedDevice;

        /// <summary>
        /// Initializes a new instance of the <see cref="WebCamButtonUserControl"/> class.
        /// </summary>
        public WebCamButtonUserControl(DisplayDocument document)
        {
            _dispDoc = document;
            InitializeComponent();
        }
        /// <summary>
        /// Write-only use: setting a non-empty name checks "always show this" and selects the
        /// matching camera (again in Load, when set before the list is filled); reading returns
        /// the unique name only when that option is checked, otherwise empty.
        /// </summary>
        public string SelectedDevice
        {
            set
            {
                _selectedDevice = value;
                if(!value.Equals("") )
                {
                    _deviceComboBox.Enabled = true;
                    radioAllwayShowThis.Checked = true;
                }
                if (_deviceComboBox.Items.Count > 1)
                {
                    // Starts at 1, so the camera at index 0 is never matched here and stays
                    // selected from Load.
                    for (int i = 1; i < _deviceComboBox.Items.Count; i++)
                    {
                        // Combo indexes are treated as camera indexes, which holds only while no
                        // friendly name was skipped in Load.
                        if (value.Equals(_dispDoc.Application.Tools.WebCam.GetDeviceUniqueName(i)))
                        {
                            _deviceComboBox.SelectedIndex = i;
                        }
                    }
                }
            }
            get
            {
                // SelectedIndex is -1 when the list is empty, but the radio is disabled and
                // unchecked in that case.
                if( radioAllwayShowThis.Checked)
                {
                    return _dispDoc.Application.Tools.WebCam.GetDeviceUniqueName(_deviceComboBox.SelectedIndex);
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        private void radioAllwayShowThis_CheckedChanged(object sender, EventArgs e)
        {
            _deviceComboBox.Enabled = radioAllwayShowThis.Checked;
        }

        private void WebCamButtonUserControl_Load(object sender, EventArgs e)
        {
            // Fills the combo with camera friendly names, skipping empty ones; with no cameras,
            // the fixed-camera option is disabled.
            int count = _dispDoc.Application.Tools.WebCam.Count;
            _deviceComboBox.Items.Clear();
            for (int i = 0; i < count; i++)
            {
                string friendlyName = _dispDoc.Application.Tools.WebCam.GetDeviceFriendlyName(i);
                if (!friendlyName.Equals(string.Empty))
                {
                    _deviceComboBox.Items.Add(friendlyName);
                }
            }
            if (_deviceComboBox.Items.Count > 0)
            {
                _deviceComboBox.SelectedIndex = 0;
                if (_selectedDevice != null)
                {
                    SelectedDevice = _selectedDevice;
                }
            }
            else
            {
                _deviceComboBox.Enabled = false;
                radioAllwayShowThis.Checked = false;
                radioAllwayShowThis.Enabled = false;
            }
            // Keeps the combo enabled only while the fixed-camera option is checked, overriding
            // the earlier Enabled settings.
            _deviceComboBox.Enabled = radioAllwayShowThis.Checked;
        }
    }
}
