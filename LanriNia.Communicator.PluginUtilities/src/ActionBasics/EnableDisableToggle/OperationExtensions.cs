/*
 * Turns an Operation into its localized display text from the resource strings.
 */
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.ActionBasics.EnableDisableToggle
{
    public static class OperationExtensions
    {
        public static string ToFriendlyString(this Operation operation)
        {
            switch (operation)
            {
                case Operation.Enable:
                    return Resources.Enable;
                case Operation.Disable:
                    return Resources.Disable;
                case Operation.Toggle:
                    return Resources.Toggle;
                default:
                    // Unknown values show the Enable text instead of throwing, unlike the form's
                    // radio button lookup.
                    return Resources.Enable;
            }
        }
    }
}
