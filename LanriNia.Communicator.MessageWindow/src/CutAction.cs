/*
 * Provides a message-window command, in the edit subgroup, that asks the helper to cut text from
 * the message window. It takes no properties and has no dialog.
 */
#region

using System.Collections.Generic;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using IProperty = LanriNia.Communicator.PluginBase.IProperty;

#endregion

namespace LanriNia.Communicator.MessageWindow
{
    internal class CutAction : PluginCommandClass<MessageWindowPlugin>
    {
        public const string CommandID = "{DBD268C3-CDED-444f-A3A9-F9D7CFBA7E73}";

        public CutAction()
            : base(
            CommandID,
            MessageWindowResource.CutActionName,
            MessageWindowResource.CutActionDescription,
            MessageWindowResource.MessageWindowGroupName,
            MessageWindowResource.EditSubGroupe) { }

        #region IPluginCommandClass Members

        /// <summary>
        /// No text-length check is made here, so Cut is called even on an empty window.
        /// </summary>
        public override void Execute(List<IProperty> properties) { Document.MessageWindowHelper.Cut(); }

        #endregion
    }
}
