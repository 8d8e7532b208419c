using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton
{
	/// <summary>
	/// Action run on one list item. TProp and TItem are contravariant, so an action written for a
	/// base property container or item type can serve a more derived one. Execute receives both the
	/// action's own properties and the item of the button it runs on. GetTranslatableProperties and
	/// GetPictureReferenceProperties return names of properties in TProp that need translation or
	/// picture export. ShowDialog returns true to keep the changes and false to cancel.
	/// </summary>
	public interface IItemAction<in TProp, in TItem> where TProp : IPropertyContainer
	{
		/// <summary>
		/// Returns the unique identifier of this command.
		/// </summary>
		PluginObjectId Id { get; }

		/// <summary>
		/// Returns the name of the command.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Returns a descriptive text of the command.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Returns the level of the command. Valid values are 1-10.
		/// 
		/// Level Grouping:
		///		1 - 3
		///		4 - 5
		///		6 - 10
		///		
		///	Level colour:
		///		1,6 - Blue
		///		2,7 - Yellow
		///		3,8 - Red
		///		4,9 - Orange
		///		5,10 - Purple
		/// </summary>
		int Level { get; }

		/// <summary>
		/// True if the command should not be shown in the actions palette, but
		/// still executed.
		/// </summary>
		bool Deprecated { get; }

		/// <summary>
		/// Returns true if the command has a dialog to be shown by 
		/// ShowDialog().
		/// </summary>
		bool HasDialog { get; }

		/// <summary>
		/// Returns the last called result from Execute(). Can be successfully executed or the execution failed.
		/// </summary>
		string ExecuteResult { get; }

		/// <summary>
		/// Returns the number of times Execute( ) was called.
		/// </summary>
		int ExecuteCount { get; }

		/// <summary>
		/// Shows a dialog to select values for the command properties. 
		/// The command proerties parameter contains the current values, and 
		/// the dialog should set the new value from the parameter, since the container's internal value may differ.
		/// </summary>
		/// <param name="properties">properties to read and write</param>
		/// <returns>true to accept the changes or false to cancel</returns>
		bool ShowDialog(TProp properties);

		/// <summary>
		/// Is typically called from the configure view and should then return details about the setup.
		/// </summary>
		/// <param name="properties">properties to the command</param>
		string GetDetails(TProp properties);

		/// <summary>
		/// Executes the command with the specified properties.
		/// </summary>
		/// <param name="item">The button type item to execute the action on.</param>
		void Execute(TProp properties, TItem item);

		/// <summary>
		/// Infragistics won't translate values in properties passed in the XML set up script. This method returns a string
		/// list with the property names that should be translated using Infragistics common translation dialog.
		/// </summary>
		IEnumerable<string> GetTranslatableProperties();

		/// <summary>
		/// Returns a list of property names set by the user that refer to pictures that need to be uploaded and localized.
		/// </summary>
		IEnumerable<string> GetPictureReferenceProperties();
	}
}
