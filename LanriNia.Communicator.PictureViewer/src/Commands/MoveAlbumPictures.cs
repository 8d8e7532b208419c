/*
 * Asks the current album to move up or down and does nothing when no album is current. The
 * direction is kept as a single IsUp command property read by GetIsUp, which defaults to up when
 * the property is missing. ShowDialog edits that property through an UpDownDialog, and GetDetails
 * turns it into localized direction text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using LanriNia.Communicator.PictureViewer.Properties;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class MoveAlbumPictures : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{BF1834BA-6385-4c91-9EFF-22F042CB7953}";
        public const string IsUpProperty = "IsUp";

        public MoveAlbumPictures()
            :base(CommandID, Resources.CommandMovePicturesInAlbumName, Resources.CommandMovePicturesInAlbumDescription,
                Resources.PluginName, Resources.SelectedAlbumSelectedPictureSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            PictureAlbum album = Document.PictureLibrary.AlbumManager.CurrentAlbum;

            // Without a current album the command is a no-op, whatever the direction.
            if (album != null)
            {
                if (GetIsUp(properties))
                {
                    album.MoveUp(Document.DisplayDocument);
                }
                else
                {
                    album.MoveDown(Document.DisplayDocument);
                }
            } 
        }

       

        public override string GetDetails(List<IProperty> properties)
        {
            if (GetIsUp(properties))
            {
                return Resources.DirectionUp;
            }
            else
            {
                return Resources.DirectionDown;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            UpDownDialog dialog = new UpDownDialog(Name, GetIsUp(properties));

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                
                // Replacing the whole list keeps a single IsUp entry, stored as "True" or "False".
                properties.Clear();
                properties.Add(new PropertyClass(IsUpProperty, dialog.IsUp.ToString()));
                return true;
            }
            // On cancel the properties stay as they were and false is returned.
            return false;
        }

        private bool GetIsUp(List<IProperty> properties)
        {
            // Defaults to true, so a command with no saved direction moves up.
            return GetPropertyValue(properties, IsUpProperty, true);
        }
    }
}
