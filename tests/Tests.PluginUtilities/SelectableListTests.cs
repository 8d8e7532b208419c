using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using Xunit;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace Tests.PluginUtilities
{
    public class SelectableListTests
    {
        private sealed class ListType : SelectableListButtonTypeClass<object>
        {
            public int Selected;

            public ListType() : base("list", "List", "", "Group")
            {
            }

            protected override bool IsSelectedItem(int buttonListIndex)
            {
                return buttonListIndex == Selected;
            }

            protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
            {
                return new ButtonAttributes { BGColor = 255, Fat = Tristate.True };
            }
        }

        [Fact]
        public void TheSelectedItemIsHighlightedAndGetsItsOwnLookBackWhenTheSelectionMoves()
        {
            var display = new TestDisplay("list", 2);
            var type = new ListType { Plugin = display };
            display.Button(0).BackgroundColor = 7;
            display.Button(1).BackgroundColor = 8;
            display.Button(1).TextObject.Text = "second";

            type.UpdateButton(100, new List<IProperty>());
            type.UpdateButton(101, new List<IProperty>());
            Assert.Equal(255, display.Button(0).BackgroundColor);
            Assert.True(display.Button(0).TextFont.Bold);
            Assert.Equal(8, display.Button(1).BackgroundColor);

            type.Selected = 1;
            type.UpdateButton(100, new List<IProperty>());
            type.UpdateButton(101, new List<IProperty>());
            Assert.Equal(7, display.Button(0).BackgroundColor);
            Assert.False(display.Button(0).TextFont.Bold);
            Assert.Equal(255, display.Button(1).BackgroundColor);
            Assert.Equal("second", display.Button(1).TextObject.Text);
        }
    }
}
