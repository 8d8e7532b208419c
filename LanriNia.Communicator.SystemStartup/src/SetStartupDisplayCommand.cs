/*
 * Lets the user pick which page the host shows at startup, and applies that choice. ShowDialog
 * stores the choice as a single StartupDisplay property that holds the enum's integer as text.
 * GetDetails turns that property back into a description. Execute writes the matching host setting
 * on the active user's general options, then asks the plugin to refresh its buttons so their
 * visibility follows the new setting. Document and Plugin must be set, as SystemStartupPlugin
 * does, before Execute runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemStartup
{
	class SetStartupDisplayCommand : PluginCommandClass<SystemStartupDocument>
	{
		/// <summary>
		/// Key of the one property this command reads and writes; StartupDisplayButtonType uses the
		/// same key string, so both read the same stored values.
		/// </summary>
		static string StartupDisplayProperty = "StartupDisplay";

		#region Public Methods
		
		/// <summary>
		/// Constructor
		/// </summary>
		public SetStartupDisplayCommand()
			: base(CommandID, Properties.Resources.SetStartupDisplayCommandName, Properties.Resources.SetStartupDisplayCommandDescription, Properties.Resources.SubSystem, Properties.Resources.SystemStartupName)
		{
			HasDialog = true;
		}

		/// <summary>
		/// Act Upon the Command
		/// </summary>
		/// <param name="properties">Launch Properties</param>
		public override void Execute(List<IProperty> properties)
		{
			DisplayDocument host = Document.DisplayDocument;

			// Maps the plugin's own enum to the host's: Welcome to WelcomePage, UserHome to
			// UserHomePage, and NoDisplay or any other value to None.
			SystemStartupDocument.StartupDisplay startupDisplay = GetStartupDisplay(properties);
			switch (startupDisplay)
			{
				case SystemStartupDocument.StartupDisplay.Welcome:
					host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay = StartupDisplay.WelcomePage;
					break;
				case SystemStartupDocument.StartupDisplay.UserHome:
					host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay = StartupDisplay.UserHomePage;
					break;
				default:
					host.Application.ActiveUser.UserOptions.GeneralOptions.StartupDisplay = StartupDisplay.None;
					break;
			}
			((SystemStartupPlugin)Plugin).UpdateButtons();
		}

		/// <summary>
		/// Return the Details of this Command
		/// </summary>
		/// <param name="properties">Command Properties</param>
		/// <returns>Descriptive String</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			SystemStartupDocument.StartupDisplay startupDisplay = GetStartupDisplay(properties);

			string display = string.Empty;
			if (startupDisplay == SystemStartupDocument.StartupDisplay.Welcome)
			{
				display = Properties.Resources.StartOnWelcomPage;
			}
			else if (startupDisplay == SystemStartupDocument.StartupDisplay.UserHome)
			{
				display = Properties.Resources.StartOnUserHomePage;
			}
			else if (startupDisplay == SystemStartupDocument.StartupDisplay.NoDisplay)
			{
				display = Properties.Resources.StartInEditView;
			}

			// Empty when the value matches none of the three options.
			return display;
		}

		/// <summary>
		/// Activate the Command dialog
		/// </summary>
		/// <param name="properties">Command Properties</param>
		/// <returns>TRUE if okayed; FALSE if cancelled</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			SetStartupDisplayCommandDialog dialog = new SetStartupDisplayCommandDialog();

			dialog.DialogText = Name;
			dialog.StartupDisplay = GetStartupDisplay(properties);
			if (DialogResult.OK == dialog.ShowDialog())
			{
				// The list is cleared so only the new choice is kept; for example, picking the
				// home radio stores "1".
				properties.Clear();
				properties.Add(new PropertyClass(StartupDisplayProperty, ((int)dialog.StartupDisplay).ToString()));
				return true;
			}

			return false;
		}

		private SystemStartupDocument.StartupDisplay GetStartupDisplay(List<IProperty> properties)
		{
			try
			{
				// Welcome is the default passed to the lookup, and any exception thrown while
				// reading the value also yields Welcome.
				return (SystemStartupDocument.StartupDisplay)GetPropertyValue(properties, StartupDisplayProperty, (int)SystemStartupDocument.StartupDisplay.Welcome);
			}
			catch (Exception)
			{
				return SystemStartupDocument.StartupDisplay.Welcome;
			}
		}

		#endregion
		#region Private Methods
		
		private static string CommandID
		{
			get
			{
				return "{83C5C521-B6F9-4a08-9DB2-83B23512054A}";
			}
		}


		#endregion
	}
}
