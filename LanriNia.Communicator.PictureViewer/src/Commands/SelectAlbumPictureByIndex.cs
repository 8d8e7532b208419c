/*
 * Command that moves the selection within the current picture album to the top, the bottom, the
 * next or the previous picture. The direction is stored as the integer value of ViewerMoveOptions
 * under the Navigate property. ShowDialog writes it through NavigateInViewerDialog, GetDetails
 * turns it into display text, and Execute passes it to the album.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;
using System.Windows.Forms;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class SelectAlbumPictureByIndex :  PluginCommandClass< PictureViewerDocument>
    {
        public const string CommandID = "{A9700C8A-DA14-4f01-B700-BC1125BE3CB8}";
        public const string ViewerNavigateName = "Navigate";

        public SelectAlbumPictureByIndex()
            : base(CommandID, Resources.CommandAlbumSelectByIndex, Resources.CommandAlbumSelectByIndexDescription,
                    Resources.PluginName, Resources.SelectedAlbumPicturesSubGroup)
        {
            this.HasDialog = true;
        }

        public override string GetDetails( List<IProperty> properties)
        {
            ViewerMoveOptions move = GetNavigation(properties);

            // Any other stored value gives an empty description rather than an error.
            switch (move)
            {
                case ViewerMoveOptions.toTop:
                    return Resources.NavigateTop;
                case ViewerMoveOptions.toBottom:
                    return Resources.NavigateBottom;
                case ViewerMoveOptions.next:
                    return Resources.NavigateNext;
                case ViewerMoveOptions.previous:
                    return Resources.NavigatePrevious;
                default:
                    return "";
            }
        }

        public override void Execute( List<IProperty> properties)
        {
            ViewerMoveOptions move = GetNavigation(properties);

            PictureAlbum album = base.Document.PictureLibrary.AlbumManager.CurrentAlbum;

            // With no current album the command does nothing.
            if (album != null)
            {
                album.Select(move);
            }
        }

        public override bool ShowDialog( List<IProperty> properties)
        {
            NavigateInViewerDialog ni = new NavigateInViewerDialog(this.Name, GetNavigation(properties));

            if (ni.ShowDialog() == DialogResult.OK)
            {
                // Only the Navigate entry is kept. Cancelling returns false and leaves the list as
                // it was.
                properties.Clear();

                properties.Add(new PropertyClass(ViewerNavigateName, ((int)ni.MoveTo).ToString()));

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads the stored integer and casts it back to the enum, defaulting to next when the
        /// property is absent; a number outside the enum's values is cast without any check.
        /// </summary>
        private ViewerMoveOptions GetNavigation( List<IProperty> properties)
        {
            return (ViewerMoveOptions)base.GetPropertyValue(properties, ViewerNavigateName, (int)ViewerMoveOptions.next);
        }
    }
}
