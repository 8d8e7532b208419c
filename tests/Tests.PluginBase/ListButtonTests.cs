using System;
using System.Collections.Generic;
using System.ComponentModel;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginBase.ListButton;
using LanriNia.Communicator.PluginBase.ListButton.SingleItemList;
using VSCommunicatorLib;
using Xunit;

namespace Tests.PluginBase
{
    public class ListButtonTests
    {
        private sealed class ListPlugin : PluginClass
        {
        }

        private sealed class Item : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;
        }

        [Fact]
        public void ScrollAction_PagesTheListAndRedrawsItsButtons_TheScrollButtonHidesAtTheEnd()
        {
            var document = new DisplayDocument();
            var page = document.Display.Pages.Add("Home");
            var scrollButton = new DisplayButton { ID = 7, ButtonType = new ButtonType { ButtonTypeID = "scroll" } };
            scrollButton.ButtonType.SetParameter("Scroll Direction", "1");
            page.DisplayObjects.Add(scrollButton);
            var redrawn = new List<string>();
            document.Application.Tools.ButtonTypeHandler.UpdateRequested += redrawn.Add;

            var plugin = new ListPlugin();
            plugin.SetDisplayDocument(document);
            var items = new ItemCollection<Item>();
            items.Add(new Item());
            items.Add(new Item());
            items.Add(new Item());
            var controller = new SingleItemListController<Item>(plugin, items, new Lazy<IPageServices>(() => new PageServices(document)),
                "Group", "List", new PluginObjectId("scroll"), new PluginObjectId("scroll action"), new PluginObjectId("status"));
            var down = new List<IProperty> { new PropertyClass("Scroll Direction", "1") };
            var scrollType = plugin.GetButtonTypeByID("scroll");
            var scrollAction = plugin.GetCommandByID("scroll action");

            Assert.Equal("Scroll", scrollAction.Name);
            scrollType.UpdateButton(7, down);
            Assert.True(scrollButton.Visible);

            scrollAction.Execute(down);
            Assert.Same(items[1], controller.GetItemAtButtonIndex(0));
            Assert.Contains("scroll", redrawn);

            scrollAction.Execute(down);
            scrollType.UpdateButton(7, down);
            Assert.Same(items[2], controller.GetItemAtButtonIndex(0));
            Assert.False(scrollButton.Visible);
        }
    }
}
