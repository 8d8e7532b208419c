/*
 * Shows the library's item count as button text. The constructor subscribes to the document's
 * item-change event. Each change asks the host to update every button of this type's ID.
 * UpdateButton writes the count, and the setup view shows the type name with its text locked.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// Button showing the number of items in the library.
    /// </summary>
    public class LibraryCount : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{17AC3D11-5761-4595-98DB-7DCE9359FE38}";

        public LibraryCount( PictureViewerDocument document )
            : base( ButtonTypeID,
                    Properties.Resources.ButtonTypeLibraryCountName,
                    Properties.Resources.ButtonTypeLibraryCountDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.GeneralSubGroup )
        {
            Document = document;
            // Subscribed before any plugin is attached, which is why the handler checks Plugin
            // before using it.
            Document.OnItemsChange += new OnItemsChangeEventHandler( Document_OnItemsChange );
        }

        private void Document_OnItemsChange( object sender, System.EventArgs e )
        {
            // Skips repainting while no plugin or display is attached.
            if ( Plugin == null || Plugin.DisplayDocument == null ) return;
            // Updates by type ID, so every button of this type on the display is refreshed, not
            // just one.
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType( ButtonTypeID );
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // An ID not found on the display gives null, and the button is left untouched.
            if (btn != null)
            {
                // Rewritten on every item change, so the count follows additions and removals.
                btn.TextObject.Text = Document.LibraryCount.ToString();
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // The setup view shows the type's name instead of a count.
                btn.FixedSetupViewText = Name;
                btn.LockNormalText = true;
            }
        }
    }
}
