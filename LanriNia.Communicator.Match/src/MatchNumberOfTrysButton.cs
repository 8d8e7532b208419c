/*
 * Shows the match document's try count as the text of a plugin button, while the setup view shows
 * the fixed button name instead. Each update looks up the display button by its ID through
 * Document.DisplayDocument.Display, so Document must be set before either update is called.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.Match.Properties;
    using LanriNia.Communicator.PluginBase;
    using System.Collections.Generic;
    using VSCommunicatorLib;

    class MatchNumberOfTrysButton : PluginButtonTypeClass<MatchDocument> {
        public static string ButtonTypeID {
            // Fixed GUID string that identifies this button type; the constructor passes it to the
            // base class.
            get { return "{9749C8E3-769A-4fc2-A1F6-329BE1D9F431}"; }
        }
        
        public MatchNumberOfTrysButton()
            : base(ButtonTypeID,
                   MatchResources.GameResultButtonName,
                   MatchResources.GameResultButtonInfo,
                   MatchResources.MatchMainGroupName,
                   MatchResources.Match) {
            Level = 1;
        }
        
        public override void UpdateButton(int buttonID, List<IProperty> properties) {
            DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            displayButton.TextObject.Text = Document.NumberOfTrys.ToString();
        }
        
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
            DisplayButton displayButton = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            displayButton.FixedSetupViewText = MatchResources.GameResultButtonName;
            displayButton.LockNormalText = true;
        }
    }
}
