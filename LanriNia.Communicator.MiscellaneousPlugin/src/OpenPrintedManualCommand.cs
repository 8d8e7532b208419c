using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// This class implements the OpenPrintedManualCommand.
    /// </summary>
    class OpenPrintedManualCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        #region Constants

        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{D8860DC1-9733-45e4-8B3D-B3555D33EABF}";

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// Constructor for the OpenPrintedManualCommand class.
        /// </summary>
        public OpenPrintedManualCommand()
            : base(CommandID,
            MiscResources.OpenPrintedManualCommandName,
            MiscResources.OpenPrintedManualCommandDescription,
            MiscResources.MiscelaneousGroupName,
            MiscResources.SubGeneral)
        {
            // Marked button-only, so the command can be put only on a button. It takes no
            // parameters and only opens the printed manual.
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
            Document.DisplayDocument.Application.Dialogs.OpenCommunicatorPrintedManual();
        }

        #endregion // Public Methods
    }
}
