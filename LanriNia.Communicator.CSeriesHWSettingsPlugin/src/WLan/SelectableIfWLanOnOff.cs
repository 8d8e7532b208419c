/*
 * Defines button types whose selectable state tracks whether the device's WLan is enabled. When
 * constructed, the abstract base subscribes to the WLan EnabledChanged event. On each change, it
 * asks the document to update the WLan button types and refreshes the window. UpdateButton sets
 * Selectable from the current state, with Command naming the WLan state in which the button is
 * blocked, and the two subclasses fix that Command.
 */
using System;
using System.Collections.Generic;
using Utilities = LanriNia.Communicator.PluginUtilities;
using DeviceAccess = LanriNia.Communicator.DeviceAccess;
using DisplayUtils = LanriNia.Communicator.PluginUtilities.Displays;
using Displays = VSCommunicatorLib;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    public abstract class SelectableIfWLanOnOffButton
        : PluginButtonTypeClass<DeviceSettingsDocument>
    {
        /// <summary>
        /// The WLan state in which the button is not selectable; only On and Off are acted on.
        /// </summary>
        public abstract WLanCommand Command { get; }

        protected SelectableIfWLanOnOffButton(string id, string name, string description)
            : base(id, name, description, Properties.Resources.SettingsGroupName, 
                Properties.Resources.WLanGroupName)
        {
            // DefaultCommands lists only the WLan on/off command.
            DefaultCommands = new List<string>(new string[] { OnOffCommand.CommandID });

            IWLan wLan = Device.Instance.WLan;
            if (wLan != null)
            {
                // Without a WLan interface, no handler is attached, so WLan changes trigger no
                // refresh from here.
                wLan.EnabledChanged += new EventHandler(OnWLanEnabledChanged);
            }
        }

        /// <summary>
        /// Updates the specified button based on the button type properties.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            base.UpdateButton(buttonID, properties);

            if (Document != null)
            {
                Displays.DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);

                IWLan wLan = Device.Instance.WLan;
                if (wLan != null)
                {
                    // For example, Command On with WLan enabled gives Selectable false, and with
                    // WLan disabled it gives true.
                    if (Command == WLanCommand.On)
                    {
                        button.Selectable = !wLan.Enabled;
                    }
                    else if (Command == WLanCommand.Off)
                    {
                        button.Selectable = wLan.Enabled;
                    }
                }
            }
        }

        public void OnWLanEnabledChanged(object sender, EventArgs eventArgs)
        {
            // With no document attached, the event is ignored.
            if (Document == null)
            {
                return;
            }
            Document.UpdateWLanButtonTypes();
            Document.DisplayDocument.Application.Tools.Window.Refresh();
        }
    }

    public class SelectableIfWLanOnButton
        : SelectableIfWLanOnOffButton
    {
        public static string ButtonTypeID
        {
            get { return "{F2D0BA51-64A9-4cd1-88A7-F65F32E5D69D}"; }
        }

        /// <summary>
        /// Initializes new instance..
        /// </summary>
        public SelectableIfWLanOnButton()
            : base(ButtonTypeID, Properties.Resources.SelectableIfWLanOnButtonName,
            Properties.Resources.SelectableIfWLanOnButtonDescription) { }

        public override WLanCommand Command
        {
            // Returning Off makes the button selectable exactly when WLan is enabled.
            get { return WLanCommand.Off; }
        }
    }

    public class SelectableIfWLanOffButton
        : SelectableIfWLanOnOffButton
    {
        public static string ButtonTypeID
        {
            get { return "{57F92FCF-F318-4bae-9D7F-5D7DA2961DD1}"; }
        }

        /// <summary>
        /// Initializes new instance..
        /// </summary>
        public SelectableIfWLanOffButton()
            : base(ButtonTypeID, Properties.Resources.SelectableIfWLanOffButtonName,
            Properties.Resources.SelectableIfWLanOffButtonDescription) { }

        public override WLanCommand Command
        {
            // Returning On makes the button selectable exactly when WLan is disabled.
            get { return WLanCommand.On; }
        }
    }
}
