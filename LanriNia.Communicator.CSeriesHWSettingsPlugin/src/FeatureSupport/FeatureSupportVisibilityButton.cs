/*
 * Defines a button type whose visibility follows whether a chosen device feature is supported,
 * with an option to invert that rule. Each method wraps the button's property list in
 * FeatureSupportVisibilityButtonProperties to read or write the feature and the visibility state.
 * StartEdit loads stored values into one lazily created edit form, and StopEdit reads them back
 * into a new list, so the two work as a pair. UpdateButton sets visibility on the live button, and
 * UpdateButtonSetupView writes a description into its setup text.
 */
using System;
using System.Collections.Generic;
using Displays = LanriNia.Communicator.PluginUtilities.Displays;
using Properties = LanriNia.Communicator.CSeriesHWSettingsPlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CSeriesHWSettingsPlugin.FeatureSupport
{
    internal class FeatureSupportVisibilityButton : PluginButtonTypeClass<DeviceSettingsDocument>
    {
        internal FeatureSupportVisibilityButton()
            : base("{1BC811AB-32DF-4AC7-B5D9-AB2CF99C2F8D}",
                   Properties.Resources.FeatureSupportVisibilityButtonName,
                   Properties.Resources.FeatureSupportVisibilityButtonDescription,
                   Properties.Resources.SettingsGroupName,
                   Properties.Resources.DeviceGroupName)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> propertiesList)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var properties = new FeatureSupportVisibilityButtonProperties(propertiesList);
                bool featureSupported = properties.FeatureSupport.Supported;
                bool hideIfSupported = (properties.VisibilityState == FeatureSupportVisibilityState.Hide);
                // The XOR gives four cases. Supported with Show is true, supported with Hide is
                // false, unsupported with Show is false, and unsupported with Hide is true, so
                // Hide shows the button only where the feature is missing.
                bool showButton = featureSupported ^ hideIfSupported;

                // Visible is the only attribute assigned here before the attributes are applied
                // back to the button.
                var changedAttributes = new Displays.ButtonAttributes(button) { Visible = showButton ? Tristate.True : Tristate.False };
                changedAttributes.ApplyButtonAttributes(button);
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> propertiesList)
        {
            var properties = new FeatureSupportVisibilityButtonProperties(propertiesList);
            
            // The same form instance is reused across edits, so both fields are reset here from
            // the stored properties.
            _form.Value.FeatureSupport = properties.FeatureSupport;
            _form.Value.VisibilityState = properties.VisibilityState;

            return _form.Value;
        }

        public override List<IProperty> StopEdit()
        {
            var propertiesList = new List<IProperty>();
            // The wrapper is built over a fresh list, and that same list is returned, so the
            // result holds only what is set through the wrapper below.
            var properties = new FeatureSupportVisibilityButtonProperties(propertiesList);

            properties.FeatureSupport = _form.Value.FeatureSupport;
            properties.VisibilityState = _form.Value.VisibilityState;

            return propertiesList;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> propertiesList)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                var properties = new FeatureSupportVisibilityButtonProperties(propertiesList);

                var descriptionFormat = GetButtonTypeDescription(properties.VisibilityState);
                // The resource text serves as a format string, with the feature's Name as argument
                // 0.
                button.FixedSetupViewText = string.Format(descriptionFormat, properties.FeatureSupport.Name);
            }
        }

        private string GetButtonTypeDescription(FeatureSupportVisibilityState visibilityState)
        {
            switch (visibilityState)
            {
                case FeatureSupportVisibilityState.Show:
                    return Properties.Resources.ButtonShownIfFeatureSupported;

                case FeatureSupportVisibilityState.Hide:
                    return Properties.Resources.ButtonHiddenIfFeatureSupported;
            }

            // Any other state falls back to the shown-if-supported text.
            return Properties.Resources.ButtonShownIfFeatureSupported;
        }

        private readonly Lazy<FeatureSupportVisibilityButtonForm> _form =
            new Lazy<FeatureSupportVisibilityButtonForm>(() => new FeatureSupportVisibilityButtonForm());
    }
}
