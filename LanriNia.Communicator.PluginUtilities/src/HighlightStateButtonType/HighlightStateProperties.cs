/*
 * Holds the state a highlight button reacts to, read from and written back to the plugin's
 * property list under a single key.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.HighlightStateButtonType
{
    public class HighlightStateProperties
    {
        public const State DefaultStateToHighlight = State.Enabled;

        const string StateToHighlightProperty = "StateToHighlight";

        public HighlightStateProperties(List<IProperty> properties)
        {
            // A missing property falls back to Enabled, stored as its integer value.
            StateToHighlight = (State)PropertyHelper.GetPropertyValue(properties, StateToHighlightProperty, (int)State.Enabled);
        }

        public State StateToHighlight { get; set; }

        public void UpdateProperties(List<IProperty> properties)
        {
            // Clearing first leaves the list holding only this one property.
            properties.Clear();
            properties.Add(new PropertyClass(StateToHighlightProperty, (int)StateToHighlight));
        }
    }
}
