/*
 * Starts a new, empty text file by clearing the file name, the text and the shown content. Execute
 * reads two properties and stores them on the shared TextFilesHandler, so later steps use the same
 * settings. It then copies the current text, from the active message window or the content
 * variable, into the edit handler. If the edit handler reports the text as modified and asking is
 * enabled, Execute records New as the next command and goes to an ask-for-save page or popup.
 * Otherwise it calls PerformNew at once. The static popup ID is shared between OpenAskForSavePage
 * and CloseAskForSavePopup, and the other commands here also open that popup through this class.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Dialogs;
using LanriNia.Communicator.TextFiles.PluginProperties;
using LanriNia.Communicator.TextFiles.Properties;

namespace LanriNia.Communicator.TextFiles
{
internal class NewCommand : PluginCommandClass<TextFilesPlugin>
	{
	public const string CommandID = "{D85F8111-9F05-4fbc-AABB-97678A81D412}";
	/// <summary>
	/// -1 means no popup opened by OpenAskForSavePage is recorded; being static, it is one value
	/// shared by every instance and by the other commands that call OpenAskForSavePage.
	/// </summary>
	private static int _askForSavePopupID = -1;

	public NewCommand()
		: base(CommandID, TextFilesResource.New, TextFilesResource.NewDescription, TextFilesResource.TextFilesGroup, TextFilesResource.FileSubGroup)
		{
		// With HasDialog set, ShowDialog below is used to set the two properties that Execute and
		// GetDetails read.
		HasDialog = true;
		}

	public override void Execute(List<IProperty> properties)
		{
		//Get some handlers
		var displayDocument = Document.DisplayDocument;
		var editHandler = Document.TextFilesHandler.EditTextFilesHandler;

		//Get the properties
		var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
		// Missing properties fall back to the given defaults, so an unset command asks for save.
		Document.TextFilesHandler.AskForSave =  GetPropertyValue(properties, "askforsave", true);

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
			// Set before navigating, so the pending action is already New when the ask-for-save
			// page appears.
			editHandler.NextCommand = EditTextFilesHandler.Command.New;
			// The AskForSave go-to-page property has an empty default, so a page with nothing set
			// returns "" and the global popup is used instead.
			var nextPage = GetPluginPropertyValue(AskForSavePluginProperty.PluginPropertyID, displayDocument.Display.ActivePage);
			if (!nextPage.Equals(""))
				displayDocument.Application.Tools.NavigationHandler.GoToPage(nextPage);
			else
				OpenAskForSavePage(displayDocument);
			}
		//Else just perform new
		else
			{
			// Reached when the text is unchanged or asking is turned off, so nothing is saved and
			// the reset happens now.
			PerformNew(Document);
			}
		}

	/// <summary>
	/// Static, so it can run with any plugin instance passed in; it does not read the command
	/// properties and relies on UseActiveMessageWindow already being set on the handler.
	/// </summary>
	public static void PerformNew(TextFilesPlugin document)
		{
		//Get some handlers
		var displayDocument = document.DisplayDocument;
		var editHandler = document.TextFilesHandler.EditTextFilesHandler;

		//Clear handler info
		editHandler.FileName = string.Empty;
		editHandler.TextOnOpen = string.Empty;
		editHandler.TextToSave = string.Empty;

		//Clear message window/variable
		if (document.TextFilesHandler.UseActiveMessageWindow)
			{
			// The view handler is reset only in message window mode; in variable mode the list
			// selection is left as it was.
			displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Clear();

			//Scroll to top of text files
			var viewHandler = document.TextFilesHandler.ViewTextFilesHandler;
			viewHandler.SelectedFileName = TextFilesResource.NewDocument;
			viewHandler.SelectedFileContent = string.Empty;
			viewHandler.SelectedFileIndex = -1;
			viewHandler.TextFileScrollOffset = -1; // Needed due to the filelist not be informed of that new is performed as it is not an extension of the FilesList-class at the moment
			}

		//Clear variables
		document.GetVariableByID(TextFileContentVariable.VariableID).SetValue(string.Empty, true);
		// Both variables are cleared in either mode, so the content variable is emptied even when
		// the message window was the text source.
		document.GetVariableByID(TextFileNameVariable.VariableID).SetValue(string.Empty, true);

		//Update buttons
		var bth = displayDocument.Application.Tools.ButtonTypeHandler;
		// These four button types show the selected and edited content and name, so they are
		// redrawn to show the emptied values.
		bth.UpdateButtonsByType(SelectedTextFileContentButtonType.ButtonTypeID);
		bth.UpdateButtonsByType(SelectedTextFileNameButtonType.ButtonTypeID);
		bth.UpdateButtonsByType(EditTextFileContentButtonType.ButtonTypeID);
		bth.UpdateButtonsByType(EditTextFileNameButtonType.ButtonTypeID);
		}

	/// <summary>
	/// If a popup ID is recorded, that popup is closed and the ID reset; otherwise the ask-for-save
	/// page is taken to be a normal page and the display goes back. For example, with a page set in
	/// the property, Execute calls GoToPage, the ID stays -1, and this method calls GoBack.
	/// </summary>
	public static void CloseAskForSavePopup(DisplayDocument displayDocument)
		{
		if (_askForSavePopupID != -1)
			{
			displayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(_askForSavePopupID);
			_askForSavePopupID = -1;
			}
		else
			{
			displayDocument.Application.Tools.NavigationHandler.GoBack();
			}
		}

	public static void OpenAskForSavePage(DisplayDocument displayDocument)
		{
		// Overwrites any earlier ID, so only the latest popup can be closed by
		// CloseAskForSavePopup.
		_askForSavePopupID = displayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup("AskForSave.cdd", true);
		}

	/// <summary>
	/// Fills the dialog with the stored values, or the defaults 1 and true. Only OK replaces the
	/// list; on cancel the properties are left unchanged and false is returned.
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
			// The enum is saved as its integer text, which matches the integer default read back
			// by GetPropertyValue.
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
	/// Builds the summary text from the same properties and defaults as Execute; for example,
	/// ActiveMessageWindow with askforsave true gives UseActiveMessageWindow followed by ", " and
	/// AskForSave.
	/// </summary>
	public override string GetDetails(List<IProperty> properties)
		{
		var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, "ConnectedMessageWindow", 1);
		var askforsave = GetPropertyValue(properties, "askforsave", true);

		string details;
		// Any value other than ActiveMessageWindow, including unknown integers, is described as the variable
		// setting.
		if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
			details = TextFilesResource.UseActiveMessageWindow;
		else
			details = TextFilesResource.UseConnectedToTextFileVariable;

		if (askforsave)
			details += ", "+ TextFilesResource.AskForSave;

		return details;
		}
	}
}
