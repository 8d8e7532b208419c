/*
 * Plugin command, registered under a fixed GUID with resource-based name and group texts, that
 * opens the IR tools dialog. It uses its own Document rather than the static IRDocumentHolder that
 * IRPluginHandler goes through, and it ignores the properties passed to Execute.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    class OpenMyRemoteControlDialogCommand : PluginCommandClass<IRDocument>
    {
        #region Public Fields

        /// <summary>
        /// The GUID string is the key under which this command is registered and looked up.
        /// </summary>
        public const string CommandID = "{15CD05ED-E6C1-42FC-A0EE-0370BC63F409}";

        #endregion

        #region Type Constructors

        public OpenMyRemoteControlDialogCommand()
            : base(CommandID,
                    Properties.IRResources.OpenMyRemoteControlDialogCommandName,
                    Properties.IRResources.OpenMyRemoteControlDialogCommandDescription,
                    Properties.IRResources.GroupName,
                    Properties.IRResources.SubGeneral)
        {
        }

        #endregion

        #region Public Methods

        public override void Execute( System.Collections.Generic.List<IProperty> properties )
        {
            Document.ShowToolsDialog();
        }

        #endregion
    }
}
