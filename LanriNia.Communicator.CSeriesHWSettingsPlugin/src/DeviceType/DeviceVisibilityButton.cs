namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.DeviceType
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Communicator.PluginBase;
    using VSCommunicatorLib;
    using DeviceAccess;
    using Communicator.PluginUtilities.Displays;
    using Properties;
    using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

    /// <summary>
    /// This button type allows to show depending on the current device type.
    /// </summary>
    public class DeviceVisibilityButton : PluginButtonTypeClass<DeviceSettingsDocument>
    {
        /// <summary>
        /// Gets the button type ID.
        /// </summary>
        /// <value>
        /// The button type ID.
        /// </value>
        public static string ButtonTypeID { get { return @"{1745418A-A036-4be2-9FBD-D10F400C290E}"; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceVisibilityButton" /> class.
        /// </summary>
        public DeviceVisibilityButton()
            : base(ButtonTypeID, Resources.DeviceVisibilityButtonName, Resources.DeviceVisibilityButtonDescription, Resources.SettingsGroupName, Resources.DeviceGroupName)
        { }

        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.PluginBase.PluginButtonTypeClass{TDocument}.UpdateButton"/> method from Communicator.
        /// </summary>
        /// <param name="buttonID">The button ID you have choosen for the button you are giving.</param>
        /// <param name="properties">The properties belonging to the above button.</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            base.UpdateButton(buttonID, properties);

            // The visibility depends on the device type found at runtime, compared with the chosen
            // set.
            DisplayButton button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                ISet<DeviceType> types = DeviceTypeSetFromProperties(properties);
                // An empty set, for example when no name parses, hides the button on every device.
                bool visible = types.Contains(Device.Instance.Type);
                ButtonAttributes attributes = new ButtonAttributes(button);
                // Visibility is always set explicitly to true or false and never left undefined.
                attributes.Visible = visible ? Utilities.Tristate.True : Utilities.Tristate.False;
                attributes.ApplyButtonAttributes(button);
            }
        }


        private VisibleOnDeviceButtonTypeForm _setupForm;

        /// <summary>
        /// The property key under which the chosen device names are saved, comma-separated.
        /// </summary>
        private const string ShowForDevicesName = "EnabledDevices";

        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.PluginBase.PluginButtonTypeClass{TDocument}.StartEdit"/> method from Communicator.
        /// </summary>
        /// <param name="properties">The properties for this button type.</param>
        /// <returns>The control for editing the properties.</returns>
        /// <remarks>This will be called if a new button type should be set or an existing one should be edited.</remarks>
        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // The form is kept so StopEdit can read the choice back; StopEdit before StartEdit
            // would find it null.
            _setupForm = new VisibleOnDeviceButtonTypeForm()
            {
                ShowForDevices = DeviceTypeSetFromProperties(properties),
            };

            return _setupForm;
        }

        private ISet<DeviceType> DeviceTypeSetFromProperties(List<IProperty> properties)
        {
            // A missing property means the button was never configured.
            string types = this.GetPropertyValue(properties, ShowForDevicesName, (string)null);
            if (types == null)
            {
                // Unconfigured buttons show on C-Series and I-Series devices only.
                return new SortedSet<DeviceType>() { DeviceType.CSeries, DeviceType.ISeries };
            }
            else
            {
                SortedSet<DeviceType> typeSet = new SortedSet<DeviceType>();
                // Names are split on commas with no trimming, so "C-Series, P10" does not match "
                // P10".
                foreach (string type in types.Split(','))
                {
                    DeviceType singleType;
                    // Unknown names are skipped rather than failing the whole list.
                    if (TryParseDeviceName(type, out singleType))
                    {
                        typeSet.Add(singleType);
                    }
                }
                return typeSet;
            }

        }

        private static bool TryParseDeviceName(string name, out DeviceType type)
        {
            // The fixed invariant names are tried first so saved settings do not depend on the UI
            // language.
            foreach (DeviceType candidate in Enum.GetValues(typeof(DeviceType)))
            {
                if (InvariantDeviceName(candidate) == name)
                {
                    type = candidate;
                    return true;
                }
            }

            // Falls back to the enum member name, case-sensitive, for names not in the invariant
            // list.
            return Enum.TryParse<DeviceType>(name, out type);
        }

        private static List<IProperty> PropertiesFromDeviceTypeSet(ISet<DeviceType> types)
        {
            return new List<IProperty>()
            {
                new PropertyClass(
                    ShowForDevicesName,
                    string.Join(",", types.Select(InvariantDeviceName)))
            };
        }

        private static string LocalizedDeviceName(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.CSeries: return Resources.CSeriesDeviceName;
                case DeviceType.ISeries: return Resources.ISeriesDeviceName;
                case DeviceType.P10: return Resources.P10DeviceName;
                // Any type not listed, as well as PC, is shown as a generic PC.
                case DeviceType.GenericPc:
                default:
                    return Resources.GenericPcDeviceName;
            }
        }


        private static string InvariantDeviceName(DeviceType type)
        {
            switch (type)
            {
                case DeviceType.CSeries: return "C-Series";
                case DeviceType.ISeries: return "I-Series";
                case DeviceType.P10: return "P10";
                // Unlisted types are saved as "Generic PC" and read back as PC, so such a choice
                // changes on saving.
                case DeviceType.GenericPc:
                default:
                    return "Generic PC";
            }
        }


        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.PluginBase.PluginButtonTypeClass{TDocument}.StopEdit"/> method from Communicator.
        /// </summary>
        /// <returns>The edited properties.</returns>
        public override List<IProperty> StopEdit()
        {
            return PropertiesFromDeviceTypeSet(_setupForm.ShowForDevices);
        }

        /// <summary>
        /// Overrides the <see cref="LanriNia.Communicator.PluginBase.PluginButtonTypeClass{TDocument}.UpdateButtonSetupView"/> method from Communicator.
        /// </summary>
        /// <param name="buttonID">The button ID.</param>
        /// <param name="properties">The properties.</param>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            // Goes through Plugin rather than Document, unlike UpdateButton, to reach the display.
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // Lists the device types in the UI language for the setup view, e.g. the default
                // shows both series names.
                button.FixedSetupViewText = string.Format(
                    Resources.ButtonVisibleIfOnDevice,
                    string.Join(", ", DeviceTypeSetFromProperties(properties).Select(LocalizedDeviceName)));
            }
        }
    } // end of public class DeviceVisibilityButton : PluginButtonTypeClass<DeviceSettingsDocument>
} // end of namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.DeviceType
