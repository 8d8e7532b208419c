/*
 * Button-only command that selects a picture in the current album by the list position of the
 * pressed button. It acts only when the pressed button belongs to one of the connected button
 * types and an album is current.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SelectAlbumPicture : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{0A52E616-0272-4613-ABC2-290C55849757}";

        public SelectAlbumPicture()
            : base( CommandID,
                    Properties.Resources.CommandSelectAlbumPictureName,
                    Properties.Resources.CommandSelectAlbumPictureDescription,
                    Properties.Resources.PluginName,
                    Properties.Resources.SelectedAlbumPicturesSubGroup )
        {
            // Runs only from a button press, because Execute reads the pressed button.
            ButtonOnlyCommand = true;

            // Button types this command can be bound to; presses from any other type are ignored
            // in Execute.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add( "{6D21B7E5-FC7F-4f88-8BC3-B3957F718CF5}" );
            ConnectedButtonTypeIDs.Add( "{4F3A8153-F49D-4059-9AF8-115523807092}" );
            ConnectedButtonTypeIDs.Add( "{77A69B03-E840-4ec7-AEC8-0C3D18F3132D}" );
            ConnectedButtonTypeIDs.Add( "{0C33B472-F1D5-49b5-AB4F-757658C932E1}" );
            ConnectedButtonTypeIDs.Add( "{321BF59C-6DE0-44cc-9C82-B53F282133CF}" );
            ConnectedButtonTypeIDs.Add( "{6A168856-09EA-403d-8A58-3B7CF1238FD1}" );
        }

        public override void Execute(List<IProperty> properties)
        {
            // Counted even when the press leads to no selection.
            ExecuteCount++;
            DisplayButton btt = Plugin.DisplayDocument.PressedButton;
            if ( btt == null ) return;
            string ButtonType = btt.ButtonType.ButtonTypeID;

            if ( ConnectedButtonTypeIDs.Contains( ButtonType ) )
            {
                PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;
                if ( album != null )
                {
                    // The button's ListIndex and the display document are handed to the album,
                    // which picks the picture.
                    album.Select( btt.ButtonType.ListIndex, Plugin.DisplayDocument );
                }
            }
        }
    }
}
