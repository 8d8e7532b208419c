/*
 * A plugin command that is bound to music library list buttons. When run, it checks that the
 * pressed button is one of those buttons, then passes the button's text to the document to add
 * that library item.
 */
namespace LanriNia.Communicator.MusicPlayerPlugin
{
    #region Using Directives

    using System.Collections.Generic;
    using PluginBase;
    using Properties;
    using VSCommunicatorLib;

    #endregion

    internal class MusicLibaryClickToAddCommand : PluginCommandClass<MusicPlayerDocument> {
        public MusicLibaryClickToAddCommand() : base(CommandID, MusicPlayerResources.MusicLibaryClickToAddCommandName,
                                                     MusicPlayerResources.MusicLibaryClickToAddCommandInfo,
                                                     MusicPlayerResources.MusicPlayerCommandGroupName,
                                                     MusicPlayerResources.MusicLibrarySubGroup) {
            // Only the library list button type is connected. ButtonOnlyCommand marks that the
            // command works through such buttons.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(MusicPlayerMusicLibaryListButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
        }

        public static string CommandID {
            get { return "{72A47CB7-4358-45eb-AA44-3E4DC659187F}"; }
        }

        /// <summary>
        /// When implemented by a derived class,
        /// Defines the behaviour of the command.
        /// When the command is executed.
        /// </summary>
        /// <param name="properties">The properties.</param>
        public override void
            Execute(List<IProperty> properties) {
            // Nothing happens when no button is pressed or when the pressed button is of another
            // type.
            IDisplayButton button = Document.DisplayDocument.PressedButton;
            if(button != null && button.ButtonType.ButtonTypeID.Equals(MusicPlayerMusicLibaryListButtonType.ButtonTypeID))
            {
                Document.AddItemFromLibary(button.TextObject.Text);
            }
        }
    }
}
