/*
 * Button type that shows the name and details of the last filter applied in the plugin's picture
 * browser. It redraws all its buttons whenever the document reports an item change, and ignores
 * changes that arrive before the plugin and display document exist.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class CurrentFilterName : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{4C794D6B-3127-4474-B56E-5564EB68C99D}";

        public CurrentFilterName( PictureViewerDocument document )
            : base( ButtonTypeID,
                Properties.Resources.ButtonTypeCurrentFilterNameName,
                Properties.Resources.ButtonTypeCurrentFilterNameDescription,
                Properties.Resources.PluginName,
                Properties.Resources.PictureBrowserInfoSubGroup )
        {
            Document = document;
           Document.OnItemsChange += new OnItemsChangeEventHandler( Document_OnItemsChange );
        }

        private void Document_OnItemsChange( object sender, EventArgs e )
        {
            if ( Plugin == null || Plugin.DisplayDocument == null ) return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType( ButtonTypeID );
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {

            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // The page handler is looked up by the plugin's browser name with an empty second
                // key.
                PageHandler handler = Document.GetPageHandler( ((PictureViewerPlugin)Plugin).GetBrowserName(), "" );

                // Name and details are joined with no separator between them.
                btn.TextObject.Text = handler.LastFilter.Name + handler.LastFilter.Details;
                // An ellipsis is used only when the text is cut and not wrapped.
                btn.TextObject.WordEllipsis = !btn.TextObject.WrapText && btn.TextObject.CutText;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // Setup view shows the type name with the normal text locked.
                btn.FixedSetupViewText = Name;
                btn.LockNormalText = true;
            }
        }
    }
}
