/*
 * When a button of the selected-display type is pressed, this command copies the path of that
 * button's selected list item into a global variable, creating the variable if needed. The
 * variable name is kept in the command's properties under the "Variable" key. ShowDialog lets the
 * user edit the name and writes it there, GetDetails returns it as the command's detail text, and
 * Execute reads it when the button is pressed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.HomePage.Properties;

namespace LanriNia.Communicator.HomePage
{
	class CopyPathToVariableCommand : PluginCommandClass<HomePageDocument>
	{
		/// <summary>
		/// Key under which ShowDialog stores the variable name and from which Execute and
		/// GetDetails read it.
		/// </summary>
		public const string VariableNameProperty = "Variable";

		#region Constructor

		public CopyPathToVariableCommand()
			: base(CommandID, HomePageResources.CopyPathToVariableName,
			HomePageResources.CopyPathToVariableDescription,
			HomePageResources.HomePageGroupName, HomePageResources.SelectedDisplaysSubGroup)
		{
			ButtonOnlyCommand = true;
			HasDialog = true;
		}

		#endregion //Constructor

		#region Accessors

		public static string CommandID
		{
			get
			{
				return "{55FA188B-1EEC-40bb-ABF2-7C5BC96CD161}";
			}
		}

		#endregion //Accessors

		public override void Execute(List<IProperty> properties)
		{
			VSCommunicatorLib.DisplayButton xCommunicatorButton = Document.DisplayDocument.PressedButton;
			// Does nothing unless a button is pressed and it has the selected-display button type,
			// since only that type has a selected list item to read.
			if (xCommunicatorButton == null || !xCommunicatorButton.ButtonType.ButtonTypeID.Equals(SelectedDisplayButtonType.ButtonTypeID))
			{
				return;
			}
			SelectedListItem xSelectedListItem = Document.GetSelectedListItem(xCommunicatorButton.ButtonType);
			// Partner-application items are skipped, so their path is never copied.
			if (xSelectedListItem == null || xSelectedListItem.IsPartnerApplication)
			{
				return;
			}
			//else execute
			CopyToVariable(xSelectedListItem.Path, GetPropertyValue(properties, VariableNameProperty, ""));
		}

		private void CopyToVariable(string path, string variableName)
		{
			// A null or empty path leaves the variable untouched. With no stored name, the name
			// passed here is "".
			if (string.IsNullOrEmpty(path))
			{
				return;
			}
			IGlobalVariable xGlobalVariable = Plugin.PluginHandler.GetOrCreateGlobalVariable(variableName);
			// A null result from the handler means no variable to write, so the call ends quietly.
			if (xGlobalVariable == null)
			{
				return;
			}
			xGlobalVariable.Value = path;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			return GetPropertyValue(properties, VariableNameProperty, "");
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			//retrieve possible value from properties
			string xVariableName = GetPropertyValue(properties, VariableNameProperty, "");

			//open dialog
			LanriNia.Communicator.PluginUtilities.Forms.CopyToVariableDialog xDialog = new LanriNia.Communicator.PluginUtilities.Forms.CopyToVariableDialog(xVariableName);
			xDialog.DialogText = Name;

			//check if result is ok and save result
			if (xDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// Clearing first leaves the list holding only the variable name. Returning true
				// reports a change, while cancel returns false and leaves properties as they were.
				properties.Clear();
				properties.Add(new PropertyClass(VariableNameProperty, xDialog.VariableName));
				return true;
			}
			return false;
		}
	}
}
