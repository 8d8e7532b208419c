/*
 * Defines button types that are shown or hidden according to whether the device's WLan is enabled.
 * The abstract base computes visibility in UpdateButton from Command, and the two subclasses fix
 * Command to On or Off. Unlike the selectable types, this base attaches no event handler and
 * starts with an empty default command list.
 */
using System;
using System.Collections.Generic;
using Utilities = LanriNia.Communicator.PluginUtilities;
using DisplayUtils = LanriNia.Communicator.PluginUtilities.Displays;
using Displays = VSCommunicatorLib;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;
using DeviceAccess = LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities;


namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.WLan
{
    /// <summary>
    /// Abstract base class to create selectable button types 
    /// which visibility depends on availability of WLan.
    /// Thus button is visible only when availability of WLan
    /// is identical with the availability specified by the Command property. 
    /// </summary>
    public abstract class VisibleIfWLanOnOffButton
        : PluginButtonTypeClass<DeviceSettingsDocument>
    {
        /// <summary>
        /// The WLan state in which the button is visible; Toggle matches neither branch, so the
        /// button stays hidden.
        /// </summary>
        public abstract WLanCommand Command { get; }

        /// <param name="id">String unique ID of button type to register</param>
        /// <param name="name">String containing the buttontype name</param>
        /// <param name="description">String containing the button type description</param>
        protected VisibleIfWLanOnOffButton(
            string id, string name, string description)
        : base(id, name, description, Properties.Resources.SettingsGroupName, 
            Properties.Resources.WLanGroupName) 
        {
            // No default commands are attached to these button types.
            DefaultCommands = new List<string>();
        }

        public override void UpdateButton(
            int buttonID, List<IProperty> properties)
        {
            // The base update runs first, and the visibility computed below is applied after it.
            base.UpdateButton(buttonID, properties);
            
            if (Document != null)
            {
                Displays.DisplayButton button =
                    Document.DisplayDocument.Display.GetButtonFromID(buttonID);

                DisplayUtils.ButtonAttributes attributes =
                    new DisplayUtils.ButtonAttributes(button);

                // Visibility starts false, so a missing WLan interface or a Command other than On
                // or Off hides the button.
                bool buttonVisibility = false;
                IWLan wLan = Device.Instance.WLan;
                if (wLan != null)
                {
                    // For example, Command On shows the button while WLan is enabled, and Command
                    // Off shows it while WLan is disabled.
                    if (Command == WLanCommand.On)
                    {
                        buttonVisibility = wLan.Enabled;
                    }
                    else if (Command == WLanCommand.Off)
                    {
                        buttonVisibility = !wLan.Enabled;
                    }
                }

                // Visible is the only attribute assigned before the attributes are applied back to
                // the button.
                attributes.Visible = buttonVisibility ? Tristate.True : Tristate.False;
                attributes.ApplyButtonAttributes(button);
            }
        }
    }

    public class VisibleIfWLanOffButton
        : VisibleIfWLanOnOffButton
    {
        public static string ButtonTypeID
        {
            get { return "{27E8B49B-105C-4504-81DD-AC4F57EFB5B4}"; }
        }

        public VisibleIfWLanOffButton()
            : base(ButtonTypeID, Properties.Resources.VisibleIfWLanOffButtonName, 
                    Properties.Resources.VisibleIfWLanOffButtonDescription) { }

        public override WLanCommand Command
        {
            // Off makes the button visible only while WLan is disabled.
            get { return WLanCommand.Off; }
        }
    }

    public class VisibleIfWLanOnButton
        : VisibleIfWLanOnOffButton
    {
        public static string ButtonTypeID
        {
            get { return "{01623B16-2139-46e4-9894-99E23F3DE3C5}"; }
        }

        public VisibleIfWLanOnButton()
            : base(ButtonTypeID, Properties.Resources.VisibleIfWLanOnButtonName, 
            Properties.Resources.WLanStatusOnButtonTypeDescription) { }

        public override WLanCommand Command
        {
            // On makes the button visible only while WLan is enabled.
            get { return WLanCommand.On; }
        }
    }
}
