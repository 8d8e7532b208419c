/*
 * Button type that draws the library's most selected picture as a big picture on its buttons and
 * hides them when nothing is selected. Whenever the document reports an item change, all buttons
 * of this type are redrawn through the application's button type handler.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class ChoosedPictureThumbnail : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{08B3CCD6-B1A1-41f9-9B42-41C171191F9B}";

        public ChoosedPictureThumbnail( PictureViewerDocument document )
            : base( ButtonTypeID,
                    Properties.Resources.ButtonTypeChosenThumbnailName,
                    Properties.Resources.ButtonTypeChosenThumbnailDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.PictureBrowserSelectedPictureSubGroup )
        {
            Document = document;
            // Subscribed once for each instance; from then on every item change of the document
            // triggers a redraw.
            Document.OnItemsChange += new OnItemsChangeEventHandler( Document_OnItemsChange );
        }

        private void Document_OnItemsChange( object sender, EventArgs e )
        {
            // Item changes that arrive before the plugin and its display document are set are
            // ignored.
            if ( Plugin == null || Plugin.DisplayDocument == null ) return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType( ButtonTypeID );
        }

        public override void UpdateButton( int buttonID, List<IProperty> properties )
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if ( btn != null )
            {
                Item pic = Document.PictureLibrary.GetMostSelected();
                // With no selected picture the button is hidden rather than left showing the last
                // drawn image.
                if ( pic != null )
                {
                    btn.Visible = true;
                    pic.Thumbnail.Draw( Plugin.DisplayDocument, btn, false, DrawingType.AsBigPicture );
                }
                else
                {
                    btn.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView( int buttonID, List<IProperty> properties )
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if ( btn != null )
            {
                // In setup view the button shows the type name, and its normal text is locked.
                btn.FixedSetupViewText = Name;
                btn.LockNormalText = true;
            }
        }
    }
}
