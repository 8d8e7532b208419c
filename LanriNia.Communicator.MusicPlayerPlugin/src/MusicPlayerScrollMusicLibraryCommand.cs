/*
 * Command that moves the music library list forward or back through the library view handler. The
 * direction is chosen in a dialog and stored as an integer property. Every method falls back to
 * Down when the property is missing, so a command that was never set up scrolls forward.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.Utilities;
namespace LanriNia.Communicator.MusicPlayerPlugin
{
    class MusicPlayerScrollMusicLibraryCommand : PluginCommandClass<MusicPlayerDocument>
    {
        /// <summary>
        /// Property key read by Execute, ShowDialog and GetDetails; its value is the integer form
        /// of a ScrollDirection.
        /// </summary>
        private const string ScrollDirectionPropertyName = "ScrollDirection";
        public MusicPlayerScrollMusicLibraryCommand()
            : base(CommandID, MusicPlayerResources.MusicPlayerScroMusicLibraryCommandName,
                   MusicPlayerResources.MusicPlayerScrolMusicLibraryCommandInfo,MusicPlayerResources.MusicPlayerCommandGroupName,
                    MusicPlayerResources.MusicLibrarySubGroup)
        {
            HasDialog = true;
        }

        static private string CommandID
        {
            get { return "{35C17AE6-2201-433a-8532-AECECD5C7094}"; }
        }

        public override void Execute(List<IProperty> properties)
        {
            int direction = GetPropertyValue(properties,ScrollDirectionPropertyName,(int)ScrollDirection.Down);
            // Down goes to DisplayListNext. Up and any unrecognised value go to DisplayListPrev.
            if (direction == (int) ScrollDirection.Down)
            {
                Document.MusicLibaryListViewHandler.DisplayListNext();
            }
            else
            {
                Document.MusicLibaryListViewHandler.DisplayListPrev();
            }
        }


        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // If reading the stored direction throws, the exception is shown and the dialog still
            // opens without the stored direction.
            try
            {
                dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);
            }
            catch (System.Exception e)
            {

                ExceptionHandler.ShowException(e);
            }
          
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Clearing first means the list holds exactly one ScrollDirection entry after OK.
                // Cancel returns false and keeps the old entries.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties,ScrollDirectionPropertyName,
                                                                          (int) ScrollDirection.Down);
            switch (direction)
            {
                case ScrollDirection.Down:
                    return MusicPlayerResources.Down;
                case ScrollDirection.Up:
                    return MusicPlayerResources.Up;

                // Unknown values get an empty detail string, even though Execute treats them as
                // back.
                default:
                    return string.Empty;
            }
        }


    }
}
