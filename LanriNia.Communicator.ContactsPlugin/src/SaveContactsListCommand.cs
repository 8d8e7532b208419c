using System;
using System.Collections.Generic;

using LanriNia.Communicator.ContactsPlugin.Commands;
using LanriNia.Communicator.ContactsPlugin.Commands.Dialogs;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
	/// <summary>
	/// Class implements the command to save to contacts file the contact changes that have been
	/// made to the current contact
	/// </summary>
	internal class SaveContactsListCommand : PluginCommandClass<ContactsDocument>
	{
		/// <summary>
		/// Command ID
		/// </summary>
		internal const string CommandID = "{1C3917E3-7DC8-4BB0-BE29-4C5C422485F6}";
		
		/// <summary>
		/// Command property name
		/// </summary>
		internal const string ErrorMessagePageProperty = "ErrorMessagePage";

		/// <summary>
		/// Command property name
		/// </summary>
		internal const string ContinueToPageProperty = "ContinueToPage";
		
		/// <summary>
		/// Constructor
		/// </summary>
		internal SaveContactsListCommand() : base(CommandID, Resources.SaveContactsListCommandName, Resources.SaveContactsListCommandDescription,
													Resources.GroupName, Resources.EditContactSubgroupName)
		{
			// The command can only be placed on a button, and it opens a dialog so the two target
			// pages can be set.
			this.ButtonOnlyCommand = true;
			this.HasDialog = true;
		}

		/// <summary>
		/// Executes the save contact command.
		/// </summary>
		/// <param name="properties">Command properties</param>
		public override void Execute(List<IProperty> properties)
		{
			// Both pages fall back to an empty string when the property is absent, and the save
			// call is always made with whatever values are found.
			string errorMessagePage = this.GetPropertyValue(properties, ErrorMessagePageProperty, string.Empty);
			string continueToPage = this.GetPropertyValue(properties, ContinueToPageProperty, string.Empty);
			this.Document.SaveContactChanges(errorMessagePage, continueToPage);
		}


		/// <summary>
		/// Overridden method to Show Dialog
		/// </summary>
		/// <param name="properties">Properties of the command</param>
		/// <returns>True if changes were made that need to be saved, otherwise false</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// create the dialog
			SaveContactsListCommandDialog saveContactsListCommandDialog = new SaveContactsListCommandDialog(this.Plugin);

			saveContactsListCommandDialog.DialogText = this.Name;
			saveContactsListCommandDialog.ErrorMessagePage = GetErrorMessagePage(properties);
			saveContactsListCommandDialog.ContinuePage = GetContinueToPage(properties);

			// Properties are replaced only on OK. The list is cleared first so a saved set always
			// holds exactly these two entries and never keeps stale or duplicate ones.
			if (saveContactsListCommandDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				properties.Clear();
				properties.Add(new PropertyClass(ErrorMessagePageProperty, saveContactsListCommandDialog.ErrorMessagePage));
				properties.Add(new PropertyClass(ContinueToPageProperty, saveContactsListCommandDialog.ContinuePage));
				
				return true;

            }

            return false;
		}

		/// <summary>
		/// Get Detail String for Command
		/// </summary>
		/// <param name="properties">Properties of the command</param>
		/// <returns>Details of the command</returns>
        public override string GetDetails(List<IProperty> properties)
        {
			string errorPage = this.GetErrorMessagePage(properties);
			string continuePage = this.GetContinueToPage(properties);

			string detailString = String.Empty;
			// With error page "Error" and continue page "Home" this gives "Error, Home". When
			// neither page is set, the result is ", ".
			detailString = errorPage + ", " + continuePage;

            return detailString;
        }

		/// <summary>
		/// Gets the error message page which is consistent with defaults
		/// </summary>
		/// <param name="properties">Properties of the command</param>
		/// <returns>The error message page</returns>
		private string GetErrorMessagePage(List<IProperty> properties)
		{
			// Any failure while reading the property is treated as an empty page. This keeps the
			// dialog and detail text usable when the stored properties cannot be read.
			try
			{
				return this.GetPropertyValue(properties, ErrorMessagePageProperty, string.Empty);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the continue page which is consistent with the defaults
		/// </summary>
		/// <param name="properties">Properties of the command</param>
		/// <returns>The continue page</returns>
		private string GetContinueToPage(List<IProperty> properties)
		{
			try
			{
				return this.GetPropertyValue(properties, ContinueToPageProperty, string.Empty);
			}
			catch (Exception)
			{
				return string.Empty;
			}
		}

	}
}
