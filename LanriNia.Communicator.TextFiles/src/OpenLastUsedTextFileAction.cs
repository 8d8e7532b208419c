/*
 * Reopens the last used text file, first giving the user a chance to save changed text. Execute
 * follows the same steps as OpenCommand but records OpenLastUsed as the next command. When no save
 * question is needed, it calls PerformOpenLastSaved. That method asks the view handler for the
 * last used file, loads it through the edit handler, and writes the text to the message window or
 * the content variable. It then sets the name variable, scrolls the list to the file, and redraws
 * five button types.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.TextFiles.PluginProperties;
using VSCommunicatorLib;
using LanriNia.Communicator.TextFiles.Dialogs;

namespace LanriNia.Communicator.TextFiles
	{
	class OpenLastUsedTextFileAction : PluginCommandClass<TextFilesPlugin>
		{
		#region Propertiers/Variables

		private const string CommandID = "{7E29901E-CAAF-464c-A152-010253E75907}";

		#endregion

		#region General comand stuff

		public OpenLastUsedTextFileAction()
			: base(CommandID, TextFilesResource.OpenLastSavedTextFileActionName, TextFilesResource.OpenLastSavedTextFileActionDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
			{
			HasDialog = true;
			}

		/// <summary>
		/// Unlike New and Open, a ConnectTo value that is neither of the two known values leaves
		/// UseActiveMessageWindow as it was.
		/// </summary>
		public override void Execute(List<IProperty> properties)
			{
			//Get some handlers
			var displayDocument = Document.DisplayDocument;
			var editHandler = Document.TextFilesHandler.EditTextFilesHandler;

			//Get the properties
			var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
			// Stored on the shared handler, so the ask-for-save flow and PerformOpenLastSaved read
			// this setting, not the properties.
			Document.TextFilesHandler.AskForSave = GetPropertyValue(properties, "askforsave", true);

			//Check what to use
			if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
				Document.TextFilesHandler.UseActiveMessageWindow = true;
			else if (connectTo == SetMessageWindowDialog.ConnectTo.VariabelMessageWindow)
				Document.TextFilesHandler.UseActiveMessageWindow = false;

			//Get text in active message window if UseActiveMessageWindow is set
			if (Document.TextFilesHandler.UseActiveMessageWindow)
				editHandler.TextToSave = displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
			//Else, get text from variable
			else
				editHandler.TextToSave = Document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(true);

			//If file has been modified, go to Ask For Save
			if (editHandler.HasBeenModified && Document.TextFilesHandler.AskForSave)
				{
				// Recorded before navigating, so the pending action is OpenLastUsed when the
				// ask-for-save page appears.
				editHandler.NextCommand = EditTextFilesHandler.Command.OpenLastUsed;
				var nextPage = GetPluginPropertyValue(AskForSavePluginProperty.PluginPropertyID, displayDocument.Display.ActivePage);
				if (!nextPage.Equals(""))
					displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPage);
				else
					NewCommand.OpenAskForSavePage(displayDocument);
				}
			//Else just open last saved
			else
				{
				// The text is unchanged or asking is off, so the last used file is loaded straight
				// away without any save prompt.
				PerformOpenLastSaved(Document);
				}
			}

		/// <summary>
		/// The view handler is asked first because it sets SelectedFileName. An empty name or a
		/// failed OpenDocument returns early, before any window, variable or button is changed.
		/// </summary>
		public static void PerformOpenLastSaved(TextFilesPlugin document)
			{
			//Open last used text file
			document.TextFilesHandler.ViewTextFilesHandler.OpenLastedUsedTextFile();

			//Get text file contents and file name
			var viewHandler = document.TextFilesHandler.ViewTextFilesHandler;
			var editHandler = document.TextFilesHandler.EditTextFilesHandler;
			
			//Return if filename is  empty since a last used text file doesn't exist
			if (viewHandler.SelectedFileName == "")
				return;
				
			//Return if we can't open the selected text file
			if (!editHandler.OpenDocument(viewHandler.SelectedFileName))
				return;

			//Handle based on UseActiveWindow or not
			if (document.TextFilesHandler.UseActiveMessageWindow)
				document.DisplayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text = editHandler.TextOnOpen;
			else
				document.GetVariableByID(TextFileContentVariable.VariableID).SetValue(editHandler.TextOnOpen, true);
			document.GetVariableByID(TextFileNameVariable.VariableID).SetValue(System.IO.Path.GetFileNameWithoutExtension(editHandler.FileName), true);

			//Get the high list index from the button
			var pressedButton = document.DisplayDocument.PressedButton;
			// Stays 0 when no button was pressed, for example when the action runs without one.
			int hlIndex = 0;
			if (pressedButton != null)
				{
				IDisplayObject displayObject = (IDisplayObject)pressedButton;
				// Takes the highest list index of any TextFiles button on the pressed button's
				// page and adds one; for example, a highest index of 4 gives 5.
				hlIndex = displayObject.Page.GetHighestListIndexByType(TextFilesButtonType.ButtonTypeID) + 1;
				}

			viewHandler.ScrollTextFilesToSelectedFile(hlIndex);

			//Update buttons
			var bth = document.DisplayDocument.Application.Tools.ButtonTypeHandler;
			// TextFilesButtonType is redrawn here, unlike in NewCommand, because the selection and
			// scroll position of the list may have changed.
			bth.UpdateButtonsByType(TextFilesButtonType.ButtonTypeID);
			bth.UpdateButtonsByType(SelectedTextFileContentButtonType.ButtonTypeID);
			bth.UpdateButtonsByType(SelectedTextFileNameButtonType.ButtonTypeID);
			bth.UpdateButtonsByType(EditTextFileContentButtonType.ButtonTypeID);
			bth.UpdateButtonsByType(EditTextFileNameButtonType.ButtonTypeID);
			}

		/// <summary>
		/// Same dialog flow as the other commands: OK saves both values, and cancel returns false
		/// without touching the properties.
		/// </summary>
		public override bool ShowDialog(List<IProperty> properties)
			{
			var window = new SetMessageWindowDialog(false);
			window.DialogText = Name;
			window.ConnectedMessageWindow = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
			window.AskForSave = GetPropertyValue(properties, "askforsave", true);
			if (window.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
				properties.Clear();
				properties.Add(new PropertyClass("ConnectedMessageWindow", ((int)window.ConnectedMessageWindow).ToString()));
				properties.Add(new PropertyClass("askforsave", window.AskForSave.ToString()));
				return true;
				}
			else
				{
				return false;
				}
			}

		/// <summary>
		/// Any value other than ActiveMessageWindow is described as the variable setting, even
		/// though Execute keeps the previous mode for unknown values.
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
			{
			var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
			var askforsave = GetPropertyValue(properties, "askforsave", true);

			string details;
			if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
				details = TextFilesResource.UseActiveMessageWindow;
			else
				details = TextFilesResource.UseConnectedToTextFileVariable;

			if (askforsave)
				details += ", " + TextFilesResource.AskForSave;

			return details;
			}

		#endregion
		}
	}
