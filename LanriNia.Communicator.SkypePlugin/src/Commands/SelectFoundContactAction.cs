/*
 * Selects an entry in the contact search results from the pressed search list button. The button's
 * slot plus the search list scroll offset gives the result index. That index is stored as
 * SelectedFoundIndex when it is below TotalItemsCount, and the search layout is updated
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.ButtonTypes.Authorization;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin.Commands
{
    internal class SelectFoundContactAction : PluginCommandClass<SkypeDocument>
    {
        public static string CommandID { get { return "{024FAE62-C598-4996-ABE8-29F63D9B7B32}"; } }

        public SelectFoundContactAction()
            : base(CommandID,
                   Resources.SelectSearchResultContactCommandName,
                   Resources.SelectSearchResultContactCommandDescription,
                   Resources.MainGroupName,
                   Resources.SearchSubGroup)
        {
        }

        public override void Execute(List<IProperty> properties)
        {
            var pressedButton = Plugin.DisplayDocument.PressedButton;

            if (pressedButton != null
                && ButtonTypes.ButtonTypeExtensions.SearchListButtons.Contains(pressedButton.ButtonType.ButtonTypeID))
            {
                int foundIndex = pressedButton.ButtonType.ListIndex + Document.SearchListScroll.CurrentScrollIndex;

                if (foundIndex < Document.SearchListScroll.TotalItemsCount)
                {
                    // Unlike contact selection, no unread or missed call data is cleared here;
                    // only the index changes.
                    Document.SelectedFoundIndex = foundIndex;
                }
            }

            // Called on every execution, including when the button was not a search list button or
            // the index was out of range.
            Plugin.UpdateSearchLayoutAfterContactSelection();
        }
    }
}
