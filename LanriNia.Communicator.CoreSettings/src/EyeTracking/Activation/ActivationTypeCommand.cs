/*
 * Defines a command that sets the eye tracker's ClickType from a stored activation type, describes
 * that setting as text, and offers a dialog to choose it. The choice is kept as a single property
 * named by CommandName, whose value is the integer of an ActivationType. ShowDialog writes that
 * property, and GetDetails and ExecuteMpaci2Command read it back.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    public class ActivationTypeCommand : TecSDKCommand
    {
        public const string CommandID = "{08CCC6CA-EE4F-48ac-9E77-4D6C3FA52752}";

        public const string CommandName = "CommandName";

        public ActivationTypeCommand()
            : base(
                CommandID,
                Resources.EyeTrackingActivationTypeCommandName,
                Resources.EyeTrackingActivationTypeCommandDescription,
                Resources.MainGroup,
                Resources.SubEyeTracking)
        {
            HasDialog = true;
        }

        public override void ExecuteMpaci2Command(List<IProperty> properties)
        {
            // The current ClickType is passed as the default to GetPropertyValue.
            short currentClickType = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.ClickType;
            short newClickType = (short)GetPropertyValue(properties, CommandName, currentClickType);
            Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.ClickType = newClickType;
            // ClickType is assigned before this call, so the update sees the new value.
            Document.UpdateEyeTrackingActivationTypeButtonTypes();
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string details = string.Empty;

            int value;
            // "undef" never parses as an int, so a missing property leaves details empty. A parsed
            // number that matches none of the three cases also yields an empty string.
            if (int.TryParse(GetPropertyValue(properties, CommandName, "undef"), out value))
            {
                ActivationType activationType = (ActivationType)value;
                switch (activationType)
                {
                    case ActivationType.Dwell:
                        details = Resources.EyeTrackingActivationTypeDwellDetails;
                        break;

                    case ActivationType.Switch:
                        details = Resources.EyeTrackingActivationTypeSwitchDetails;
                        break;

                    case ActivationType.Blink:
                        details = Resources.EyeTrackingActivationTypeBlinkDetails;
                        break;
                }
            }

            return details;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            using (var dialog = new ActivationTypeDialog())
            {
                dialog.DialogText = Name;
                int value;
                // When the property is missing or not a number, the dialog keeps its own initial
                // selection.
                if (int.TryParse(GetPropertyValue(properties, CommandName, "undef"), out value))
                {
                    dialog.ActivationType = (ActivationType)value;
                }
                DialogResult result = dialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // On OK the caller's list is emptied and left with one entry holding the
                    // chosen type's integer as text. On Cancel the list is untouched.
                    properties.Clear();
                    properties.Add(new PropertyClass(CommandName, ((int)dialog.ActivationType).ToString()));
                }

                return result == DialogResult.OK;
            }
        }
    }
}
