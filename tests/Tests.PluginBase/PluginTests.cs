using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginBase
{
    public class PluginTests
    {
        private sealed class TestPlugin : PluginClass
        {
            public TestPlugin()
            {
                ID = "plugin";
                Commands.Add(new PluginCommandClass<object>("cmd", "Command", "", "Group") { Plugin = this });
                PluginProperties.Add(new PluginPropertyClass<object>("prop", PluginPropertyType.String, "default") { Plugin = this });
            }
        }

        [Fact]
        public void Notify_RaisesTheEventOfItsConstantAndHandsOnThePageSetName()
        {
            var plugin = new TestPlugin();
            var raised = new List<string>();
            plugin.PageOpen += (s, e) => raised.Add("PageOpen");
            plugin.PageClose += (s, e) => raised.Add("PageClose");
            plugin.SelectedPageSetsChanged += (s, e) => raised.Add(e.SelectedPageSetsName);

            plugin.Notify((int)NotifyConstants.PageOpen, "");
            plugin.Notify((int)NotifyConstants.SelectedPageSetsChanged, "Set A");
            plugin.Notify(-5, "");

            Assert.Equal(new[] { "PageOpen", "Set A" }, raised);
        }

        [Fact]
        public void PluginPropertyValue_ComesFromThePageOrTheDefault()
        {
            var plugin = new TestPlugin();
            var display = new Display();
            var home = new Page { Name = "Home", Display = display };
            var other = new Page { Name = "Other", Display = display };
            display.SetPluginPropertyValue("prop", "Home", "set on home");
            var command = (PluginCommandClass<object>)plugin.GetCommandByID("cmd");

            Assert.Equal("set on home", command.GetPluginPropertyValue("prop", home));
            Assert.Equal("default", command.GetPluginPropertyValue("prop", other));
            Assert.Equal(string.Empty, plugin.GetPluginPropertyValue("unknown", home));
            Assert.Null(plugin.GetCommandByID("none"));
        }
    }
}
