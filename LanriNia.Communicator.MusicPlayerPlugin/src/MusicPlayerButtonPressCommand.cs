using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.MusicPlayerPlugin.Properties;


namespace LanriNia.Communicator.MusicPlayerPlugin
{
	/// <summary>
	/// Command that passes one ControlCommand to the document. The choice is stored as an integer
	/// string under the "ControlCommand" property.
	/// </summary>
	class MusicPlayerButtonPressCommand : PluginCommandClass<MusicPlayerDocument>
	{
        private static string CommandID { get { return "BAD96C41-B6C4-49af-9B32-342CF10ADEF7"; } }
		private const string PropertyName = "ControlCommand";

		public MusicPlayerButtonPressCommand():
            base(CommandID, MusicPlayerResources.MusicPlayerControlCommandName, MusicPlayerResources.MusicPlayerControlCommandInfo,
			MusicPlayerResources.MusicPlayerCommandGroupName, MusicPlayerResources.MusicPlayerSubGroup)
		{
			HasDialog = true;
		
		}

		public override void Execute(List<IProperty> properties)
		{
            // A missing property defaults to Play.
            Document.ButtonPress ( (ControlCommand) GetPropertyValue(properties,PropertyName,(int) ControlCommand.Play ) );

		}

		/// <summary>
		/// Shows the dialog. If the command has a dialog, <see cref="HasDialog"/> is true.
		/// If it will before properties (typically of the command is edited), be sure to
		/// perform a properties.Clear(). Otherwise duplicate properties will be created.
		/// </summary>
		/// <param name="properties">List of properties being appied</param>
		/// <returns>True of the user wants the settings, false otherwise</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			
			MusicPlayerControlCommandDialog dialog = new MusicPlayerControlCommandDialog();

			
				// If loading the current value fails, the error is shown and the dialog still
				// opens with its default selection.
				try
				{
					dialog.CurrentSelection = (ControlCommand)GetPropertyValue(properties, PropertyName, (int)ControlCommand.Play);
					dialog.DialogText = Name;
				}
				catch (Exception e)
				{
					Utilities.ExceptionHandler.ShowException(e);
				}


			if(dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            // Clearing first means editing an existing command replaces its value instead of
            // adding a second ControlCommand property.
            properties.Clear();

			// The enum is stored as its integer value, which Execute and GetDetails cast back.
			properties.Add(new PropertyClass(PropertyName,((int) dialog.CurrentSelection).ToString()));
			
			return true;

		}

		/// <summary>
		/// Builds the details of the command from the properties.
		/// This is used to show details of properties in some situations
		/// and should be readable for the user.
		/// </summary>
		/// <param name="properties">The list of properties used to create the string</param>
		/// <returns>A human readable description of the command</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			ControlCommand value = (ControlCommand)GetPropertyValue(properties, PropertyName, (int)ControlCommand.Play);
			switch (value)
			{
				case ControlCommand.Play:
                    return MusicPlayerResources.Play;
				case ControlCommand.Stop:
                    return MusicPlayerResources.Stop;
				case ControlCommand.Pause:
                    return MusicPlayerResources.Pause;
				case ControlCommand.Next:
                    return MusicPlayerResources.Next;
				case ControlCommand.Prev:
                    return MusicPlayerResources.Previous;

			}

			// A stored integer outside the five handled commands gives an empty description.
			return string.Empty;

		}
	}
}
