/*
 * A dialog that shows a pairing PIN and a device name so the user can accept or reject pairing;
 * the constructor fills both labels after the designer layout is built.
 */
#region

using System;
using System.Windows.Forms;
using LanriNia.Communicator.GSM.BetulaEngine.Properties;

#endregion

namespace LanriNia.Communicator.GSM.BetulaEngine.Configure
{
    public partial class AcceptPairingDialog : Form
    {
        #region Variables

        private Button _buttonNo;
        private Button _buttonYes;
        private Label _connectToLable;
        private Label _description;
        private Label _pinCodeLabel;

        #endregion

        public AcceptPairingDialog(int pinCode, string deviceName)
        {
            InitializeComponent();

            // Invariant culture keeps the PIN digits independent of the user's locale.
            _pinCodeLabel.Text = pinCode.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The resource supplies the wording, and deviceName fills its placeholder.
            _connectToLable.Text = String.Format(Resources.ConnectToPhoneName, deviceName);
        }
    }
}
