using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    /// <summary>
    /// This class implements the create new page set command.
    /// </summary>
    class CreateNewPageSetCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        #region Constants

        /// <summary>
        /// The ID of this command.
        /// </summary>
        public const string CommandID = "{9F69118B-AB01-45f1-8B3A-B85799EEF2AB}";

        #endregion // Constants

        #region Constructors

        /// <summary>
        /// Constructor for the CreateNewPageSetCommand class.
        /// </summary>
        public CreateNewPageSetCommand()
            : base(CommandID,
            MiscResources.CreateNewPageSetCommandName,
            MiscResources.CreateNewPageSetCommandDescription,
            MiscResources.MiscelaneousGroupName,
            MiscResources.SubGeneral)
        {
            // Marked button-only, so the command can be put only on a button. Execution takes no
            // parameters because it only opens the new-page-set dialog.
            ButtonOnlyCommand = true;
        }

        #endregion // Constructors

        #region Public Methods

        /// <summary>
        /// Execute the command with the required parameters..
        /// </summary>
        /// <param name="properties">The properties of this command</param>
        public override  void Execute(List<IProperty> properties)
        {
            // The execute counter is incremented before the dialog opens, so the call is counted
            // even when the user cancels the dialog.
            ExecuteCount++;
            Document.DisplayDocument.Application.Dialogs.NewPageSet();
        }

        #endregion // Public Methods
    }
}
