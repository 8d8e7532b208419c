/*
 * Opens a text file, first giving the user a chance to save changed text. Execute reads and stores
 * the same two properties as NewCommand and copies the current text into the edit handler. If the
 * text is reported as modified and asking is on, it records Open as the next command and shows the
 * ask-for-save page, or uses NewCommand's popup. Otherwise it does not open anything itself: it
 * goes to a configured open-file page or opens the OpenFile.cdd global popup.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.TextFiles.Dialogs;
using LanriNia.Communicator.TextFiles.PluginProperties;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
	internal class OpenCommand : PluginCommandClass<TextFilesPlugin>
		{
		public const string CommandID = "{1F82C378-70FC-4128-89C1-A523B3EB7E63}";

		public OpenCommand()
			: base(CommandID, TextFilesResource.Open, TextFilesResource.OpenDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
			{
			ButtonOnlyCommand = true;
			HasDialog = true;
			}

		/// <summary>
		/// Settings are written to the shared TextFilesHandler before any navigation, so the page
		/// that follows sees this command's mode.
		/// </summary>
		public override void Execute(List<IProperty> properties)
			{
			//Get some handlers
			var displayDocument = Document.DisplayDocument;
			var editHandler = Document.TextFilesHandler.EditTextFilesHandler;

			//Get the properties
			var connectTo =  (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
			Document.TextFilesHandler.AskForSave = GetPropertyValue(properties, "askforsave", true);

			//Check what to use
			if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
				Document.TextFilesHandler.UseActiveMessageWindow = true;
			else // SetMessageWindowDialog.ConnectTo.VariabelMessageWindow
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
				// Open is recorded so the pending action is known when the ask-for-save page is
				// shown.
				editHandler.NextCommand = EditTextFilesHandler.Command.Open;
				var nextPage = GetPluginPropertyValue(AskForSavePluginProperty.PluginPropertyID, displayDocument.Display.ActivePage);
				// The popup is opened through NewCommand so its ID is kept in NewCommand's static
				// field, where NewCommand.CloseAskForSavePopup can close it.
				if (!nextPage.Equals(""))
					displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPage);
				else
					NewCommand.OpenAskForSavePage(displayDocument);
				}
			//Else go to open-page
			else
				{
				// The OpenFile go-to-page property also defaults to "", so with no page set the
				// global popup is used.
				var nextPage = GetPluginPropertyValue(OpenFilePluginProperty.PluginPropertyID, displayDocument.Display.ActivePage);
				if (!nextPage.Equals(""))
					displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPage);
				else
					OpenOpenFilePage(displayDocument);
				}
			}

		/// <summary>
		/// The ID returned by OpenGlobalPopup is not kept, so NewCommand.CloseAskForSavePopup
		/// cannot close this popup by ID.
		/// </summary>
		public static void OpenOpenFilePage(DisplayDocument displayDocument)
			{
			displayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("OpenFile.cdd", true);
			}

		/// <summary>
		/// Same dialog flow as NewCommand: OK replaces the properties with the two values; cancel
		/// returns false and leaves them unchanged.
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
		/// Values that are not ActiveMessageWindow, including unknown integers, are described as
		/// the variable setting; ask-for-save text is added only when askforsave is true.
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
		}
	}
