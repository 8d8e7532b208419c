using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin;
using VSCommunicatorLib;
using Xunit;

namespace Tests.VariablePlugin
{
    // The plug-in as the plug-in handler (040) drives it: the commands it lists, the script graph
    // of its ScriptBuilder, each node run with its properties, If/ElseIf following "True".
    public class VariablePluginTests
    {
        const string Assign = "{A62AEDE0-F7F8-4bd3-BFBB-555880F320D2}";
        const string Adjust = "{12F6E1AF-3A7F-482e-9DF7-DB5181CF9030}";
        const string Write = "{04149F7E-22DC-4f13-90BA-D3C502810854}";
        static readonly string If = VariablePluginIfCommand.CommandID;
        static readonly string ElseIf = VariablePluginElseifCommand.CommandID;
        static readonly string Else = VariablePluginElseCommand.CommandID;
        static readonly string EndIf = VariablePluginEndIfCommand.CommandID;

        readonly LanriNia.Communicator.VariablePlugin.VariablePlugin _plugin = new LanriNia.Communicator.VariablePlugin.VariablePlugin();
        readonly DisplayDocument _document = new DisplayDocument();

        public VariablePluginTests()
        {
            _plugin.SetDisplayDocument(_document);
        }

        MessageWindow Window { get { return _document.Application.Tools.MessageWindowCollection.ActiveMessageWindow; } }

        static string[] C(string id, params string[] nameValues)
        {
            return new[] { id }.Concat(nameValues).ToArray();
        }

        static string[] Set(string name, string value) { return C(Assign, "Variable Name", name, "Variable Value", value); }
        static string[] Add(string name, string value, AdjustType type) { return C(Adjust, "Variable Name", name, "Variable Value", value, "adjustType", ((int)type).ToString()); }
        static string[] Cond(string id, string a, compareType type, string b) { return C(id, "compVal1", a, "compVal2", b, "compType", ((int)type).ToString()); }

        static List<IProperty> Properties(string[] command)
        {
            return Enumerable.Range(0, (command.Length - 1) / 2)
                .Select(i => (IProperty)new PropertyClass(command[1 + 2 * i], command[2 + 2 * i])).ToList();
        }

        // Runs the script and gives back what it wrote into the message window.
        string Run(params string[][] script)
        {
            Window.Clear();
            var commands = script.Select(s => _plugin.Commands.First(c => c.ID == s[0])).ToList();
            var properties = script.Select(Properties).ToList();
            List<ScriptCommandNode> graph = new ScriptBuilder().BuildScript(commands);
            for (int index = 0; index != -1;)
            {
                IPluginCommand command = graph[index].ScriptCommand;
                command.Execute(properties[index]);
                bool branches = command is VariablePluginIfCommand || command is VariablePluginElseifCommand;
                index = branches && command.ExecuteResult != "True" ? graph[index].NextFalse : graph[index].NextTrue;
            }
            return Window.Text;
        }

        string Value(string name)
        {
            return Run(C(Write, "varName", name));
        }

        [Fact]
        public void IfElseIfElseRunsTheFirstBranchThatHoldsAndNestedBlocksMatchTheirOwnEnd()
        {
            foreach (var x in new[] { "1", "2", "3" })
            {
                Assert.Equal(x == "1" ? "a" : x == "2" ? "b" : "c", Run(
                    Set("x", x), Set("a", "a"), Set("b", "b"), Set("c", "c"),
                    Cond(If, "x", compareType.equals, "1"), C(Write, "varName", "a"),
                    Cond(ElseIf, "x", compareType.equals, "2"), C(Write, "varName", "b"),
                    C(Else), C(Write, "varName", "c"),
                    C(EndIf)));
                // An empty branch skips the rest of the chain too.
                Assert.Equal(x == "1" ? "" : "c", Run(Set("x", x), Set("c", "c"),
                    Cond(If, "x", compareType.equals, "1"), C(Else), C(Write, "varName", "c"), C(EndIf)));
            }
            foreach (var xy in new[] { "11", "12", "21" })
            {
                // if x = 1 (if y = 1 write a else write b endif, write c) else write a endif, write c
                Assert.Equal(xy == "11" ? "acc" : xy == "12" ? "bcc" : "ac", Run(
                    Set("x", xy.Substring(0, 1)), Set("y", xy.Substring(1)), Set("a", "a"), Set("b", "b"), Set("c", "c"),
                    Cond(If, "x", compareType.equals, "1"),
                    Cond(If, "y", compareType.equals, "1"), C(Write, "varName", "a"), C(Else), C(Write, "varName", "b"), C(EndIf),
                    C(Write, "varName", "c"),
                    C(Else), C(Write, "varName", "a"), C(EndIf),
                    C(Write, "varName", "c")));
            }
        }

