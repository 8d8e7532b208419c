using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
	/// <summary>
	/// This action invokes a macro that the user has defined, in his own 
	/// way, whatever he wants to do when he runs it.
	/// </summary>
	public class RunMacroAction : PluginCommandClass<MiscellaneousPlugin>
	{
		/// <summary>command id for this command</summary>
		public const string CommandID = "A1";

		/// <summary>Property for macro name</summary>
		public const string MacroNameProperty = "Name";

		/// <summary>
		/// Construtor
		/// </summary>
		public RunMacroAction() :
			base(CommandID,
			MiscResources.RunMacroActionName,
			MiscResources.RunMacroActionDescription,
			MiscResources.MiscelaneousGroupName,
			MiscResources.SubGeneral)
		{
			// The macro name is set only through ShowDialog, so the command must report that it
			// has a dialog.
			HasDialog = true;
		}

		#region PluginMethods

		/// <summary>
		/// Called when the Action is being executed. Does nothing.
		/// </summary>
		/// <param name="properties">List of properties defining the Action to execute.</param>
		public override void Execute(List<IProperty> properties)
		{
		}

		/// <summary>
		/// Shows the Macro dialog
		/// </summary>
		/// <param name="properties">List of properties defining the Action to edit.</param>
		/// <returns>If tue properties have been updated.</returns>
		public override bool ShowDialog(List<IProperty> properties)
		{
			// The stored name preselects the macro in the chooser. It is empty when no macro has
			// been chosen yet.
			string name = GetPropertyValue(properties, MacroNameProperty, string.Empty);
			
			string item = Document.DisplayDocument.MacroCollection.SelectMacro(name);
			// An empty result means no macro was picked. The existing properties are kept and
			// false reports that nothing changed.
			if (!item.Equals(string.Empty))
			{
				// Clearing first leaves exactly one Name property, replacing any earlier one.
				properties.Clear();
				properties.Add(new PropertyClass(MacroNameProperty, item));
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets the details to display in the list.
		/// </summary>
		/// <param name="properties">List of properties defining the Action.</param>
		/// <returns>A text describing the action.</returns>
		public override string GetDetails(List<IProperty> properties)
		{
			string name = GetPropertyValue(properties, MacroNameProperty, string.Empty);

			// An action with no stored name shows the unknown-macro text in the action list
			// instead of a blank entry.
			if (name.Equals(""))
				name = MiscResources.UnKnownMacro;

			return name;
		}
		#endregion
	}
}
