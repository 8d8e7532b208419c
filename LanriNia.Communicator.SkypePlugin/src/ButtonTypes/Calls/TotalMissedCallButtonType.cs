/*
 * Shows or hides a display button depending on whether the document counts any missed calls,
 * rather than writing a count into it. UpdateButton builds attributes from the button's current
 * state, overrides only visibility and writes them back. The setup view uses the shared
 * single-button helper with the type's name.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    public class TotalMissedCallButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public static string ButtonTypeID { get { return "{78D4C703-9753-4535-AAEB-5D726B255943}"; }}

        public TotalMissedCallButtonType() : base(
            ButtonTypeID,
            Properties.Resources.TotalMissedCallsName, 
            Properties.Resources.TotalMissedCallsDescription, 
            Properties.Resources.MainGroupName, 
            Properties.Resources.GeneralCategory)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if (button != null)
            {
                // The attributes start from the button itself, so only Visible changes when they
                // are applied.
                new ButtonAttributes(button)
                    {
                        Visible = new Tristate(ContactHasMissedCalls())
                    }.ApplyButtonAttributes(button);
            }

            Document.RequireSkypeKitDiscontinuedPopup();
        }

        private bool ContactHasMissedCalls()
        {
            // A count of zero hides the button, and any positive count, for example 3, shows it.
            return (Document.TotalMissedCallsCount() > 0);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Properties.Resources.TotalMissedCallsName);
        }
    }
}
