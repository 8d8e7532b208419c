/*
 * Command that switches the music library view between songs, artists and albums. The choice is
 * stored as an integer MusicLibInfoCommand property picked in a dialog. Execute, ShowDialog and
 * GetDetails all read it and fall back to ShowArtist when it is absent.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerShowMusicLibInfoCommand:PluginCommandClass<MusicPlayerDocument>
    {
         /// <summary>
         /// Key of the property that holds the MusicLibInfoCommand value as an integer string.
         /// </summary>
         private const string _propertyName = "ShowMusicLibInfo";

        public MusicPlayerShowMusicLibInfoCommand():base(CommandID,MusicPlayerResources.MusicPlayerShowMusicLibInfoCommandName,
                   MusicPlayerResources.MusicPlayerShowMusicLibInfoCommandInfo,MusicPlayerResources.MusicPlayerCommandGroupName,
                    MusicPlayerResources.MusicLibrarySubGroup)
        {
            HasDialog = true;
        }

        static public string CommandID
        {
            get { return "{EDBD5145-863B-408e-85A4-34FCC6B434E8}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            
            // The stored integer is cast directly to the enum. A value that matches none of the
            // three cases leaves the view unchanged.
            MusicLibInfoCommand command = (MusicLibInfoCommand)GetPropertyValue(properties,_propertyName,(int)MusicLibInfoCommand.ShowArtist);
            switch (command)
            {
                case MusicLibInfoCommand.ShowSongs:
                    Document.MusicLibaryListViewHandler.ShowSongs();
                    break;
                case MusicLibInfoCommand.ShowArtist:
                    Document.MusicLibaryListViewHandler.ShowArtist();
                    break;
                case MusicLibInfoCommand.ShowAlbum:
                    Document.MusicLibaryListViewHandler.ShowAlbums();
                    break;
            }

        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            MusicPlayerShowMusicLibInfoCommandDialog dlg = new MusicPlayerShowMusicLibInfoCommandDialog();
            // The dialog's text is the command's Name.
            dlg.DialogText = this.Name;
          
            // If the stored value can't be read, the exception is shown and the dialog still opens
            // without that selection.
            try
            {
                dlg.CurrentSelection = (MusicLibInfoCommand)GetPropertyValue(properties, _propertyName, (int)MusicLibInfoCommand.ShowArtist);
            }
            catch (System.Exception exception)
            {
                ExceptionHandler.ShowException(exception);
            }

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // OK replaces the whole property list with the single selection. Cancel returns
                // false and keeps the old properties.
                properties.Clear();
                properties.Add(new PropertyClass(_propertyName, ((int)dlg.CurrentSelection).ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            MusicLibInfoCommand command = (MusicLibInfoCommand)GetPropertyValue(properties, _propertyName, (int)MusicLibInfoCommand.ShowArtist);
            switch(command)
            {
                case MusicLibInfoCommand.ShowSongs:
                    return MusicPlayerResources.ShowSongs;
                case MusicLibInfoCommand.ShowArtist:
                    return MusicPlayerResources.ShowArtist;
                case MusicLibInfoCommand.ShowAlbum:
                    return MusicPlayerResources.ShowAlbums;
            }

            // Values outside the three cases fall through to an empty detail string.
            return string.Empty;
        }

    }
}
