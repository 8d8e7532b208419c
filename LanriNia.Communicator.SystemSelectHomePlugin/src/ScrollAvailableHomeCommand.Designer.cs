namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    class ScrollAvailableHomeCommand
        : PluginUtilities.Commands.ScrollCommand<SystemSelectHomeDocument>
    {
        public static new string CommandID
        {
            get
            {
                return "{7385E8D2-2737-4acf-A8F9-1CA7515BD2F2}";
            }
        }
        public ScrollAvailableHomeCommand()
            : base
        (
            CommandID,
            Properties.Resources.ScrollAvailableHomeCommandName,
            Properties.Resources.ScrollAvailableHomeCommandDescription,
            Properties.Resources.SubSystem,
            Properties.Resources.SystemSelectHomePluginName
        )
        { }

        protected override string GetScrollViewButtonID()
        {
            return AvailableHomePreviewListButtonType.ButtonTypeID;
        }

        protected override void SetScrollStatus(int level)
        {
            this.Document.AvailableHomeScrollStatus = level;
        }

        protected override int GetScrollStatus()
        {
            return this.Document.AvailableHomeScrollStatus;
        }

        protected override int GetTotalNumberOfElements()
        {
            string[] possibleHomeDisplays = this.Document.GetPossibleHomeDisplaysListing();
            if (possibleHomeDisplays == null)
                return 0;
            else
                return possibleHomeDisplays.Length;
        }

        protected override void UpdateButtons()
        {
            SystemSelectHomePlugin ssh = (SystemSelectHomePlugin)this.Plugin;
            ssh.UpdateButtons();
        }
    }
}
