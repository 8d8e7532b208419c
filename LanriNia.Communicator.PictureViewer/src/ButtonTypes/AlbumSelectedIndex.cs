/*
 * Writes the one-based position of the current album's most selected picture, and the album's
 * picture count, into a button through a resource format mask. Every album change refreshes all
 * buttons of this type through the button type handler, once the plugin and its display document
 * are available. The setup view shows only the type name.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;


namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    /// <summary>
    /// Shows the position of the most selected picture and the number of pictures in the current album.
    /// </summary>
    public class AlbumSelectedIndex : PluginButtonTypeClass<PictureViewerDocument>
    {
        public const string ButtonTypeID = "{CAFA51DB-2AA4-443d-BA0E-90CE36300CB5}";

        public AlbumSelectedIndex(PictureViewerDocument document)
            : base(ButtonTypeID, Resources.ButtonTypeAlbumSelectedIndex, Resources.ButtonTypeAlbumSelectedIndexDescription, Resources.PluginName, Resources.SelectedAlbumSelectedPictureSubGroup)
        {
            Document = document;
            // Without this subscription the position and count would change only when the host
            // updates the button on its own.
            Document.PictureLibrary.AlbumManager.OnAlbumChanged += AlbumManager_OnAlbumChanged;
           
           
            
        }

        void AlbumManager_OnAlbumChanged(object sender, EventArgs e)
        {
            if ( Plugin == null || Plugin.DisplayDocument == null )
                return;
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID); 
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
            // With no current album the button keeps whatever text it had; it is neither cleared
            // nor hidden.
            if (album != null)
            {
                DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

                if (button != null)
                {
                    // Floors the count at zero before it is formatted.
                    int count = Math.Max(0, album.Count);
                    // Adds one to get a one-based position and floors the result at zero: a most
                    // selected index of 4 gives 5, and -1 gives 0.
                    int index = Math.Max(0, album.GetMostSelectedIndex() + 1);
                    // The mask receives the position as argument 0 and the count as argument 1.
                    button.TextObject.Text = string.Format(Resources.SelectedAlbumInfoMask,
                                                           index,
                                                           count);
                    
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties )
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                
                // The setup label has no number because this type fills a single button and not a
                // list.
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
