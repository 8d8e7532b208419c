/*
 * Exports a single, non-list button type showing the current user's own online status, which it
 * supplies to OnlineStatusButtonTypeBase by overriding GetOnlineStatus.
 */
namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.User
{
    using System.ComponentModel.Composition;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.SkypePlugin.Properties;

    [Export(typeof(IPluginButtonType))]
    internal class CurrentOnlineStatusButtonType : OnlineStatusButtonTypeBase
    {
        public const string ButtonId = "{31BC2155-606E-47FB-81AD-3183A7C2EAE1}";

        public CurrentOnlineStatusButtonType()
            : base(ButtonId,
                   LanriNia.Communicator.SkypePlugin.Properties.Resources.OnlineStatus,
                   Resources.ButtonTypeUserStatusDescription,
                   Resources.MainGroupName,
                   Resources.SubUser)
        {
            // Single button: it shows one status only, not an entry in a list.
            this.IsList = false;
        }

        /// <summary>
        /// Reads the user's own status from the document on each call.
        /// </summary>
        public override string GetOnlineStatus()
        {
            return this.Document.GetMyStatus();
        }
    }
}
