/*
 * Colours an indicator button by the current GSM connection status. Disconnected and deactivated
 * states share one colour, and ready and busy each have their own. Each colour can be overridden
 * per button through a property and otherwise falls back to red, green or orange. Device state and
 * application state events both trigger a refresh of all buttons of this type. Those handlers,
 * like UpdateButton, catch any exception and pass it to ExceptionHandler so it does not escape
 * into the event source. The three colours are edited through a ConnectionStatusUserControl
 * created in StartEdit and read back in StopEdit.
 */
using System.Collections.Generic;
using System.Drawing;

using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.GSMPlugin.UserControls;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;
using LanriNia.Communicator.Utilities;

using VSCommunicatorLib;

namespace LanriNia.Communicator.GSMPlugin.ButtonTypes
{
    internal class ConnectionStatusButtonType : PluginButtonTypeClass<GSMDocument>
    {
        public new const string ButtonTypeID = "{B9ED99E2-6329-4171-A96F-0957E34CDF27}";

        /// <summary>
        /// Property keys under which each button stores its three colours. StartEdit, StopEdit and
        /// UpdateButton all read or write them.
        /// </summary>
        private const string BusyColorPropertyName = "Busy";
        private const string ReadyColorPropertyName = "Ready";
        private const string DisconnectedColorPropertyName = "Disconnected";

        /// <summary>
        /// Defaults are converted to the int colour form that GetPropertyValue returns and
        /// BackgroundColor is assigned.
        /// </summary>
        private readonly int _busyDefault = FastColorTranslator.ToWin32(Color.Orange);
        private readonly int _disconnectedDefault = FastColorTranslator.ToWin32(Color.Red);
        private readonly int _readyDefault = FastColorTranslator.ToWin32(Color.Green);
        private ConnectionStatusUserControl _userControl;

        public ConnectionStatusButtonType(GSMDocument document)
            : base(
                ButtonTypeID, Resources.ConnectionStatusButtonTypeName,
                Resources.ConnectionStatusButtonTypeDescription, Resources.MainGroupName, Resources.SubIndicators)
        {
            Document = document;

            Document.ConnectionHandler.DeviceStateChanged += DocumentStateChanged;
            Document.ConnectionHandler.ApplicationStateChanged += DocumentApplicationStateChanged;
        }

        /// <summary>
        /// The new state is ignored. Redrawing all buttons of this type makes UpdateButton read the
        /// status again from ConnectionHandler.
        /// </summary>
        private void DocumentApplicationStateChanged(GSMApplicationStateType newState)
        {
            try
            {
                Document.UpdateButtonsHelper(ButtonTypeID, true);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        /// <summary>
        /// Device state changes are handled like application state changes. The state and details
        /// arguments are not used, since UpdateButton reads the status itself.
        /// </summary>
        private void DocumentStateChanged(GSMDeviceStateType newState, object details)
        {
            try
            {
                Document.UpdateButtonsHelper(ButtonTypeID, true);
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            try
            {
                DisplayButton but = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

                if (but != null)
                {
                    // Deactivated and Disconnected both use the disconnected colour. A status
                    // value outside these four cases leaves the background as it was.
                    switch (Document.ConnectionHandler.ConnectionStatus)
                    {
                        case ConnectionStatus.Deactivated:
                            {
                                but.BackgroundColor = GetPropertyValue(properties, DisconnectedColorPropertyName,
                                                                       _disconnectedDefault);
                                break;
                            }
                        case ConnectionStatus.Disconnected:
                            {
                                but.BackgroundColor = GetPropertyValue(properties, DisconnectedColorPropertyName,
                                                                       _disconnectedDefault);
                                break;
                            }
                        case ConnectionStatus.Ready:
                            {
                                but.BackgroundColor = GetPropertyValue(properties, ReadyColorPropertyName,
                                                                       _readyDefault);
                                break;
                            }
                        case ConnectionStatus.Busy:
                            {
                                but.BackgroundColor = GetPropertyValue(properties, BusyColorPropertyName,
                                                                       _busyDefault);
                                break;
                            }
                    }
                }
            }
            catch (System.Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // The three colours are read first, falling back to the defaults when a property is
            // absent, so the control starts with this button's current settings.
            int busyColor = GetPropertyValue(properties, BusyColorPropertyName, _busyDefault);
            int disconnectedColor = GetPropertyValue(properties, DisconnectedColorPropertyName, _disconnectedDefault);
            int readyColor = GetPropertyValue(properties, ReadyColorPropertyName, _readyDefault);

            // An existing control is returned unchanged, so if StartEdit runs again before
            // StopEdit, the colours just read are not applied to it.
            if (_userControl == null)
            {
                _userControl = new ConnectionStatusUserControl(
                    disconnectedColor, readyColor, busyColor);
            }

            return _userControl;
        }

        public override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();

            if (_userControl != null)
            {
                // Each colour is saved as the string of its int value, under the same key that
                // StartEdit and UpdateButton read.
                properties.Add(new PropertyClass(BusyColorPropertyName,
                                                 _userControl.BusyColor.ToString()));
                properties.Add(new PropertyClass(ReadyColorPropertyName,
                                                 _userControl.ReadyCOlor.ToString()));
                properties.Add(new PropertyClass(DisconnectedColorPropertyName,
                                                 _userControl.DisconnectedColor.ToString()));
            }

            // Releasing the control makes the next StartEdit build a new one from that button's
            // saved colours.
            _userControl = null;

            return properties;
        }
    }
}
