/*
 * Calls ToggleParticipant for the entry on the pressed participant list button instead of setting
 * a single selection. The button's slot plus the participant list scroll offset gives the index.
 * If the index is below TotalItemsCount, that entry is passed to ToggleParticipant and buttons of
 * one fixed type are refreshed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Participant;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    public class SelectParticipantAction : PluginCommandClass<SkypeDocument>
    {
        public static string CommandID { get { return "{C477B64A-DABF-4CBE-861D-644DCAA42359}"; } }

        public SelectParticipantAction()
            : base(CommandID,
                   Resources.SelectParticipantCommandName,
                   Resources.SelectParticipantCommandDescription,
                   Resources.MainGroupName,
                   Resources.ParticipantListSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var pressedButton = Plugin.DisplayDocument.PressedButton;

            if (pressedButton != null
                && ButtonTypes.ButtonTypeExtensions.ParticipantListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
            {
                int foundIndex = pressedButton.ButtonType.ListIndex + Document.ParticipantListScroll.CurrentScrollIndex;

                if (foundIndex < Document.ParticipantListScroll.TotalItemsCount)
                {
                    // Without scrolling in between, repeated presses pass the same index: slot 1
                    // at offset 3 gives 4 each time.
                    Document.ToggleParticipant(foundIndex);
                    UpdateLayout();
                }
            }
        }

        private void UpdateLayout()
        {
            // The refresh covers only buttons of this one type and runs only after a valid index.
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{40DD9765-CB59-455E-8959-C3183CD67405}");
        }
    }
}
