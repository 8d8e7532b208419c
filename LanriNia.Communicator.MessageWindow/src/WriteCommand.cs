/*
 * Implements the message-window command that writes text, taken from the pressed button or a
 * stored custom string, optionally with a picture and spoken sound. Its settings live in a list of
 * named properties. ShowDialog loads them into WriteTextDialog and rewrites them on OK, GetDetails
 * turns them into a one-line summary, and Execute acts on them. Execute handles new line and space
 * directly. Otherwise it picks the text to write and to read, applies the plugin's shared CapsLock
 * and Shift state, commits any open IME composition, saves an undo step, writes through
 * MessageWindowWriter and then clears Shift.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;

namespace LanriNia.Communicator.MessageWindow
{
    public class WriteCommand : PluginCommandClass<MessageWindowPlugin>
    {
        /// <summary>
        /// Identifier by which script commands, such as the one WriteTemplate builds, refer to this
        /// command.
        /// </summary>
        public const string CommandID = "{BE37193B-F793-4b0c-ADDD-36F4B2D53910}";
		/// <summary>
		/// Each value is stored in the property list as its integer, so reordering members changes
		/// how already stored values are read.
		/// </summary>
		public enum WriteTextContent { ButtonText, CustomText, WriteNewLine, WriteSpace }
		public enum SoundSetting { ReadButtonText, ReadWritenText, ReadButtonSound}
		/// <summary>
		/// Keys of the entries in the property list.
		/// </summary>
		public const string WriteTextContentProperty = "WriteTextContent";
		public const string WriteTextOnly = "WriteTextOnly";
		public const string AddSpace = "AddSpace";
        public const string SoundContent = "SoundContent";
		public const string CustomText = "CustomText";

        public WriteCommand()
            : base(CommandID, MessageWindowResource.WriteCommandName, MessageWindowResource.WriteCommandInfo, MessageWindowResource.MessageWindowGroupName, MessageWindowResource.GeneralSubGroup)
        {
            HasDialog = true;
            Level = 1;
        }

		public override void Execute(List<IProperty> properties)
		{
			IDisplayButton pressedButton = Document.DisplayDocument.PressedButton;
		
			WriteTextContent writeTextContent = WriteTextContent.ButtonText;
			SoundSetting soundSetting = SoundSetting.ReadButtonText;

			bool addSpace = false;
			bool writeTextOnly = false;

            // A failing read is ignored. Settings read before the failure keep their values, and
            // the rest stay at the defaults above.
            try
            {
                writeTextContent = (WriteTextContent)GetPropertyValue(properties, WriteTextContentProperty, (int)WriteTextContent.ButtonText);
                writeTextOnly = GetPropertyValue(properties, WriteTextOnly, false);
                addSpace = GetPropertyValue(properties, AddSpace, false);
                soundSetting = (SoundSetting)GetPropertyValue(properties, SoundContent,  (int)SoundSetting.ReadButtonText);
            }
            catch (Exception)
            {
            }

			// New line and space return at once, so sound, casing, the undo step and the Shift
			// reset below do not apply to them.
			if (writeTextContent == WriteTextContent.WriteNewLine)
			{
                Document.MessageWindowHelper.NewLine();
                return;
			}

			if (writeTextContent == WriteTextContent.WriteSpace)
			{
                Document.MessageWindowHelper.Space();
                return;
			}

			string writtenText = string.Empty;
			string readText = string.Empty;
			string soundFileName = string.Empty;

			if (writeTextContent == WriteTextContent.ButtonText)
			{
				// A null pressed button or text object leaves the written text empty instead of
				// throwing.
				try
				{
					writtenText = pressedButton.TextObject.Text;
				}
				catch (Exception)
				{
					writtenText = string.Empty;
				}
			}
			else if (writeTextContent == WriteTextContent.CustomText)
			{
				writtenText = GetPropertyValue(properties, CustomText, string.Empty);
			}
			
			// Without a pressed button nothing is read aloud here. For ReadWritenText the read
			// text copies the written text before casing is applied.
			if(pressedButton != null)
			{
				if (soundSetting == SoundSetting.ReadButtonText)
				{
					readText = pressedButton.TextObject.Text;
				}
				else if (soundSetting == SoundSetting.ReadButtonSound)
				{
					// For ReadButtonSound the button's own click sound decides what is used: its
					// text, its sound file or its custom text.
					if (pressedButton.SoundOnClick.UseButtonText)
					{
						readText = pressedButton.TextObject.Text;
					}
					else if (pressedButton.SoundOnClick.SoundType == SoundType.SoundFile)
					{
						soundFileName = pressedButton.SoundOnClick.FileName;
					}
					else
					{
						readText = pressedButton.SoundOnClick.CustomText;
					}
				}
				else
				{
					readText = writtenText;
				}
			}

            if (addSpace)
            {
                writtenText += " ";
				readText += " ";
            }

			// Casing changes only the written text, not what is read. Caps lock alone upper-cases
			// everything, so "hello" becomes "HELLO". Shift alone capitalises the first character,
			// so "hello" becomes "Hello". Both together lower-case the first character and
			// upper-case the rest, so "hello" becomes "hELLO". The length checks keep Substring
			// from failing on empty text.
			if (MessageWindowPlugin.CapsLock && !MessageWindowPlugin.Shift)
			{
				writtenText = writtenText.ToUpper();
			}

			if (!MessageWindowPlugin.CapsLock && MessageWindowPlugin.Shift)
			{
				if (writtenText.Length > 0)
				{
					string firstLetter = writtenText.Substring(0, 1);
					firstLetter = firstLetter.ToUpper();
					writtenText = writtenText.Remove(0, 1);
					writtenText = firstLetter + writtenText;
				}
			}

			else if (MessageWindowPlugin.CapsLock && MessageWindowPlugin.Shift)
			{
				if (writtenText.Length > 0)
				{
					string firstLetter = writtenText.Substring(0, 1);
					firstLetter = firstLetter.ToLower();
					writtenText = writtenText.Remove(0, 1);
					writtenText = writtenText.ToUpper();
					writtenText = firstLetter + writtenText;
				}
			}

			// Text-only writing skips empty text entirely and passes empty picture and sound
			// arguments, so only the characters reach the message window.
			if (writeTextOnly)
			{
				if (!writtenText.Equals(string.Empty))
				{
				    // If the combined-writing box (automatic predictions) is showing and the 
				    // settings suggest to write text only, the combined writing process should be commited
				    if (Document.DisplayDocument.Application.Tools.ImeHandler.IsInComposition())
				    {
				        // Sending Enter commits the pending composition, and DoEvents lets that
				        // commit be processed before the new text is written.
				        TextSender.Send("{ENTER}", Document.DisplayDocument, false);
                        System.Windows.Forms.Application.DoEvents();
				    }

                    MessageWindowWriter.GetInstance().SaveUndoStep(Document.ActiveMessageWindow);
                    MessageWindowWriter.GetInstance().WriteToMessageWindow(Document.ActiveMessageWindow, writtenText, string.Empty, string.Empty);
				}
			}
			else
			{
				if (Document.DisplayDocument.Application.Tools.ImeHandler.IsInComposition())
				{
					TextSender.Send("{ENTER}", Document.DisplayDocument, false);
                    System.Windows.Forms.Application.DoEvents();
				}
				string picture = string.Empty;

				if (pressedButton != null)
				{
					picture = pressedButton.PictureFileName;
					// The button's sound file is passed whenever its sound type is a file,
					// whatever the sound setting chose.
					if (pressedButton.SoundOnClick.SoundType == SoundType.SoundFile)
					{
						soundFileName = pressedButton.SoundOnClick.FileName;
					}
				}

                // The undo step is saved before writing, so undoing returns the window to its
                // state before this text.
                MessageWindowWriter.GetInstance().SaveUndoStep(Document.ActiveMessageWindow);
                MessageWindowWriter.GetInstance().WriteWithSound(Document.ActiveMessageWindow, writtenText, picture, readText, soundFileName);
			}

			// Shift applies to one write only, and afterwards the button-type handler is asked to
			// update buttons of the type with this id.
			MessageWindowPlugin.Shift = false;
			Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{25E6F23A-9AA2-43d7-B16C-31810F5A344C}");
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			WriteTextDialog dialog = new WriteTextDialog();
			
			dialog.DialogText = Name;

            try
            {
                dialog.WriteTextContent = (WriteTextContent)GetPropertyValue(properties, WriteTextContentProperty, (int)WriteTextContent.ButtonText);
                dialog.CustomText = GetPropertyValue(properties, CustomText, string.Empty);
                dialog.AddSpace = GetPropertyValue(properties, AddSpace, false);
                dialog.WriteTextOnly = GetPropertyValue(properties, WriteTextOnly, false);
                dialog.SoundContent = (SoundSetting)GetPropertyValue(properties, SoundContent, (int)SoundSetting.ReadButtonText);
            }
            catch (Exception)
            {
            }

			// On cancel the property list is left untouched and false is returned.
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}

			// On OK the list is rebuilt with all five settings, storing enums as integer strings
			// and booleans through bool.ToString, for example "True".
			properties.Clear();
			properties.Add(new PropertyClass(WriteTextContentProperty, ((int)dialog.WriteTextContent).ToString()));
			properties.Add(new PropertyClass(CustomText, dialog.CustomText));
			properties.Add(new PropertyClass(AddSpace, dialog.AddSpace.ToString()));
			properties.Add(new PropertyClass(WriteTextOnly, dialog.WriteTextOnly.ToString()));
            properties.Add(new PropertyClass(SoundContent, ((int)dialog.SoundContent).ToString()));

			return true;
		}

		public override string GetDetails(List<LanriNia.Communicator.PluginBase.IProperty> properties)
		{
			string details;

			WriteTextContent writeTextContent = WriteTextContent.ButtonText;
			bool addSpace = false;
			bool writeTextOnly = false;
			SoundSetting soundSetting = SoundSetting.ReadButtonText;

            try
            {
                writeTextContent = (WriteTextContent)GetPropertyValue(properties, WriteTextContentProperty, (int)WriteTextContent.ButtonText);
                addSpace = GetPropertyValue(properties, AddSpace, false);
                soundSetting = (SoundSetting)GetPropertyValue(properties, SoundContent, (int)SoundSetting.ReadButtonText);
                writeTextOnly = GetPropertyValue(properties, WriteTextOnly, false);
            }
            catch (Exception)
            {
            }

			// The summary starts with the content and appends ", " plus a label for each extra
			// option, while ReadButtonText is the default and adds nothing. For example, custom
			// text hi with AddSpace gives "hi" in quotes, then ", " and the AddSpace resource
			// text.
			if (writeTextContent == WriteTextContent.ButtonText)
			{
				details = MessageWindowResource.ButtonText;
			}
			else if (writeTextContent == WriteTextContent.CustomText)
			{
				details = "\"" + GetPropertyValue(properties, CustomText, string.Empty) + "\"";
			}
			else if (writeTextContent == WriteTextContent.WriteNewLine)
			{
				details = MessageWindowResource.NewLine;
			}
			else
			{
				details = MessageWindowResource.WriteSpace;
			}

			if (addSpace)
			{
				details += ", ";
				details += MessageWindowResource.AddSpace;
			}

			if (writeTextOnly)
			{
				details += ", ";
				details += MessageWindowResource.NotWritePicture;
			}

			if (soundSetting == SoundSetting.ReadButtonSound)
			{
				details += ", ";
				details += MessageWindowResource.ReadButtonSound;
			}
			else if (soundSetting == SoundSetting.ReadWritenText)
			{
				details += ", ";
				details += MessageWindowResource.ReadWritenText;
			}

			return details;
		}
    }
}
