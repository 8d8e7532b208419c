/*
 * Defines a button type, exported through MEF as an IPluginButtonType, that shows the document's
 * search status as its text. A normal update pulls the status string from the document and writes
 * it into the button, while the setup view shows the type's name with the normal text locked.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Search
{
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Commands;
    using LanriNia.Communicator.SkypePlugin.Properties;
    using PluginTypes = LanriNia.Communicator.PluginBase;

    [Export(typeof(PluginTypes.IPluginButtonType))]
    internal class SearchStateButtonType : PluginButtonTypeClass<SkypeDocument>
    {
        public const string ButtonTypeID = "{673F37A0-8C10-4ED5-9037-C54A368B0B25}";
        public SearchStateButtonType()
            : base(ButtonTypeID, 
                    Resources.SearchStatusName, 
                    Resources.SearchStatusDescription,
                    Resources.MainGroupName,
                    Resources.SearchSubGroup)
        {
        }

        #region Button Update
        public override void UpdateButton(int buttonID, List<PluginTypes.IProperty> properties)
        {
            VSCommunicatorLib.IDisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            // GetButtonFromID may give null for this ID, in which case nothing is changed.
            if (button != null)
            {
                button.TextObject.Text = this.Document.GetSearchStatus();
            }
        }
        #endregion

        #region Setup View Update
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            
            if (button != null)
            {
                // The setup view shows the type's name, not the live status.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
        #endregion
    }
}
