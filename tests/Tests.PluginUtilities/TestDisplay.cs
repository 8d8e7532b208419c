using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace Tests.PluginUtilities
{
    /// <summary>A plug-in on a display document with one page that holds list buttons of one type.</summary>
    internal sealed class TestDisplay : PluginClass
    {
        public readonly DisplayDocument Document = new DisplayDocument();
        public readonly Page Page;

        public TestDisplay(string buttonTypeId, int listButtons)
        {
            ID = "test plugin";
            Page = Document.Display.Pages.Add("Home");
            Document.Display.ActivePage = Page;
            for (var i = 0; i < listButtons; i++)
            {
                var button = new DisplayButton { ID = 100 + i };
                button.ButtonType.ButtonTypeID = buttonTypeId;
                button.ButtonType.ListIndex = i;
                Page.DisplayObjects.Add(button);
            }
            SetDisplayDocument(Document);
        }

        public DisplayButton Button(int listIndex)
        {
            return Document.Display.GetButtonFromID(100 + listIndex);
        }
    }
}
