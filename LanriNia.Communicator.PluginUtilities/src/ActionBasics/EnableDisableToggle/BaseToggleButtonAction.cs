/*
 * Provides a generic plugin command whose setup dialog lets the user choose Enable, Disable or
 * Toggle, stored in an EnableDisableTogglePropertyContainer. ShowDialog opens
 * EnableDisableToggleForm on that container, and GetDetails reports the stored operation as
 * localized text.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.ActionBasics.EnableDisableToggle
{
    public class BaseToggleButtonAction<T> : PluginCommandWithPropertyContainer<T, EnableDisableTogglePropertyContainer>
    {
        public BaseToggleButtonAction(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
        }

        public override bool ShowDialog(EnableDisableTogglePropertyContainer propertyContainer)
        {
            using (var toggleForm = new EnableDisableToggleForm(Name, propertyContainer))
            {
                // The form writes into the container as the radio buttons change, so a cancelled
                // dialog returns false but keeps any change the user made.
                if (toggleForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }
            }

            return true;
        }

        public override string GetDetails(EnableDisableTogglePropertyContainer propertyContainer)
        {
            return propertyContainer.Operation.ToFriendlyString();
        }
    }
}
