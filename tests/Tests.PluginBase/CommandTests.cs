using System.Drawing;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginBase
{
    public class CommandTests
    {
        private sealed class CountOperation : PluginOperation
        {
            public int Executed;

            public CountOperation() : base("op", "Count")
            {
            }

            public override PluginOperationCategory Category
            {
                get { return default(PluginOperationCategory); }
            }

            protected override bool OnValidateArgument(string argument, out string validationMessage)
            {
                validationMessage = string.IsNullOrEmpty(argument) ? "empty" : string.Empty;
                return validationMessage.Length == 0;
            }

            protected override bool OnExecute(string argument)
            {
                Executed++;
                return true;
            }
        }

        [Fact]
        public void Operation_RunsOnlyWithAnArgumentItsValidatorAccepts()
        {
            var operation = new CountOperation();
            string message;

            Assert.False(operation.Execute("", out message));
            Assert.Equal("empty", message);
            Assert.Equal(0, operation.Executed);

            Assert.True(operation.Execute("3", out message));
            Assert.Equal(1, operation.Executed);
        }

        [Fact]
        public void Variable_SplitsTheNotificationAtTheFirstAtSignAndRaisesValueChanged()
        {
            string id, value;
            PluginVariableClass.ParseVariableChangedNotify("v1@a@b", out id, out value);
            Assert.Equal("v1", id);
            Assert.Equal("a@b", value);

            var variable = new PluginVariableClass("v1", "Variable");
            var changed = 0;
            variable.ValueChanged += (s, e) => changed++;
            variable.SetValue("text", false);
            variable.OnVariableChangedNotify("from window");

            Assert.Equal(1, changed);
            Assert.Equal("from window", variable.GetValue(false));
        }

        [Fact]
        public void Version3Parser_KeepsCommasInsideQuotedParameters()
        {
            var parser = new Version3ScriptCommandParser("  Say \"Hello, world\", 3 ");

            Assert.Equal("Say", parser.GetCommand());
            Assert.Equal("Hello, world", parser.GetParameter(0));
            Assert.Equal("3", parser.GetParameter(1));
            Assert.Equal("", parser.GetStringParameter(1));
            Assert.Equal("", parser.GetParameter(4));
        }

        [Fact]
        public void ButtonAttributes_ApplyOnlyWhatIsSetAndDiffKeepsOnlyChanges()
        {
            var button = new DisplayButton();
            button.TextObject.Text = "old";
            button.BorderThickness = 2;
            var original = new ButtonAttributes(button);

            new ButtonAttributes { BackgroundColor = Color.Red, Text = "new" }.ApplyButtonAttributes(button);

            Assert.Equal(Color.Red.ToArgb(), button.BackgroundColor);
            Assert.Equal("new", button.TextObject.Text);
            Assert.Equal(2, button.BorderThickness);

            var diff = ButtonAttributes.Diff(original, new ButtonAttributes(button));
            Assert.Equal("new", diff.Text);
            Assert.Null(diff.BorderThickness);

            original.ApplyButtonAttributes(button);
            Assert.Equal("old", button.TextObject.Text);
        }
    }
}