        [Fact]
        public void ComparesNumbersAsNumbersAndTextOnlyForEquality()
        {
            var condition = _plugin.Commands.First(c => c.ID == If);
            Func<string, compareType, string, string> compare = (a, type, b) =>
            {
                condition.Execute(Properties(Cond(If, a, type, b)));
                return condition.ExecuteResult;
            };
            Run(Set("n", "10"), Set("t", "Yes"));
            Assert.Equal("True", compare("n", compareType.lager, "9"));
            Assert.Equal("True", compare("10", compareType.biggerOrEqual, "010"));
            Assert.Equal("False", compare("n", compareType.smallerOrEqual, "9"));
            Assert.Equal("True", compare("t", compareType.equals, "Yes"));
            Assert.Equal("False", compare("t", compareType.equals, "yes"));
            Assert.Equal("False", compare("t", compareType.not, "yes"));
            Assert.Equal("False", compare("b", compareType.lager, "a"));
        }

        [Fact]
        public void AssignAndAdjustCountWithNumbersAndAppendText()
        {
            Run(Set("n", "6"), Set("m", "n"), Add("n", "4", AdjustType.Plus));
            Assert.Equal("10", Value("n"));
            Assert.Equal("6", Value("m"));
            Run(Add("n", "m", AdjustType.Minus), Add("n", "3", AdjustType.Multiply), Add("n", "4", AdjustType.Divide));
            Assert.Equal("3", Value("n"));
            Run(Add("n", "1", AdjustType.Append));
            Assert.Equal("31", Value("n"));
            // Dividing by zero leaves the number as it was.
            Run(Add("n", "0", AdjustType.Divide));
            Assert.Equal("31", Value("n"));
            Run(Set("w", "good"), Add("w", "bye", AdjustType.Minus));
            Assert.Equal("goodbye", Value("w"));
            // Initialization only leaves a variable that exists as it is.
            Run(C(Assign, "Variable Name", "w", "Variable Value", "x", "Variable Initialization Only", "True"),
                C(Assign, "Variable Name", "v", "Variable Value", "x", "Variable Initialization Only", "True"));
            Assert.Equal("goodbye", Value("w"));
            Assert.Equal("x", Value("v"));
        }

        [Fact]
        public void SetsAVariableFromTheMessageWindow()
        {
            Window.Text = "hello there";
            _plugin.Commands.First(c => c.ID == "{689310A2-5154-4d45-BAD1-5CD0CDB55D64}")
                .Execute(new List<IProperty> { new PropertyClass("varName", "greeting") });
            Assert.Equal("hello there", Value("greeting"));
        }

        [Fact]
        public void PersistentVariablesComeBackWhenTheUserLogsInAgain()
        {
            string folder = Path.Combine(Path.GetTempPath(), "variables-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            _document.Application.ActiveUser.SetFolder(UserFolder.MyScripts, folder);
            _plugin.UserLoggedIn("user");
            Run(C(Assign, "Variable Name", "kept", "Variable Value", "5", "Variable Persistent", "True"), Set("lost", "6"));
            _plugin.UserLoggedIn("user");
            Assert.Equal("5", Value("kept"));
            Assert.Equal("", Value("lost"));
            _document.Application.ActiveUser.SetFolder(UserFolder.MyScripts, "");
            _plugin.UserLoggedIn("other");
            Assert.Equal("", Value("kept"));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ConvertsVersion3ScriptLines()
        {
            var converter = _document.Application.Tools.CommandConverter;
            Func<string, string> convert = line =>
            {
                converter.Clear();
                Assert.True(_plugin.ConvertCommand(line));
                return string.Join(" | ", Enumerable.Range(0, converter.Count).Select(i => converter.GetAt(i)).Select(c =>
                    c.CommandID + string.Concat(Enumerable.Range(0, c.Parameters.Count).Select(j => " " + c.Parameters.GetAt(j).Name + "=" + c.Parameters.GetAt(j).Value))));
            };
            Assert.Equal(Assign + " Variable Name=a Variable Value=hello", convert("a = \"hello\""));
            Assert.Equal(Assign + " Variable Name=a Variable Value=b | " + Adjust + " Variable Name=a Variable Value=5 adjustType=1", convert("a = b + 5"));
            Assert.Equal(If + " compVal1=a compVal2=3 compType=4", convert("if a >= 3 then"));
            Assert.Equal(ElseIf + " compVal1=a compVal2=1 compType=0", convert("else if a = 1 then"));
            Assert.Equal(Else, convert("Else"));
            Assert.Equal(EndIf, convert("EndIf"));
            Assert.Equal(RandomStartCommand.CommandID, convert("RandomStart"));
            Assert.Equal(RandomEndCommand.CommandID, convert("randomend"));
            Assert.False(_plugin.ConvertCommand("Speak \"hello\""));
        }
    }
}
