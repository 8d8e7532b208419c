/*
 * Shows the GSM phone connection state of an IGSMApplication and offers connect and forget-phone
 * actions. Initialize stores the application, draws the current state and subscribes to
 * StateChange. Each state change goes through UpdateGui to one per-state method, which sets the
 * two labels and the button visibility. Only the connected states subscribe to
 * SignalQualityChanged, so the second label tracks reception while connected, and each other
 * handled state removes that subscription. Uninitialize removes both subscriptions and needs
 * Initialize to have run first, since it uses the stored application.
 */
#region Using Directives

using System;
using System.Windows.Forms;

using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;

#endregion

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class BetulaConnectionStatusUserControl : UserControl
    {
        /// <summary>
        /// Set by Initialize and dereferenced by every other method, including the button clicks,
        /// so none of them may run before Initialize.
        /// </summary>
        private IGSMApplication _gsmApplication;
        private GSMApplicationStateType _applicationState;
        public BetulaConnectionStatusUserControl()
        {
            InitializeComponent();
        }

        public void Initialize(IGSMApplication gsmApplication)
        {
            _gsmApplication = gsmApplication;
            // Reading the current state before subscribing lets the control show a valid state at
            // once instead of waiting for the first change.
            _applicationState = _gsmApplication.ApplicationState;
            UpdateGui(_applicationState);
            _gsmApplication.StateChange += UpdateApplicationStateChanged;
        }

        private void UpdateApplicationStateChanged(GSMApplicationStateType newstate)
        {
            _applicationState = newstate;
            UpdateGui(_applicationState);
        }
        
        /// <summary>
        /// Maps a state to its per-state update method; NotInitialized, and any value not listed,
        /// leaves the labels and buttons as they were.
        /// </summary>
        private void UpdateGui(GSMApplicationStateType applicationState)
        {
            switch (applicationState)
            {
                case GSMApplicationStateType.DisconnectedPaired:
                    UpdateGuiDisconnectedPaired();
                    break;
                case GSMApplicationStateType.DisconnectedNotPaired:
                    UpdateGuiDisconnectedNotPaired();
                    break;
                case GSMApplicationStateType.Connected:
                    UpdateGuiConnected();
                    break;
                case GSMApplicationStateType.ConnectHfpOnly:
                    UpdateGuiConnectedHfpOnly();
                    break;
                case GSMApplicationStateType.ConnectionLost:
                    UpdateGuiConnectionLost();
                    break;
                case GSMApplicationStateType.Deactivated:
                    UpdateGuiDeactivated();
                    break;
                //ignore states that shouldn't happen.
                //Not Uinitialized isn't valid since you cannot have any functionality enabled before all initialization functions have been run.
                case GSMApplicationStateType.NotInitialized:
                    break;

            }
        }

        /// <summary>
        /// Clears the first label but leaves it visible, hides everything else and stops
        /// signal-quality updates.
        /// </summary>
        private void UpdateGuiDeactivated()
        {
            _connectionStateLable.Text = string.Empty;
            _connectButton.Visible = false;
            _forgetPhoneButton.Visible = false;
            _connectionStateLable2.Visible = false;
            _gsmApplication.SignalQualityChanged -= SignalQualityChanged;
        }
        
        /// <summary>
        /// Both buttons stay available while the connection is lost, and the second label, which
        /// shows reception while connected, carries the reconnect message with the device model
        /// instead.
        /// </summary>
        private void UpdateGuiConnectionLost()
        {
            _connectionStateLable.Text = Resources.PhoneNotAvailable;
            _connectButton.Visible = true;
            _forgetPhoneButton.Visible = true;
            _connectionStateLable2.Visible = true;
            _connectionStateLable2.Text = String.Format(Resources.ReconnectingBT, _gsmApplication.GSMDeviceModel);
            _gsmApplication.SignalQualityChanged -= SignalQualityChanged;
        }
        
        private void UpdateGuiConnected()
        {
            DoUpdateGuiConnected(Resources.CurrentlyConnectedToBT);            
        }
        
        private void UpdateGuiConnectedHfpOnly()
        {
            DoUpdateGuiConnected(Resources.CurrentlyConnectedToBTHfpOnly);
        }

        /// <summary>
        /// Shared by both connected states, which differ only in the format string; each takes the
        /// device model as its first argument. The reception text is filled at once from the
        /// current SignalQuality and then kept current through SignalQualityChanged.
        /// </summary>
        private void DoUpdateGuiConnected(string connectionText)
        {
            _connectionStateLable.Text = String.Format(connectionText, _gsmApplication.GSMDeviceModel);
            _connectButton.Visible = true;
            _forgetPhoneButton.Visible = true;
            _connectionStateLable2.Visible = true;
            UpdateSignalStrengtText(_gsmApplication.SignalQuality);
            _gsmApplication.SignalQualityChanged += SignalQualityChanged;            
        }
        
        private void UpdateGuiDisconnectedNotPaired()
        {
            HideAllButtons();
            _connectionStateLable.Text = Resources.ApplicationStateDisconnectedNotPairedBT;
            _connectionStateLable2.Visible = false;
            _gsmApplication.SignalQualityChanged -= SignalQualityChanged;
        }
        
        /// <summary>
        /// Unlike the not-paired state, a phone is known here, so connect and forget stay visible
        /// and the text names the device model.
        /// </summary>
        private void UpdateGuiDisconnectedPaired()
        {
            _connectionStateLable.Text = String.Format(Resources.ApplicationStateDisconnectedPairedBT,
                                                       _gsmApplication.GSMDeviceModel);
            _connectButton.Visible = true;
            _forgetPhoneButton.Visible = true;
            _connectionStateLable2.Visible = false;
            _gsmApplication.SignalQualityChanged -= SignalQualityChanged;
        }
        
        private void SignalQualityChanged(ISignalQuality signalquality)
        {
            UpdateSignalStrengtText(signalquality);
        }
        
        private void HideAllButtons()
        {
            _connectButton.Visible = false;
            _forgetPhoneButton.Visible = false;
        }
        
        /// <summary>
        /// Stops the application from calling back into this control once it is no longer in use.
        /// </summary>
        public void Uninitialize()
        {
            _gsmApplication.StateChange -= UpdateApplicationStateChanged;
            _gsmApplication.SignalQualityChanged -= SignalQualityChanged;
        }

        /// <summary>
        /// The buttons only forward the request; labels and buttons change only when the
        /// application later raises StateChange.
        /// </summary>
        private void ForgetPhoneButtonClick(object sender, EventArgs e)
        {
            _gsmApplication.ForgetPairedDevice();
        }

        private void ConnectButtonClick(object sender, EventArgs e)
        {
            _gsmApplication.ReConnect(0);
        }      

        /// <summary>
        /// Both placeholders come from CurrentLevel2 cast to int: the first is that level as text
        /// from GetSignalQualityAsString, the second is the number itself.
        /// </summary>
        private void UpdateSignalStrengtText(ISignalQuality signalquality)
        {
            _connectionStateLable2.Text = String.Format(Resources.PhoneReceptionDescription,
                                                     signalquality.GetSignalQualityAsString((int)signalquality.CurrentLevel2),
                                                     (int)signalquality.CurrentLevel2);       
        }
    }
}
