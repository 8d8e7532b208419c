using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.MusicPlayerPlugin
{
	/// <summary>
    /// Represents a command used to play the next or previous album.
	/// </summary>
    class MusicPlayerPlayNextPrevAlbumCommand : PluginCommandClass<MusicPlayerDocument>
	{
		/// <summary>
		/// Key under which the direction is stored in the command properties; Execute, ShowDialog
		/// and GetDetails must all use the same name.
		/// </summary>
		const string PlayDirectionPropertyName = "PlayDirection";

        /// <summary>
        /// The command unique id.
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{D8DE6F8C-CC22-47b6-BDD2-FB781E0F946D}";
            }
        }

		/// <summary>
		/// Type constructor.
		/// </summary>
        public MusicPlayerPlayNextPrevAlbumCommand()
            : base(CommandID, MusicPlayerResources.PlayNextPrevAlbumCommandName, MusicPlayerResources.PlayNextPrevAlbumCommandInfo, MusicPlayerResources.MusicPlayerCommandGroupName, MusicPlayerResources.PlayAlbumSubGroup)
		{
			HasDialog = true;
		}

		/// <summary>
		/// Executes the command.
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
			// 1 means next album and every other value means previous; a missing property defaults
			// to next.
			int playNextPrev = GetPropertyValue(properties, PlayDirectionPropertyName, 1);

            if (playNextPrev == 1)
            {
                Document.PlayNextAlbum();
            }
            else
            {
                Document.PlayPrevAlbum();
            }
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			PlayNextPrevAlbumCommandDialog dlg = new PlayNextPrevAlbumCommandDialog();

			dlg.DialogText = Name;

			try
			{
				// A failed read is reported but the dialog still opens with its own initial value.
				dlg.PlayNextPrev = GetPropertyValue(properties, PlayDirectionPropertyName, 1);
			}
			//Shows the exception if thrown.
			catch(Exception exc)
			{
                ExceptionHandler.ShowException(exc);
			}

			// On cancel the stored properties are left untouched.
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return false;
			}

			// The list is cleared so only one direction entry is ever stored.
			properties.Clear();

			properties.Add(new PropertyClass(PlayDirectionPropertyName, dlg.PlayNextPrev.ToString()));

			return true;
		}

		/// <summary>
		/// Gets the details.
		/// </summary>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		public override string GetDetails(List<IProperty> properties)
		{
            // Must use the same default and the same rule as Execute, or the details would
            // describe a different action than the one run.
            int playNextPrev = GetPropertyValue(properties, PlayDirectionPropertyName, 1);

            if (playNextPrev == 1)
            {
                return MusicPlayerResources.PlayNextAlbum;
            }

            return MusicPlayerResources.PlayPreviusAlbum;
		}
	}
}
