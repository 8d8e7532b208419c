/*
 * Selects an authorization request from the button the user pressed. The button must be one of the
 * authorization list button types. Its slot on screen plus the auth list scroll offset gives the
 * request's index, which becomes SelectedAuthIndex, and then buttons of one fixed type are
 * refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class SelectAuthContactAction : PluginCommandClass<SkypeDocument>
    {
        public static string CommandID { get { return "{027334FD-B215-49EC-A86E-39E70F994352}"; } }

        public SelectAuthContactAction()
            : base(CommandID,
                   Resources.SelectAuthContactCommandName,
                   Resources.SelectAuthContactCommandDescription,
                   Resources.MainGroupName,
                   Resources.AuthorizationSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var pressedButton = Plugin.DisplayDocument.PressedButton;

            if (pressedButton != null
                && ButtonTypeExtensions.AuthListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
            {
                int foundIndex = pressedButton.ButtonType.ListIndex + Document.AuthListScroll.CurrentScrollIndex;

                // Example: slot 0 with scroll offset 4 selects index 4, but only while at least 5
                // requests exist; otherwise nothing changes and no refresh happens.
                if (foundIndex < Document.AuthListScroll.TotalItemsCount)
                {
                    Document.SelectedAuthIndex = foundIndex;
                    UpdateAuthLayout();
                }
            }
        }

        private void UpdateAuthLayout()
        {
            // Only buttons of this single type ID are updated.
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{A792E88C-F2E1-4663-8CB7-82A02694EE4C}");
        }
    }
}
