using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.Calculator;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.Calculator
{
    // The plug-in as the plug-in handler (040) joins it: created, handed the host's document, its key command run
    // and its display button type drawn on a button of the page.
    public class CalculatorTests
    {
        readonly LanriNia.Communicator.Calculator.Calculator _plugin = new LanriNia.Communicator.Calculator.Calculator();
        readonly DisplayDocument _document = new DisplayDocument();
        readonly DisplayButton _display = new DisplayButton { ID = 1 };

        public CalculatorTests()
        {
            _document.Display.Pages.Add("Page 1");
            _document.Display.ActivePage.DisplayObjects.Add(_display);
            _plugin.SetDisplayDocument(_document);
        }

        string Press(params string[] keys)
        {
            IPluginCommand command = _plugin.Commands.Single(c => c.ID == "{1F5EC3B3-D30A-492d-A863-27726D3D860F}");
            foreach (string key in keys)
            {
                command.Execute(new List<IProperty> { new PropertyClass("Button", key) });
            }
            _plugin.ButtonTypes.Single(b => b.ID == CalculatorDisplayButtonType.ButtonTypeID).UpdateButton(_display.ID, new List<IProperty>());
            return _display.TextObject.Text;
        }

        [Fact]
        public void KeyPressesAreShownOnTheDisplayButton()
        {
            Assert.Equal("12 + 3 = 15", Press("b1", "b2", "bAdd", "b3", "bEquals"));
            Assert.Equal("15 * 2 = 30", Press("bMultiply", "b2", "bEquals"));
        }

        [Fact]
        public void AResultKeepsFourFractionDigitsAndOneTenThousandthIsNoOverflow()
        {
            Assert.Equal("1 / 3 = " + 0.3333.ToString(), Press("b1", "bDevide", "b3", "bEquals"));
            Assert.Equal("1 / 10000 = " + 0.0001.ToString(), Press("bC", "b1", "bDevide", "b1", "b0", "b0", "b0", "b0", "bEquals"));
        }

        [Fact]
        public void AMemoryButtonSetVisibleWhenZeroStaysVisibleWithAnEmptyMemory()
        {
            var memory = new DisplayButton { ID = 2 };
            _document.Display.ActivePage.DisplayObjects.Add(memory);
            _plugin.ButtonTypes.Single(b => b.ID == "{B1EB434E-FA7B-4230-AD06-D2E5A1F1B196}")
                .UpdateButton(memory.ID, new List<IProperty> { new PropertyClass("Visible", "True") });
            Assert.True(memory.Visible);
        }

        [Fact]
        public void AChainedOperatorEvaluatesFirstAndBackspaceOnAnEmptyOperandDropsTheOperator()
        {
            var machine = new CalculatorMachine();
            machine.DoDigit(8);
            machine.DoOperator(OperatorString.OperatorType.minus);
            machine.DoDigit(3);
            machine.DoOperator(OperatorString.OperatorType.devide);
            Assert.Equal("5 / ", machine.Render());
            machine.DoBack();
            machine.DoDigit(0);
            Assert.Equal("50", machine.Render());
        }
    }
}
