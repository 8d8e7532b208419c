using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
	/// <summary>
	/// Button type shown in the palette. ID must be unique, and GroupName and SubGroupName decide
	/// where the type appears. Properties travel as List of IProperty name/value pairs, both when
	/// editing and when updating buttons. Every StartEdit is followed by StopEdit, even after a
	/// cancelled dialog, so any edit state opened by StartEdit must be released in StopEdit.
	/// UpdateButton and UpdateButtonSetupView take the button id together with its current
	/// properties.
	/// </summary>
	public interface IPluginButtonType
	{
		/// <summary>
		/// Returns the unique identifier of this button type.
		/// </summary>
		string ID { get; }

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
		/// Returns the name of the group to show this button type in the button type palette.
		/// </summary>
		string GroupName { get; }

		/// <summary>
		/// Returns a string that decides which group the button type should be appended to within the parent group.
		/// </summary>
		string SubGroupName { get; }

		/// <summary>
		/// Returns a list of the commands that should be set as default activity in the button type set up view.
		/// </summary>
		List<string> DefaultCommands { get; }

		/// <summary>
		/// Return true if this button type is a list button type
		/// </summary>
		bool IsList { get; }

		/// <summary>
		/// Returns true if this button type is deprecated and will not be shown in the button type palette.
		/// </summary>
		bool Deprecated { get; }

		/// <summary>
		/// Returns a user control with properties for the button type.
		/// </summary>
		/// <returns>
		/// A user control with properties.
		/// </returns>
		ButtonPropertiesUserControl StartEdit(List<IProperty> properties);

		/// <summary>
		/// Plugin is requested to return its modified properties.
		/// 
		/// Note! StartEdit() and StopEdit() will alway be called in pairs. This means that this function 
		/// always will be called even if StartEdit() was called but the modal dialog was cancelled.
		/// </summary>
		/// <returns>Returns the modified properties for this button type.</returns>
		List<IProperty> StopEdit();

		/// <summary>
		/// Plugin is requested to modify the <paramref name="buttonId"/> using <paramref name="properties"/>. 
		/// </summary>
		/// <param name="buttonId">The id of the button that should be modified</param>
		void UpdateButton(int buttonId, List<IProperty> properties);

		/// <summary>
		/// Plugin should set the text shown in the set up view for the button type <paramref name="properties"/> to <paramref name="buttonId"/> 
		/// </summary>
		void UpdateButtonSetupView(int buttonId, List<IProperty> properties);

		/// <summary>
		/// Infrigistics won't translate values in properties passed in the XML set up script. This method returns a string
		/// list with the property names that should be translated using Infragistics common translation dialog.
		/// </summary>
		string[] GetTranslatableProperties();
	}
}
