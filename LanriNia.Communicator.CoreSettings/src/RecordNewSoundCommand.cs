using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// A command representing the record new sound feature
    /// </summary>
    class RecordNewSoundCommand : PluginCommandClass<CoreSettingsDocument>
    {
        /// <summary>
        /// The ID of the command
        /// </summary>
        public const string CommandID = "{33701A56-A7C6-4844-B6BE-612369BCA116}";

        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        public RecordNewSoundCommand()
            : base(CommandID,
                Properties.Resources.RecordNewSoundCommandName,
                Properties.Resources.RecordNewSoundCommandDescription,
                Properties.Resources.MainGroup,
                Properties.Resources.SubSettings)
        {
            // The command runs directly from a button and takes no stored properties.
            ButtonOnlyCommand = true;
        }

        #endregion

        #region Public Methods
        
        /// <summary>
        /// Opens the record new sound dialog.
        /// </summary>
        /// <param name="properties">The properties to be used.</param>
        public override void Execute(List<IProperty> properties)
        {
            // The properties list is ignored; the dialog gets everything it needs from the
            // application.
            Document.DisplayDocument.Application.Dialogs.OpenRecordNewSound();
        }
        #endregion
    }
}
