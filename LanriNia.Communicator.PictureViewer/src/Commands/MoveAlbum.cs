/*
 * Asks the album manager to move up or down, with the direction kept as a single IsUp command
 * property. GetIsUp reads that property with true as the default, so a command stored without it
 * moves up. ShowDialog lets the user pick the direction in an UpDownDialog seeded with the stored
 * value. GetDetails returns the localized direction text for that same value.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PictureViewer.Commands.Dialogs;

namespace LanriNia.Communicator.PictureViewer.Commands
{
    public class MoveAlbum : PluginCommandClass<PictureViewerDocument>
    {
        public const string CommandID = "{D77434F8-E66F-4abb-92C2-D0432830BB76}";
        public const string IsUpProperty = "IsUp";

        public MoveAlbum()
            :base(CommandID, Resources.CommandMoveAlbumName, Resources.CommandMoveAlbumDescription,
                Resources.PluginName, Resources.SelectedAlbumSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            if (GetIsUp(properties))
            {
                // Passes the document's own DisplayDocument to the album manager.
                Document.PictureLibrary.AlbumManager.MoveUp(Document.DisplayDocument);
            }
            else
            {
                Document.PictureLibrary.AlbumManager.Movedown(Document.DisplayDocument);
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
                
                // Clearing first leaves exactly one IsUp entry, and bool.ToString stores it as
                // "True" or "False".
                properties.Clear();
                properties.Add(new PropertyClass(IsUpProperty, dialog.IsUp.ToString()));
                return true;
            }
            // Cancelling leaves the stored properties unchanged and reports false.
            return false;
        }

        private bool GetIsUp(List<IProperty> properties)
        {
            // A missing IsUp property counts as up.
            return GetPropertyValue(properties, IsUpProperty, true);
        }
    }
}
