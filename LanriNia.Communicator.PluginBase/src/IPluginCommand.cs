using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Action that can be attached to buttons. Scope is a CommandScopes flag set, so scopes
    /// combine: Button | Page is 0x03 and All is 0x07. ConnectedButtonTypeIDs limits which button
    /// types the command may join; null allows all. The host calls ShowDialog only when HasDialog
    /// is true, and only a true result keeps the edited properties. Execute always receives the
    /// properties as a name/value list. ExecuteResult and ExecuteCount expose the outcome of the
    /// last call and the number of calls. Deprecated hides the command from the palette but still
    /// runs it.
    /// </summary>
    public interface IPluginCommand
    {
        /// <summary>
        /// Returns the unique identifier of this command.
        /// </summary>
        string ID { get; }

        /// <summary>
        /// Returns the name of the command.
        /// </summary>
        string Name { get; }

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
        /// Returns the scope of the command.
        /// </summary>
        CommandScopes Scope { get; }

        /// <summary>
        /// Returns a descriptive text of the command.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Returns the name of the group that this command should appear in.
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// Returns a string that decides which group the command should be appended to within the parent group.
        /// </summary>
        string SubGroupName { get; }

        /// <summary>
        /// Returns an array of plugin button type IDs that this command can
        /// be connected to, or null to specify that it can be connected to
        /// all plugin button types.
        /// </summary>
        List<string> ConnectedButtonTypeIDs { get; }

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
        /// Returns true if the command belongs on a button's script only, so the script editor
        /// offers it only when a button is edited.
        /// </summary>
        bool ButtonOnlyCommand { get; }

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
        /// the dialog should set the new value to the parameter.
        /// 
        /// This method should return true to either store the properties
        /// in the LNG file or to send it to the script OCX.
        /// </summary>
        /// <param name="properties">properties to read and write</param>
        /// <returns>true to accept the changes or false to cancel</returns>
        bool ShowDialog(List<IProperty> properties);

        /// <summary>
        /// Is typically called from the configure view and should then return details about the setup.
        /// </summary>
        /// <param name="properties">properties to the command</param>
        string GetDetails(List<IProperty> properties);

        /// <summary>
        /// Executes the command with the specified properties.
        /// </summary>
        void Execute(List<IProperty> properties);

        /// <summary>
        /// Infrigistics won't translate values in properties passed in the XML set up script. This method returns a string
        /// list with the property names that should be translated using Infragistics common translation dialog.
        /// </summary>
        string[] GetTranslatableProperties();

        /// <summary>
        /// Infrigistics won't localize and upgrade referenced pictures in properties passed in the XML set up script. This method returns a string
        /// list with the property names that might contain referenced pictures that needs to be exported to temp folder before launching the script editor.
        /// </summary>
        string[] GetPictureReferenceProperties();
    }
}
