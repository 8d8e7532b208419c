using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// This class implements the open help file command.
    /// </summary>
    class OpenHelpFileCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        #region Constants

        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{27758FA4-C725-483d-8D59-6B9BCB15C3FD}";

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// Constructor for the OpenHelpFileCommand class.
        /// </summary>
        public OpenHelpFileCommand()
            : base(CommandID,
            MiscResources.OpenCommunicatorHelpFileCommandName,
            MiscResources.OpenCommunicatorHelpFileCommandDescription,
            MiscResources.MiscelaneousGroupName,
            MiscResources.SubGeneral)
        {
            // Marked button-only, so the command can be put only on a button. Its properties are
            // ignored because opening the help file needs no input.
            ButtonOnlyCommand = true;
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Execute the command with the required parameters.
        /// </summary>
        /// <param name="properties">The properties of this command</param>
        public override  void Execute(List<IProperty> properties)
        {
            // Unlike the new-page-set command, this one does not increment ExecuteCount.
            Document.DisplayDocument.Application.Dialogs.OpenCommunicatorHelpFile();
        }

        #endregion // Public Methods
    }
}
