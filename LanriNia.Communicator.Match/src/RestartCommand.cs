/*
 * Restarts the match game as a plugin command: Execute calls Document.Start unless the document
 * reports that its initialization failed, in which case it does nothing.
 */
namespace LanriNia.Communicator.Match {
    using LanriNia.Communicator.Match.Properties;
    using LanriNia.Communicator.PluginBase;
    using System.Collections.Generic;

    public class RestartCommand : PluginCommandClass<MatchDocument> {
        public static string CommandID {
            get { return "{7CBE3C30-1A55-4057-8079-931173207C5A}"; }
        }
        
        public RestartCommand()
            : base(CommandID,
                   MatchResources.RestartMatchGame,
                   MatchResources.RestartMatchDescription,
                   MatchResources.MatchMainGroupName, MatchResources.Match) {
            Level = 1;
        }

        #region IPluginCommand Members

        public override void Execute(List<IProperty> properties) {
            // The properties argument is not read; Document must be set before Execute runs.
            if (!Document.InitializeFailed) {
                Document.Start();
            }
        }
        #endregion    
    }
}
