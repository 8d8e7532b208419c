using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.KeyboardPlugin.Properties;

namespace LanriNia.Communicator.KeyboardPlugin
{
	/// <summary>
	/// Command to set language in layout
	/// </summary>
	class SetLanguageCommand : PluginCommandClass<KeyboardDocument>
	{
		/// <summary>
		/// ID for this command
		/// </summary>
		public const string CommandID = "{46EC2447-F51A-4F02-B09C-0968E293FFC5}";

		/// <summary>
		/// Id for property to set language
		/// </summary>
		public const string LanguageProperty = "Language";

      /// <summary>
      /// Constructor for the command
      /// </summary>
      public SetLanguageCommand()
			: base(CommandID,
					Resources.LanguageKeyboardCommand,
					Resources.LanguageKeyboardDescription,
					Resources.MainGroup,
					Resources.SubGroupKeyContent)
		{
			// has dialog to set language
			this.HasDialog = true;
   }

		/// <summary>
		/// Executes the command
		/// </summary>
		public override void Execute(List<IProperty> properties)
		{
			// An absent Language property yields an empty string, and that empty value is written
			// to the user's layout file setting unchanged.
			string language = GetPropertyValue( properties, LanguageProperty, "" ) ;

			// set it in settings
			this.Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile = language;

         // load layout
         this.Document.LoadLayout(true);

         // update button types
			this.Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{9CF14461-8749-4fa4-B704-F27BE04D3ED4}");
		}

		/// <summary>
		/// Starts edit mode of command
		/// </summary>
		/// <param name="properties">Properties to set in this command</param>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// The stored language preselects the dialog's choice, and an empty string is passed
			// when none was set.
			string selectedlanguage = GetPropertyValue( properties, LanguageProperty, "" ) ;

			ChangeLanguageDialog dlg = new ChangeLanguageDialog( this.Document.DisplayDocument, selectedlanguage );
         dlg.DialogText = base.Name;

			if ( dlg.ShowDialog() == DialogResult.OK )
			{
				// The list is cleared so that on OK the command keeps exactly one property, the
				// chosen language.
				properties.Clear();
				properties.Add( new PropertyClass(LanguageProperty, dlg.SelectedLanguage));
				return true;
			}

			// On cancel the properties list is left untouched and false tells the caller nothing
			// changed.
			return false;
		}

		/// <summary>
		/// Returns a summary sentence of the command
		/// </summary>
		public override string GetDetails(List<IProperty> properties)
		{
			// The summary shows the language name rather than the stored culture string.
			string language = GetPropertyValue( properties, LanguageProperty, "" ) ;
			return this.Document.DisplayDocument.Application.Tools.GetLanguageNameByCultureInfo( language );
		}
		}
}
