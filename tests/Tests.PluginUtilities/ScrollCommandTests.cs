using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using Xunit;

namespace Tests.PluginUtilities
{
    public class ScrollCommandTests
    {
        private sealed class ScrollViewCommand : DetailedScrollCommand<object>
        {
            public readonly List<string> Calls = new List<string>();
            public bool Moves = true;

            public ScrollViewCommand() : base("scroll", "Scroll", "", "Group", "")
            {
            }

            protected override string GetScrollViewButtonID()
            {
                return "view";
            }

            protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
            {
                Calls.Add((int)type + " " + custom + " " + buttonCount);
                return Moves;
            }
        }

        private static List<IProperty> Properties(ScrollType type, int custom)
        {
            return new List<IProperty>
            {
                new PropertyClass(DetailedScrollCommand<object>.ScrollTypeProperty, ((int)type).ToString()),
                new PropertyClass(DetailedScrollCommand<object>.CustomNumberProperty, custom.ToString())
            };
        }

        [Fact]
        public void TheStoredScrollReachesTheListWithItsButtonCountAndTheViewIsRedrawn()
        {
            var display = new TestDisplay("view", 3);
            var command = new ScrollViewCommand { Plugin = display };
            var updated = new List<string>();
            display.Document.Application.Tools.ButtonTypeHandler.UpdateRequested += updated.Add;

            command.Execute(Properties(ScrollType.customUp, 2));
            command.Execute(new List<IProperty>());
            Assert.Equal(new[] { (int)ScrollType.customUp + " 2 3", (int)ScrollType.pageDown + " 0 3" }, command.Calls);
            Assert.Equal(new[] { "view", "view" }, updated);

            command.Moves = false;
            command.Execute(Properties(ScrollType.toTop, 0));
            Assert.Equal(2, updated.Count);
        }

        [Fact]
        public void DetailsNameTheScrollFromTheResourcesAndShowASpecificPlaceFromOne()
        {
            var command = new ScrollViewCommand();

            Assert.Equal("to a specific place 5", command.GetDetails(Properties(ScrollType.specific, 4)));
            Assert.Equal("custom scrolled down 3", command.GetDetails(Properties(ScrollType.customDown, 3)));
            Assert.Equal("page down", command.GetDetails(new List<IProperty>()));
        }
    }
}
