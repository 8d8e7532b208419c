/*
 * List button type whose buttons each draw one thumbnail from the picture browser, chosen by the
 * button's list index plus an offset. In pictures-only mode the index skips the filter's groups
 * and adds the document's separate scroll level for this type. Otherwise the browser's page
 * handler maps the index, and may first resync its scroll size to the number of thumbnail buttons
 * on the page. Buttons with no item behind them are hidden, and all buttons of this type are
 * redrawn on every item change of the document.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public class PictureThumbnail : ResetableMultiselectableList
    {
        public const string ButtonTypeID = "{45E054D8-9399-453b-8485-DDC72B31F7CB}";

        public PictureThumbnail( PictureViewerDocument document )
            : base( ButtonTypeID,
                    Properties.Resources.ButtonTypePictureThumbnailName,
                    Properties.Resources.ButtonTypePictureThumbnailDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.PictureBrowserItemsSubGroup )
        {
            // Marks the type as a list, so each button gets its own ListIndex.
            IsList = true;
            Document = document;
            DefaultCommands = new List<string>();
            // Command that these buttons run by default, registered by its ID.
            DefaultCommands.Add( "{BD300CE4-ABC8-4abc-9ADF-962EB8638979}" );
            Document.OnItemsChange += new OnItemsChangeEventHandler(_document_OnItemsChange);
        }

        private void _document_OnItemsChange( object sender, EventArgs e )
        {
            if ( Plugin == null || Plugin.DisplayDocument == null ) return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType( ButtonTypeID );
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // Zero-based position of this button among the thumbnail buttons on its page.
                int listIndex = btn.ButtonType.ListIndex;
                PageHandler handler = Document.GetPageHandler( ((PictureViewerPlugin)Plugin).GetBrowserName(),  "" );
                Item item = null;
                if ( ((PictureViewerPlugin)Plugin).GetUseOnlyPictures() )
                {
                    // Groups come first in the filter output, so they are skipped: with 2 groups
                    // and scroll level 5, button 0 draws output item 7.
                    listIndex += ((PictureViewerFilter)handler.LastFilter).GetGroupsCount();
                    listIndex += Document.OtherListsScrollManager.GetScrollLevel( ButtonTypeID );
                    item = handler.LastFilter.OutputItems.GetAt( listIndex );
                }
                else
                {
                    // One-shot check: the flag is cleared before checking, so only the first
                    // button drawn after the flag is set runs it.
                    if ( ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck )
                    {
                        ((PictureViewerPlugin)Plugin).ThumbnailScrollCheck = false;
                        ScrollInfo info = handler.GetScrollInfo();
                        if ( info != null )
                        {
                            // Highest list index plus one gives the number of thumbnail buttons on
                            // the page, e.g. indexes 0 to 11 give 12.
                            int actCount = btn.Page.GetHighestListIndexByType( PictureThumbnail.ButtonTypeID ) + 1;
                            if ( actCount != info.UiListSize )
                            {
                                // When the page's button count differs from the one the scroll
                                // info holds, scrolling is reset to the end using the new count.
                                handler.SetScrolling( LanriNia.Communicator.PluginUtilities.Commands.ScrollType.scrollLast, 0, actCount );
                            }
                        }
                    }
                    // In this mode the handler applies its own offset to the button index.
                    item = handler.GetItemByIndex( listIndex );
                }
                if ( item != null )
                {
                    btn.Visible = true;
                    item.Thumbnail.Draw( Plugin.DisplayDocument,  btn, false, DrawingType.AsThumbnail );
                }
                else
                {
                    btn.Visible = false;
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (btn != null)
            {
                // Setup view numbers buttons from 1, e.g. ListIndex 0 shows as the name followed
                // by 1.
                btn.FixedSetupViewText = Name + " " + (btn.ButtonType.ListIndex + 1);
                btn.LockNormalText = true;
            }
        }

        protected override bool IsSelected(int index)
        {
            // Selection is read for the item drawn, with the pictures-only group offset and scroll
            // level used for drawing.
            Item it = GetShownBrowserItem( index );
            // A missing item counts as not selected.
            if ( it != null && it.IsSelected ) return true;
            return false;
        }
    }
}
