using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.MessageWindow;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.MessageWindow
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document, its commands run by id.
    public class MessageWindowPluginTests
    {
        const string Write = "{BE37193B-F793-4b0c-ADDD-36F4B2D53910}";
        const string Move = "{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}";
        const string Backspace = "{2998A07E-CC83-4337-BCD5-E4D14FFA6630}";
        const string Case = "{0F853EB4-5C03-4d52-B98A-50CA51D1D3E6}";

        readonly MessageWindowPlugin _plugin = new MessageWindowPlugin();
        readonly DisplayDocument _document = new DisplayDocument();

        public MessageWindowPluginTests()
        {
            _plugin.SetDisplayDocument(_document);
        }

        void Run(string id, params string[] nameValues)
        {
            var properties = new List<IProperty>();
            for (int i = 0; i < nameValues.Length; i += 2)
            {
                properties.Add(new PropertyClass(nameValues[i], nameValues[i + 1]));
            }
            _plugin.Commands.First(c => c.ID == id).Execute(properties);
        }

        void WriteText(string text)
        {
            Run(Write, "WriteTextContent", "1", "CustomText", text, "WriteTextOnly", "True");
        }

        [Fact]
        public void WritesMovesTheCaretDeletesAndAppliesShiftAndCapsLock()
        {
            WriteText("hello world");
            Run(Move, "MoveDirection", "4");
            Run(Backspace);
            Run(Case, "caseProperty", "0");
            WriteText("x");
            WriteText("y");
            Run(Case, "caseProperty", "1");
            WriteText("ab");
            Run(Case, "caseProperty", "0");
            WriteText("cd");
            Run(Case, "caseProperty", "4");

            Assert.Equal("helloXyABcDworld", _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text);
            Assert.Equal("Message window", _plugin.Name);
        }
    }
}
