/*
 * Loads the file now selected in the view handler into the message window or the content variable,
 * and puts its name without extension into the name variable. There is no save question: only the
 * ConnectedMessageWindow property is read, and an unknown value keeps the current mode. Execute
 * stops with nothing changed if no file is selected or if OpenDocument fails. GetDetails describes
 * three cases, with the third being SameAsOpen for the keep-current-mode case.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Dialogs;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
	class OpenSelectedTextFileCommand : PluginCommandClass<TextFilesPlugin>
		{
		public const string CommandID = "{6B74FE0C-922A-4564-8E5D-A96210C16D5F}";
		public const string _propertyConnectedMessageWindow = "ConnectedMessageWindow";

		public OpenSelectedTextFileCommand()
			: base(CommandID, TextFilesResource.OpenSelectedTextFile, TextFilesResource.OpenSelectedTextFileDescription, TextFilesResource.TextFilesGroup, TextFilesResource.TextFilesListSubGroup)
			{
			HasDialog = true;
			}

		/// <summary>
		/// Sets the mode on the shared handler first, because the display step below reads
		/// UseActiveMessageWindow from the handler, not from the properties.
		/// </summary>
		public override void Execute(List<IProperty> properties)
			{
			var displayDocument = Document.DisplayDocument;
			var viewHandler = Document.TextFilesHandler.ViewTextFilesHandler;

			//Get property and handle use message for Document
			var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, _propertyConnectedMessageWindow, 1);
			if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
				Document.TextFilesHandler.UseActiveMessageWindow = true;
			else if (connectTo == SetMessageWindowDialog.ConnectTo.VariabelMessageWindow)
				{
				// Any other value leaves the setting as it was, so it behaves the same as the last
				// Open.
				Document.TextFilesHandler.UseActiveMessageWindow = false;
				}

			//Exit if no new file seems to be selected
			if (viewHandler.SelectedFileName == string.Empty)
				return;

			// Reached only with a non-empty selected name; if OpenDocument returns false, the
			// window, the variables and the buttons are all left unchanged.
			var editHandler = Document.TextFilesHandler.EditTextFilesHandler;

			//Perform task
			if (!editHandler.OpenDocument(viewHandler.SelectedFileName))
				return;

			//Update Document depending on how the property is setup
			if (Document.TextFilesHandler.UseActiveMessageWindow)
				displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text = editHandler.TextOnOpen;
			else
				Document.GetVariableByID(TextFileContentVariable.VariableID).SetValue(editHandler.TextOnOpen, true);
			// The name variable is set in both modes, using the name without path or extension.
			Document.GetVariableByID(TextFileNameVariable.VariableID).SetValue(System.IO.Path.GetFileNameWithoutExtension(editHandler.FileName), true);

			// Only the two edit button types are redrawn; the list and selected-file buttons are
			// left as they are.
			displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(EditTextFileContentButtonType.ButtonTypeID);
			displayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(EditTextFileNameButtonType.ButtonTypeID);
			}

		public override bool ShowDialog(List<IProperty> properties)
			{
			// Passes true here, where the other commands pass false.
			var window = new SetMessageWindowDialog(true);
			window.DialogText = Name;
			window.ConnectedMessageWindow = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, _propertyConnectedMessageWindow, 1);
			if (window.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
				properties.Clear();
				// Only the one property is saved; any askforsave entry is removed when the list is
				// cleared.
				properties.Add(new PropertyClass(_propertyConnectedMessageWindow, ((int)window.ConnectedMessageWindow).ToString()));
				return true;
				}
			else
				{
				return false;
				}
			}

		/// <summary>
		/// An integer that matches neither known value is shown as SameAsOpen, which matches
		/// Execute leaving the mode unchanged.
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
			{
			var connectTo = (SetMessageWindowDialog.ConnectTo)GetPropertyValue(properties, _propertyConnectedMessageWindow, 1);

			string details;
			if (connectTo == SetMessageWindowDialog.ConnectTo.ActiveMessageWindow)
				details = TextFilesResource.UseActiveMessageWindow;
			else if (connectTo == SetMessageWindowDialog.ConnectTo.VariabelMessageWindow)
				details = TextFilesResource.UseConnectedToTextFileVariable;
			else
				details = TextFilesResource.SameAsOpen;

			return details;
			}
		}
	}
