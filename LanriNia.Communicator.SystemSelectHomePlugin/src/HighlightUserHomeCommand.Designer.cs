using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemSelectHomePlugin;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal class HighlightUserHomeCommand
        : PluginCommandClass<SystemSelectHomeDocument>
    {
        public static new string CommandID
        {
            get
            {
                return "{F830F7A4-4968-4cb3-8929-67D163A30DFD}";
            }
        }
        public HighlightUserHomeCommand() : base
        (
            CommandID,
            Properties.Resources.SelectUserHomeCommandName,
            Properties.Resources.SelectUserHomeCommandDescription,
            Properties.Resources.SubSystem,
            Properties.Resources.SystemSelectHomePluginName
        )
        { 
            this.ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayButton button = Document.DisplayDocument.PressedButton;
            if (button != null && IsSupportedButtonTypeID(button.ButtonType.ButtonTypeID))
            {
                Page activePage = (Page)Document.DisplayDocument.Display.ActivePage;
                int count = GetAvailableHomePreviewListButtonTypeCount(activePage);
                if (count <= 0)
                    return;
                int index = button.ButtonType.ListIndex;
                Document.HighlightedHomeIndex = index + (Document.AvailableHomeScrollStatus * count);
                SystemSelectHomePlugin plugin = (SystemSelectHomePlugin) base.Plugin;
                plugin.UpdateButtons();
            }

        }

        private bool IsSupportedButtonTypeID(string p)
        {
            if (p == AvailableHomePreviewListButtonType.ButtonTypeID)
                return true;
            return false;
        }

        private int GetAvailableHomePreviewListButtonTypeCount(Page activePage)
        {
            return activePage.GetHighestListIndexByType(AvailableHomePreviewListButtonType.ButtonTypeID) + 1;
        }
    }

}
