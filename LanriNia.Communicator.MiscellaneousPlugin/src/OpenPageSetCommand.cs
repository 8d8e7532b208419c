using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// This class implements the open page set command.
    /// </summary>
    class OpenPageSetCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        #region Constants

        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{DACD8A5D-8394-4520-9C68-D01D77F3FEDF}";

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// Constructor for the OpenPageSetCommand class.
        /// </summary>
        public OpenPageSetCommand()
            : base(CommandID,
            MiscResources.OpenPageSetCommandName,
            MiscResources.OpenPageSetCommandDescription,
            MiscResources.MiscelaneousGroupName,
            MiscResources.SubGeneral)
        {
            // Marked button-only, so the command can be put only on a button. The properties list
            // is ignored because the dialog asks for everything it needs.
            ButtonOnlyCommand = true;
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Execute the command with the required parameters.
        /// </summary>
        /// <param name="properties">The properties of this command</param>
        public override void Execute(List<IProperty> properties)
        {
            // Unlike the new-page-set command, this one does not increment ExecuteCount.
            Document.DisplayDocument.Application.Dialogs.OpenPageSet();
        }

        #endregion // Public Methods
    }
}
