/*
 * A command that plays a sound file, plays a recorded sentence or speaks a synthesized sentence
 * through the application's speech controller. Its settings are kept as a list of named string
 * properties. ShowDialog opens PlayDialog with the current properties and rebuilds the list from
 * the user's choices. Execute reads the same names back, with defaults, to decide what to play,
 * and GetDetails turns them into a short summary. All three methods share the property names and
 * defaults, so changing one of them in one method means changing it in the others.
 */
namespace LanriNia.Communicator.Sound
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;

	using LanriNia.Communicator.PluginBase;
	using LanriNia.Communicator.PluginUtilities;

	using VSCommunicatorLib;
	using LanriNia.Communicator.Utilities;

	/// <summary>
	/// Plays a sound.
	/// </summary>
	public class PlayCommand : PluginCommandClass<SoundPlugin>
	{
		/// <summary>
		/// CommandID
		/// </summary>
		public const string CommandID = "{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}";

		/// <summary>
		/// Type
		/// </summary>
		public enum Type
		{
			/// <summary>
			/// synthesized
			/// </summary>
			synthesized,

			/// <summary>
			/// recorded
			/// </summary>
			recorded,

			/// <summary>
			/// file
			/// </summary>
			file
		}

		/// <summary>
		/// Source
		/// </summary>
		public enum Source
		{
			/// <summary>
			/// button
			/// </summary>
			button,

			/// <summary>
			/// custom
			/// </summary>
			custom
		}

		/// <summary>
		/// TypeProperty
		/// </summary>
		public const string TypeProperty = "Type";

		/// <summary>
		/// SourceProperty
		/// </summary>
		public const string SourceProperty = "Source";

		/// <summary>
		/// ParamererProperty
		/// </summary>
		public const string ParamererProperty = "Parameter";

		/// <summary>
		/// WaitProperty
		/// </summary>
		public const string WaitProperty = "Wait";

		/// <summary>
		/// RevertProperty
		/// </summary>
		public const string RevertProperty = "Revert";

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayCommand"/> class.
		/// </summary>
		public PlayCommand() 
			: base(CommandID,Properties.SoundResources.PlayCommandName,
					Properties.SoundResources.PlayCommandDescription,
					Properties.SoundResources.SoundPluginName,
					Properties.SoundResources.PlaySaySubgroup)
		{
			this.HasDialog = true;
			this.Level = 1;
		}

		/// <summary>
		/// Executes the specified properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public override void Execute(List<IProperty> properties)
		{
			// A missing property falls back to a default: synthesized speech from the pressed
			// button, an empty parameter, no waiting and revert on. ShowDialog writes only the
			// properties the chosen type needs, so a file command, for example, has no Source or
			// Revert, and those come from the defaults here.
			Type type = (Type) GetPropertyValue(properties, PlayCommand.TypeProperty, (int) PlayCommand.Type.synthesized);
			Source source = (Source) GetPropertyValue(properties, PlayCommand.SourceProperty, (int) PlayCommand.Source.button);
			string parameter = GetPropertyValue(properties, PlayCommand.ParamererProperty, string.Empty);
			bool wait = GetPropertyValue(properties, PlayCommand.WaitProperty, false);
			bool revert = GetPropertyValue(properties, PlayCommand.RevertProperty, true);

			// An integer that matches none of the three enum values hits no case, so nothing
			// plays.
			switch (type)
			{
				case Type.file:
					Document.DisplayDocument.Application.Tools.SpeechController.PlaySoundFile(parameter, false, wait);
					break;
				case Type.recorded:
					// With button source the text is read from the pressed button at run time, and
					// nothing plays if no button is pressed or its text is null. With custom
					// source the stored Parameter is played.
					if (source == Source.button)
					{
						if (Document.DisplayDocument.PressedButton != null)
						{
							string s = Document.DisplayDocument.PressedButton.TextObject.Text;
							if (s != null)
								Document.DisplayDocument.Application.Tools.SpeechController.PlaySentence(s, revert, wait);
						}
					}
					else
						Document.DisplayDocument.Application.Tools.SpeechController.PlaySentence(parameter, revert, wait);
					break;
				case Type.synthesized:
					if (source == Source.button)
					{
						// Any exception thrown while reading the pressed button's text or speaking
						// it, including when no button is pressed, is reported through
						// ExceptionHandler.ShowException and is not rethrown.
						try
						{
							string s = Document.DisplayDocument.PressedButton.TextObject.Text;
							if (s != null)
								Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(s, wait);
						}
						catch (Exception ex)
						{
							ExceptionHandler.ShowException(ex);
						}
					}
					else 
						Document.DisplayDocument.Application.Tools.SpeechController.SpeakSentence(parameter, wait);
					break;
			}
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// The dialog starts from the same defaults Execute uses, so a command with no stored
			// settings opens on synthesized speech from the button.
			Type type = (Type) GetPropertyValue(properties, PlayCommand.TypeProperty, (int) PlayCommand.Type.synthesized);
			Source source = (Source) GetPropertyValue(properties, PlayCommand.SourceProperty, (int) PlayCommand.Source.button);
			string parameter = GetPropertyValue(properties, PlayCommand.ParamererProperty, "");
			bool wait = GetPropertyValue(properties, PlayCommand.WaitProperty, false);
			bool revert = GetPropertyValue(properties, PlayCommand.RevertProperty, true);

			PlayDialog dlg = new PlayDialog(Document.DisplayDocument, type, source, parameter, wait, revert);
			dlg.DialogText = this.Name;
			

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// An empty file name, or empty custom text, rejects the dialog before the list is
				// cleared, so the properties stay as they were.
				if (dlg.Parameter.Equals(string.Empty) && (dlg.Type == Type.file || dlg.Source == Source.custom))
					return false;

				// The list is rebuilt from scratch with only what the chosen type needs. Type and
				// Wait are always written, Source for the spoken types, Parameter for file or
				// custom source, and Revert only for recorded. Enums are stored as their integers
				// and bools through ToString. For example, synthesized speech of the custom text
				// "Hello" with wait checked gives Type "0", Wait "True", Source "1" and Parameter
				// "Hello".
				properties.Clear();
				type = dlg.Type;
				properties.Add(new PropertyClass(PlayCommand.TypeProperty , ((int) dlg.Type).ToString()));
				properties.Add(new PropertyClass(PlayCommand.WaitProperty , dlg.Wait.ToString()));

				if (type == Type.file)
				{
					// dlg.Parameter here is the file box text as the dialog's OK click handler
					// left it, which replaces a non-empty path with the result of EmbedSoundFile.
					properties.Add(new PropertyClass(PlayCommand.ParamererProperty, dlg.Parameter));
				}
				else
				{
					source = dlg.Source;
					properties.Add(new PropertyClass(PlayCommand.SourceProperty, ((int) source).ToString()));
					
					if (source == Source.custom)
					{
						properties.Add(new PropertyClass(PlayCommand.ParamererProperty, dlg.Parameter));
					}
					
					if (type == Type.recorded)
					{
						properties.Add(new PropertyClass(PlayCommand.RevertProperty, dlg.Revert.ToString()));
					}
				}
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// Gets the details.
		/// </summary>
		/// <param name="properties">The properties.</param>
		/// <returns></returns>
		public override string GetDetails(List<IProperty> properties)
		{
			// Builds a one-line summary from resource strings. A file command gives File + ": " +
			// path, and a synthesized command with custom text "Hi" gives Synthesized + ": Hi".
			// Button source adds no parameter.
			Type type = (Type) GetPropertyValue(properties, PlayCommand.TypeProperty, (int) PlayCommand.Type.synthesized);
			Source source = (Source) GetPropertyValue(properties, PlayCommand.SourceProperty, (int) PlayCommand.Source.button);
			string parameter = GetPropertyValue(properties, PlayCommand.ParamererProperty, string.Empty);

			string details = string.Empty;

			if (type == Type.file)
			{
				details += Properties.SoundResources.File + ": " + parameter;
			}
			else
			{
				if (type == Type.recorded)
				{
					details += Properties.SoundResources.RecordedSound;
				}
				else
				{
					details += Properties.SoundResources.Synthesized;
				}
				if (source == Source.custom)
				{
					details += ": " + parameter;
				}
			}
			return details;
		}
	}
}
