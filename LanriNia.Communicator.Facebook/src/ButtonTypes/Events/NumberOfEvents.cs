/*
 * Displays how many events the document currently holds, as plain digits.
 */
using System;
using System.Globalization;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.ButtonTypes.Events
{
    class NumberOfEvents : FacebookButtonTypeBase
    {
        public const string ButtonId = "{0C8DA02B-BA60-4a17-8133-B8E5B136997B}";

        public NumberOfEvents(FacebookDocument document)
            : base(document, ButtonId, Resources.ButtonTypeNumberOfEventsName, Resources.ButtonTypeNumberOfEventsDescription, Resources.MainGroupName, Resources.SubEvents)
        {
        }

        public override void UpdateButton(int buttonId, System.Collections.Generic.List<IProperty> properties)
        {
            Document.FacebookButtonVisibleNotify();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);

            int numberOfEvents = Document.GetEvents().Count;
            // Zero leaves the button empty rather than showing "0". The invariant culture keeps
            // the digits independent of regional settings; for example, 12 events give "12".
            button.TextObject.Text = numberOfEvents != 0 ? numberOfEvents.ToString(CultureInfo.InvariantCulture) : String.Empty;
        }
    }
}
