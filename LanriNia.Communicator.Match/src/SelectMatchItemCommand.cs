/*
 * Plugin command, tied to the match item button type and usable only from a button, that forwards
 * each execution to Document.Click when initialization did not fail.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.Match.Properties;
    using LanriNia.Communicator.PluginBase;
    using System.Collections.Generic;
    using VSCommunicatorLib;

    public class SelectMatchItemCommand : PluginCommandClass<MatchDocument> {
        public static string CommandID {
            get { return "{8F5203B1-4709-42b9-823B-084AFE8FAE10}"; }
        }

        public SelectMatchItemCommand()
            : base(CommandID,
                   MatchResources.SelectMatchItem,
                   MatchResources.SelectMatchItemDescription,
                   MatchResources.MatchMainGroupName,
                   MatchResources.Match) {
            // A fresh list holding only MatchItemButtonType's ID links this command to that one
            // button type.
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(MatchItemButtonType.ButtonTypeID);
            ButtonOnlyCommand = true;
            Level = 1;
        }

        #region IPluginCommand Members
        public override void Execute(List<IProperty> properties) {
            // Counted before the failure check, so ExecuteCount also rises on calls that skip
            // Click.
            ExecuteCount++;
            if (!Document.InitializeFailed) {
                Document.Click();
            }
        }

        #endregion
    }
}
