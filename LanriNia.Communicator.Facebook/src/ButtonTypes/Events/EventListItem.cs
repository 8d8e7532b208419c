/*
 * Fills one slot of a scrolling event list. Each button reads its ListIndex, asks the document for
 * the event at that index and shows its name. A slot with no event is cleared, hidden and made
 * unselectable. A slot showing the loading text stays visible but cannot be selected. Selecting a
 * slot runs SetActiveEvent by default.
 */
using System.Collections.Generic;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events
{
    class EventListItem : FacebookButtonTypeBase
    {
        public const string ButtonId = "{3348EACA-D223-42e1-BB4D-696BAF4BB44A}";

        public EventListItem(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeEventListName, Resources.ButtonTypeEventListDescription, Resources.MainGroupName, Resources.SubEvents)
        {
            IsList = true;
            DefaultCommands = new List<string>(new string[] { Commands.SetActiveEvent.CommandId });
        }

        public override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            var index = button.ButtonType.ListIndex;
            string eventName = GetEventName(index);
            // A null event and an event with an empty name are handled the same way, because
            // GetEventName turns a missing event into an empty string.
            if (string.IsNullOrEmpty(eventName))
            {
                button.TextObject.Text = string.Empty;
                button.Visible = false;
                Document.SetButtonSelectable(button, false);
                return;
            }

            button.TextObject.Text = eventName; 
            // Compares the name with the Resources.DisplayLoading text, so a row showing exactly
            // that text is visible but not selectable.
            Document.SetButtonSelectable(button, eventName != Resources.DisplayLoading);
            
            button.Visible = true;
        }

        private string GetEventName(int index)
        {
            var eventItem = Document.GetEvent(index);
            return eventItem != null ? eventItem.Name : string.Empty;
        }
    }
}
