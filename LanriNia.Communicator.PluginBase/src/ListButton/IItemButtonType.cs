using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton
{
	/// <summary>
	/// Button type for one list item. TProp stays invariant because CreateUserControl returns it,
	/// while TItem is contravariant, being input only. Set ButtonAttributesNeedsReset to true when
	/// the item holds a list button type.
	/// </summary>
	public interface IItemButtonType<TProp, in TItem> where TProp : IPropertyContainer, new()
	{
		/// <summary>
		/// Returns the unique identifier of this button type.
		/// </summary>
		PluginObjectId Id { get; }

		/// <summary>
		/// Returns the name of the button type.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Returns a descriptive text of the button type.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// Returns the level of the command. Valid values are 1-10.
		/// 
		/// Level Grouping:
		///		1 - 3, Webcam fuctions, on screen controls (i.e. Scan , Block...)
		///		4 - 5, System functions... copy/paste, file system, popup controls
		///		6 - 10, Specific functionality (Emailing, Skype, Facebook...)
		///		
		///	Level colour:
		///		1,6 - Blue (Group VariableButtonGroup)
		///		2,7 - Yellow (Group SystemButtonGroup)
		///		3,8 - Red (Group EditTextAndSpeechButtonGroup)
		///		4,9 - Orange (Group DisplayAndImageButtonGroup)
		///		5,10 - Purple (Group PredictionAndClassicalButtonGroup)
		///		default - White (Group not set)
		/// </summary>
		int Level { get; }

		/// <summary>
		/// Returns true if this button type is deprecated and will not be shown in the button type palette.
		/// </summary>
		bool Deprecated { get; }

		/// <summary>
		/// Set to true if the button type item contains a list button type, false otherwise.
		/// </summary>
		bool ButtonAttributesNeedsReset { get; }

		/// <summary>
		/// Returns a list of the commands that should be set as default activity in the button type set up view.
		/// </summary>
		IEnumerable<PluginObjectId> DefaultCommands { get; }

		/// <summary>
		/// Builds the attributes of a button from its properties and the item it currently shows.
		/// </summary>
		ButtonAttributes GetButtonAttributes(TProp properties, TItem item);

		/// <summary>
		/// Counterpart of GetButtonAttributes that takes no item.
		/// </summary>
		ButtonAttributes GetEmptyButtonAttributes(TProp properties);

		/// <summary>
		/// Returns the setup control that edits a TProp.
		/// </summary>
		PropertyContainerUserControl<TProp> CreateUserControl();

		/// <summary>
		/// Infrigistics won't translate values in properties passed in the XML set up script. This method returns a string
		/// list with the property names that should be translated using Infragistics common translation dialog.
		/// </summary>
		IEnumerable<string> GetTranslatableProperties();
	}
}
