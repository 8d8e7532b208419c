/*
 * Keeps one status text for a connection-indicator button type and paints it on each placed button
 * of that type. The constructor picks a starting text by GetIsTamarin and subscribes to the
 * connection handler's device-state and application-state events. Each handler sends the event to
 * one of two branches chosen by GetIsTamarin. The branch rewrites the shared _statusText from
 * resource strings, some formatted with the current device name or COM port. The handler then asks
 * the document to refresh this type's buttons, and UpdateButton copies the text onto them. In the
 * GSM branches, a COM port setting of zero or less, or a deactivated connection, overrides
 * whatever state arrives.
 */
using System.Collections.Generic;

using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    /// <summary>
    /// Status text shared by every button of this type. It is kept in one field, built from state
    /// events and only copied onto the buttons in UpdateButton.
    /// </summary>
    internal class ConnectionStatusTextButtonType : PluginButtonTypeClass<GSMDocument>
    {
        /// <summary>
        /// Hides the base member with new. It is passed both to the base constructor and to every
        /// UpdateButtonsHelper call, so a refresh reaches only buttons of this type.
        /// </summary>
        public new const string ButtonTypeID = "{6F015CE1-E4E0-4b2d-A7BE-CDCC90E1590C}";

        /// <summary>
        /// Handlers overwrite this, and states they do not map leave it untouched. After a run of
        /// events it can therefore still hold text set by an earlier event of either kind.
        /// </summary>
        private string _statusText;

        public ConnectionStatusTextButtonType(GSMDocument document)
            : base(
                ButtonTypeID, Resources.ConnectionStatusTextButtonTypeName,
                Resources.ConnectionStatusTextButtonTypeDescription, Resources.MainGroupName, Resources.SubIndicators)

        {
            // Document must be assigned first, because GetIsTamarin and ConnectionHandler are read
            // from it just below.
            Document = document;

            // The starting text depends on GetIsTamarin: a not-initialised Bluetooth text when it
            // is true, otherwise the not-configured GSM text.
            if (Document.GetIsTamarin())
            {
                _statusText = Resources.ApplicationStateNotInitializedBT;
            }
            else
            {
                _statusText = Resources.GSMNotConfigured;
            }

            // Handlers are attached only after the starting text is set, so a button refreshed
            // before any event still shows that starting text.
            Document.ConnectionHandler.DeviceStateChanged += DocumentStateChanged;
            Document.ConnectionHandler.ApplicationStateChanged += DocumentApplicationStateChanged;
        }

        private void DocumentApplicationStateChanged(GSMApplicationStateType newState)
        {
            // Each event is turned into text on the branch chosen by GetIsTamarin, and the buttons
            // are redrawn afterwards, so they always show the text just set.
            if (Document.GetIsTamarin())
            {
                // This branch is taken when GetIsTamarin returns true, the same test the
                // constructor and the device-state handler use.
                DocumentApplicationStateChangedBetula(newState);
            }
            else
            {
                DocumentApplicationStateChangedGsm(newState);
            }

            // This runs after either branch, even after the GSM branch has caught and shown an
            // exception, so buttons are redrawn with whatever text now stands.
            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        /// <summary>
        /// Maps application states to the Bluetooth (BT) resource texts. No COM port or
        /// deactivation checks are made here, unlike the GSM branch.
        /// </summary>
        private void DocumentApplicationStateChangedBetula(GSMApplicationStateType newState)
        {
            // States with no case here keep the previous text.
            switch (newState)
            {
                case GSMApplicationStateType.Configure:
                    {
                        _statusText = Resources.ApplicationStateConfigureBT;
                        break;
                    }
                case GSMApplicationStateType.Active:
                    {
                        _statusText = Resources.ApplicationStateActiveBT;
                        break;
                    }
                case GSMApplicationStateType.Pairing:
                    {
                        _statusText = Resources.ApplicationStatePairingBT;
                        break;
                    }
                case GSMApplicationStateType.Searching:
                    {
                        _statusText = Resources.ApplicationStateSearchingBT;
                        break;
                    }
                case GSMApplicationStateType.Initializing:
                    {
                        _statusText = Resources.ApplicationStateInitializingBT;
                        break;
                    } 
                // Example: if CurrentDeviceName is "Phone" and the resource text has a {0}
                // placeholder, the placeholder becomes "Phone". The name is read from the document
                // now, not when the state began.
                case GSMApplicationStateType.Connected:
                    {
                        // The Connected, HFP-only, Connecting, DisconnectedPaired and ConnectionLost
                        // texts take the current device name as a format argument, read when the
                        // event arrives.
                        _statusText = string.Format(
                            Resources.ApplicationStateConnectedBT,
                            Document.CurrentDeviceName);
                        break;
                    } 
                case GSMApplicationStateType.ConnectHfpOnly:
                    {
                        _statusText = string.Format(
                            Resources.ApplicationStateConnectedHfpOnlyBT,
                            Document.CurrentDeviceName);
                        break;
                    }
                case GSMApplicationStateType.Connecting:
                    {
                        _statusText = string.Format(
                            Resources.ApplicationStateConnectingBT,
                            Document.CurrentDeviceName);
                        break;
                    }
                case GSMApplicationStateType.DisconnectedNotPaired:
                    {
                        _statusText = Resources.ApplicationStateDisconnectedNotPairedBT;
                        break;
                    }
                case GSMApplicationStateType.DisconnectedPaired:
                    {
                        _statusText = string.Format(
                            Resources.ApplicationStateDisconnectedPairedBT,
                            Document.CurrentDeviceName);
                        break;
                    }
                case GSMApplicationStateType.ConnectionLost:
                    {
                        // ConnectionLost (reconnecting) reuses the Connecting text.
                        _statusText = string.Format(
                            Resources.ApplicationStateConnectingBT,
                            Document.CurrentDeviceName);
                        break;
                    }
                // NotInitialized restores the same text the constructor starts with on this
                // branch.
                case GSMApplicationStateType.NotInitialized:
                    {
                        _statusText = Resources.ApplicationStateNotInitializedBT;
                        break;
                    }
            }
        }

        /// <summary>
        /// Example: with ComPort 3 and a connection that is not Deactivated, Active gives
        /// GSMActivated, while Connecting leaves the text unchanged. With ComPort 0, every state
        /// gives GSMNotConfigured.
        /// </summary>
        private void DocumentApplicationStateChangedGsm(GSMApplicationStateType newState)
        {
            try
            {
                // A COM port setting of zero or less means no port has been chosen; that text wins
                // over any state passed in.
                int settingsComPort = Properties.Settings.Default.ComPort;

                if (settingsComPort <= 0)
                {
                    // Passed through string.Format with no arguments, so a {0} placeholder in this
                    // resource would raise a FormatException, which the catch below shows.
                    _statusText = string.Format(Resources.GSMNotConfigured);
                }
                else
                {
                    // A deactivated connection shows the inactive text whatever state arrives.
                    if (Document.ConnectionHandler.ConnectionStatus == ConnectionStatus.Deactivated)
                    {
                        _statusText = string.Format(Resources.GSMInactive);
                    }
                    else
                    {
                        // Only Configure and Active change the text here; other application
                        // states keep the last text, often one set by a device state event.
                        switch (newState)
                        {
                            case GSMApplicationStateType.Configure:
                                {
                                    // Configure shows the same inactive text as a deactivated
                                    // connection.
                                    _statusText = string.Format(Resources.GSMInactive);
                                    break;
                                }
                            case GSMApplicationStateType.Active:
                                {
                                    _statusText = string.Format(Resources.GSMActivated);
                                    break;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Errors from reading settings or formatting are shown, not rethrown, so the
                // caller still goes on to refresh the buttons.
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// details is forwarded only to the GSM branch, where just the Stopped case reads it.
        /// </summary>
        private void DocumentStateChanged(GSMDeviceStateType newState, object details)
        {
            if (Document.GetIsTamarin())
            {
                // The Tamarin branch ignores details.
                DocumentStateChangedTamarin(newState);
            }
            else
            {
                DocumentStateChangedGsm(newState, details);
            }

            Document.UpdateButtonsHelper(ButtonTypeID, true);
        }

        /// <summary>
        /// Device states with no case here keep the previous text: the port states,
        /// FoundButUninitialized and Stopped.
        /// </summary>
        private void DocumentStateChangedTamarin(GSMDeviceStateType newState)
        {
            switch (newState)
            {
                // Idle changes the text only while the application is Connected or
                // ConnectedHfpOnly; otherwise the previous text stays.
                case GSMDeviceStateType.Idle:
                    {
                        // Example: Idle after SendingMessages replaces the sending text with the
                        // connected text again, but only while ApplicationState reads Connected or
                        // ConnectHfpOnly at that moment.
                        if (Document.GsmApplication.ApplicationState == GSMApplicationStateType.Connected)
                        {
                            _statusText = string.Format(
                                Resources.ApplicationStateConnectedBT,
                                Document.CurrentDeviceName);
                        }
                        else if (Document.GsmApplication.ApplicationState == GSMApplicationStateType.ConnectHfpOnly)
                        {
                            _statusText = string.Format(
                                Resources.ApplicationStateConnectedHfpOnlyBT,
                                Document.CurrentDeviceName);
                        }

                        break;
                    }
                // The message and call texts are plain resources with no device name, and are
                // shared with the GSM branch.
                case GSMDeviceStateType.SendingMessages:
                    {
                        _statusText = Resources.SendingMessages;
                        break;
                    }
                case GSMDeviceStateType.GettingMessages:
                    {
                        _statusText = Resources.GettingMessages;
                        break;
                    }
                case GSMDeviceStateType.DeletingMessages:
                    {
                        _statusText = Resources.DeletingMessages;
                        break;
                    }
                case GSMDeviceStateType.OutgoingCall:
                    {
                        _statusText = Resources.OutgoingCall;
                        break;
                    }
                case GSMDeviceStateType.IncommingCall:
                    {
                        _statusText = Resources.IncommingCall;
                        break;
                    }
                case GSMDeviceStateType.CallInProgress:
                    {
                        _statusText = Resources.CallInProgress;
                        break;
                    }
            }
        }

        /// <summary>
        /// Same order of checks as the application handler: missing port, then deactivated, then
        /// the device state itself.
        /// </summary>
        private void DocumentStateChangedGsm(GSMDeviceStateType newState, object details)
        {
            try
            {
                // Checked before the state itself, exactly as in the application-state branch. A
                // port setting of zero or less gives GSMNotConfigured, whatever device state
                // arrives.
                int settingsComPort = Properties.Settings.Default.ComPort;

                if (settingsComPort <= 0)
                {
                    _statusText = string.Format(Resources.GSMNotConfigured);
                }
                else
                {
                    // Once the port is set, a Deactivated connection wins over the incoming device
                    // state.
                    if (Document.ConnectionHandler.ConnectionStatus == ConnectionStatus.Deactivated)
                    {
                        _statusText = string.Format(Resources.GSMInactive);
                    }
                    else
                    {
                        switch (newState)
                        {
                            case GSMDeviceStateType.PortNotOpened:
                                {
                                    // The port-related texts are formatted with the COM port
                                    // currently in use, not with the saved setting.
                                    _statusText = string.Format(Resources.PortNotOpened, Document.CurrentComPort);
                                    break;
                                }
                            case GSMDeviceStateType.PortOpened:
                                {
                                    _statusText = string.Format(
                                        Resources.PortOpened, Document.CurrentComPort
                                        );
                                    break;
                                }
                            // FoundButUninitialized and Idle format their text with the device
                            // name instead of the port.
                            case GSMDeviceStateType.FoundButUninitialized:
                                {
                                    _statusText = string.Format(
                                        Resources.FoundButUninitialized, Document.CurrentDeviceName
                                        );
                                    break;
                                }
                            case GSMDeviceStateType.Idle:
                                {
                                    // In the GSM branch, Idle always sets a text, unlike the
                                    // Tamarin branch, which checks the application state first.
                                    _statusText = string.Format(
                                        Resources.Idle, Document.CurrentDeviceName
                                        );
                                    break;
                                }
                            case GSMDeviceStateType.SendingMessages:
                                {
                                    _statusText = Resources.SendingMessages;
                                    break;
                                }
                            case GSMDeviceStateType.GettingMessages:
                                {
                                    _statusText = Resources.GettingMessages;
                                    break;
                                }
                            case GSMDeviceStateType.DeletingMessages:
                                {
                                    _statusText = Resources.DeletingMessages;
                                    break;
                                }
                            case GSMDeviceStateType.OutgoingCall:
                                {
                                    _statusText = Resources.OutgoingCall;
                                    break;
                                }
                            case GSMDeviceStateType.IncommingCall:
                                {
                                    _statusText = Resources.IncommingCall;
                                    break;
                                }
                            case GSMDeviceStateType.CallInProgress:
                                {
                                    _statusText = Resources.CallInProgress;
                                    break;
                                }
                            case GSMDeviceStateType.Stopped:
                                {
                                    // For Stopped, details is cast to StoppedReason; a details
                                    // value of another type throws, and the catch below shows it.
                                    // Only PinCodeControlEnabled changes the text.
                                    var reason = (StoppedReason) details;

                                    // Example: details of PinCodeControlEnabled gives the Stopped
                                    // text with the PinCodeControlEnabled text as its argument.
                                    // Any other reason keeps the previous text.
                                    if (reason == StoppedReason.PinCodeControlEnabled)
                                    {
                                        _statusText = string.Format(Resources.Stopped, Resources.PinCodeControlEnabled);
                                    }

                                    break;
                                }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // As in the application-state branch, the exception is shown and
                // DocumentStateChanged still refreshes the buttons.
                ExceptionHandler.ShowException(ex);
            }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // The button is looked up through Document.DisplayDocument, and the properties
            // argument is not read. An ID with no button leaves nothing to update.
            DisplayButton but = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (but != null)
            {
                // Every button of this type shows the same last text, whatever its properties.
                but.TextObject.Text = _statusText;
            }
        }
    }
}
