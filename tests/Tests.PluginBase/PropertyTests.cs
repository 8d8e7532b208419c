using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using LanriNia.Communicator.PluginBase.ListButton.SingleItemList;
using Xunit;

namespace Tests.PluginBase
{
    public class PropertyTests
    {
        [Fact]
        public void TypedReads_FallBackToTheDefaultWhenMissingOrUnreadable()
        {
            var properties = new List<IProperty>
            {
                new PropertyClass("flag", true), new PropertyClass("word", "True"), new PropertyClass("bad", "x"), new PropertyClass("count", 12)
            };

            Assert.True(properties.GetValue("flag", false));
            Assert.True(properties.GetValue("word", false));
            Assert.False(properties.GetValue("bad", false));
            Assert.Equal(12, properties.GetValue("count", 0));
            Assert.Equal(7, properties.GetValue("bad", 7));
            Assert.Equal(7, properties.GetValue("missing", 7));
            Assert.Null(properties.GetValue("missing"));
        }

        [Fact]
        public void SetValue_ReplacesAnExistingPropertyAndAddsAMissingOne()
        {
            var properties = new List<IProperty> { new PropertyClass("a", "1") };

            properties.SetValue("a", "2");
            properties.SetValue("b", 3);

            Assert.Equal(2, properties.Count);
            Assert.Equal("2", properties.GetValue("a"));
            Assert.Equal("3", properties.GetValue("b"));
        }

        [Fact]
        public void ScriptCommand_KeepsCopiesOfTheGivenProperties()
        {
            var given = new List<IProperty> { new PropertyClass("a", "1") };
            var command = new ScriptCommand("cmd") { CommandProperties = given };

            given[0].Value = "changed";

            Assert.Equal("1", command.CommandProperties.GetValue("a"));
        }

        [Fact]
        public void ScrollContainer_RoundTripsThroughNameAndValueArrays()
        {
            var container = new SingleItemListScrollPropertyContainer();
            PropertyHelper.ArraysToContainer(new[] { "Scroll Direction", "AssociatedButtonIndex" }, new[] { "1", "2" }, container);

            Assert.Equal(ScrollDirection.Down, container.ScrollDirection);
            Assert.Equal(2, container.AssociatedButtonIndex);

            container.AssociatedButtonIndex = null;
            string[] names, values;
            PropertyHelper.ContainerToArrays(container, out names, out values);
            Assert.Equal(new[] { "Scroll Direction" }, names);
            Assert.Equal(new[] { "1" }, values);

            // An undefined direction and a negative index read back as Up and "not set".
            PropertyHelper.ArraysToContainer(new[] { "Scroll Direction", "AssociatedButtonIndex" }, new[] { "7", "-3" }, container);
            Assert.Equal(ScrollDirection.Up, container.ScrollDirection);
            Assert.Null(container.AssociatedButtonIndex);

            Assert.Throws<ArgumentException>(() => PropertyHelper.ArraysToContainer(new[] { "a" }, new string[0], container));
        }
    }
}
