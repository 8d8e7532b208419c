/*
 * Dialog for the plugin-wide camera settings: use the first camera found or a chosen one, and
 * whether to use maximum resolution. As in the action dialog, the combo holds friendly names in
 * device-index order, and the selected index is turned into a unique name through the webcam tool.
 * The mode is exposed as an int that matches the stored UseFirstFound setting: 0 for first found,
 * any other value for a chosen camera.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.WebCamPlugin.Dialogs
{
    public partial class WebCamSettingsDialog : OKCancleDialog, IDisposable
    {
        readonly WebCamPlugin _webCamPlugin;

        /// <summary>
        /// Constructor
        /// </summary>
        public WebCamSettingsDialog(WebCamPlugin plugin)
            : base()
        {
            InitializeComponent();
            _webCamPlugin = plugin;
            AddDictionariesToComboBox();
        }

        /// <summary>
        /// The getter returns only 0 or 1. The setter checks the chosen-camera radio only when a
        /// camera exists; with none, the fill step has already forced first-found. Enabling the
        /// combo in that case is left to radioSelectedCam_CheckedChanged.
        /// </summary>
        public int UseFirstFound
        {
            get
            {
                if (radioFirstFound.Checked)
                    return 0;
                return 1;
            }
            set
            {
                if (value == 0)
                {
                    radioFirstFound.Checked = true;
                    comboDevices.Enabled = false;
                }
                else
                {
                    VSCommunicatorLib.WebCam webCam = _webCamPlugin.DisplayDocument.Application.Tools.WebCam;

                    int webCamCount = webCam.Count;
                    if (webCamCount > 0)
                        radioSelectedCam.Checked = true;
                }
            }
        }

        public string WebCamUniqueName
        {
            get
            {
                if (comboDevices.SelectedItem != null)
                    return _webCamPlugin.DisplayDocument.Application.Tools.WebCam.GetDeviceUniqueName(comboDevices.SelectedIndex);
                return String.Empty;
            }
            // Same matching as the action dialog: index 0 is never compared, the last match wins,
            // and no match leaves the current selection.
            set
            {
                if (comboDevices.Items.Count > 1)
                {
                    for (int i = 1; i < comboDevices.Items.Count; i++)
                    {
                        if(value.Equals(_webCamPlugin.DisplayDocument.Application.Tools.WebCam.GetDeviceUniqueName(i)))
                            comboDevices.SelectedIndex = i;
                    }
                }
            }
        }

        public bool UseMaximumWebcamResolution
        {
            get
            {
                return _maxResolutionCheckBox.Checked;
            }
            set
            {
                _maxResolutionCheckBox.Checked = value;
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
            
            // With no devices the chosen-camera mode is disabled and first-found is forced.
            if (comboDevices.Items.Count > 0)
            {
                comboDevices.SelectedIndex = 0;
            }
            else
            {
                radioFirstFound.Checked = true;
                comboDevices.Enabled = false;
                radioSelectedCam.Checked = false;
                radioSelectedCam.Enabled = false;
            }
        }

        /// <summary>
        /// Keeps the device list usable only while the chosen-camera mode is selected.
        /// </summary>
        private void radioSelectedCam_CheckedChanged(object sender, EventArgs e)
        {
            comboDevices.Enabled = radioSelectedCam.Checked;
        }

    }
}
