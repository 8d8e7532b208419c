/*
 * Command that writes the eye tracker's current activation type into a variable as text. This
 * class only supplies the value, through GetValueToCopy, and the value is read from the wrapper's
 * ClickType each time the method runs.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.Activation
{
    class CopyActivationTypeToVariableCommand :
        CopyValueToVariableCommand<CoreSettingsDocument, CopyValueToVariableCommandProperties>
    {
        internal CopyActivationTypeToVariableCommand() : base("{0C9F7E84-9A73-411A-9480-3F58BC9DFEDC}",
                                                              Properties.Resources.
                                                              CopyActivationTypeToVariableCommandName,
                                                              Properties.Resources.
                                                              CopyActivationTypeToVariableCommandDescription,
                                                              Properties.Resources.MainGroup,
                                                              Properties.Resources.SubEyeTracking)
        {}

        /// <summary>
        /// ClickType is cast to ActivationType and named through ActivationTypeProperty.Values. A
        /// click type with no entry in that table returns "UnknownActivationType" instead of null,
        /// so this method never returns null.
        /// </summary>
        protected override string GetValueToCopy(CopyValueToVariableCommandProperties properties)
        {
            ActivationType value = (ActivationType) Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.ClickType;
            string valueStr;
            ActivationTypeProperty.Values.TryGetValue(value, out valueStr);
            if (valueStr != null) {
                return valueStr;
            }
            return "UnknownActivationType";
        }
    }
}
