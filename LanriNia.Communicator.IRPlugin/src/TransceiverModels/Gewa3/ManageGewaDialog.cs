using System;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    /// <summary>
    /// The unit's configuration: aligning a remote to the unit and clearing the unit's memory.
    /// </summary>
    public class ManageGewaDialog : Form
    {
        private readonly GewaSerialCommunication _gewa;

        public ManageGewaDialog(GewaSerialCommunication gewa)
        {
            _gewa = gewa;
            Text = IRResources.TitleConfigureIRTransceiver;
            ClientSize = new Size(284, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            var alignButton = new Button { Text = "Align", Location = new Point(12, 12), Size = new Size(260, 23) };
            alignButton.Click += (sender, e) => new GewaAlignRemoteDialog(_gewa, false).ShowDialog();
            var resetButton = new Button { Text = "Reset", Location = new Point(12, 45), Size = new Size(260, 23) };
            resetButton.Click += _resetButton_Click;
            var closeButton = new Button { Text = IRResources.OK, Location = new Point(197, 85), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { alignButton, resetButton, closeButton });
            AcceptButton = closeButton;
        }

        private void _resetButton_Click(object sender, EventArgs e)
        {
            if (CommunicatorMessageBox.Show(IRResources.PluginName, IRResources.ConfirmResetGewa, VsMsgBoxType.vsMsgBoxYesNo) == VsMsgBoxResult.vsMsgBoxResultYes)
            {
                _gewa.ResetGewa();
            }
        }
    }
}
