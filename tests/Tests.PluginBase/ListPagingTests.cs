using System.ComponentModel;
using System.Linq;
using LanriNia.Communicator.PluginBase.ListButton;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;
using Xunit;

namespace Tests.PluginBase
{
    public class ListPagingTests
    {
        private sealed class Item : INotifyPropertyChanged
        {
            public event PropertyChangedEventHandler PropertyChanged;

            public void Change()
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Name"));
            }
        }

        private static ItemCollection<Item> Items(int count)
        {
            var items = new ItemCollection<Item>();
            for (var i = 0; i < count; i++)
            {
                items.Add(new Item());
            }
            return items;
        }

        [Fact]
        public void Paging_LeavesReservedScrollButtonSlotsEmptyOnlyWhileTheyCanScroll()
        {
            var items = Items(19);
            var view = new ListViewPort<Item>(items, 8);
            view.AssociateButtonIndex(ScrollDirection.Up, 0);
            view.AssociateButtonIndex(ScrollDirection.Down, 7);

            Assert.Same(items[0], view[0]);
            Assert.Same(items[6], view[6]);
            Assert.Null(view[7]);
            Assert.Equal(3, view.ScrollPageCount);
            Assert.Equal(1, view.ScrollPageCurrent);

            view.ScrollPageDown();
            Assert.Null(view[0]);
            Assert.Same(items[7], view[1]);
            Assert.Same(items[12], view[6]);
            Assert.Equal(2, view.ScrollPageCurrent);

            view.ScrollPageDown();
            Assert.Same(items[13], view[1]);
            Assert.Same(items[18], view[6]);
            Assert.Null(view[7]);
            Assert.False(view.CanScrollDown());
            Assert.Equal(3, view.ScrollPageCurrent);

            view.ScrollPageUp();
            Assert.Same(items[7], view[1]);

            view.ScrollToPage(0);
            Assert.Same(items[0], view[0]);
        }

        [Fact]
        public void RemovingItemsThatFreeTheDownButtonKeepsTheViewOnThePageThatHeldIt()
        {
            var items = Items(15);
            var view = new ListViewPort<Item>(items, 8);
            view.AssociateButtonIndex(ScrollDirection.Up, 0);
            view.AssociateButtonIndex(ScrollDirection.Down, 7);
            view.ScrollPageDown();
            Assert.Same(items[7], view[1]);

            items.RemoveAt(14);
            items.RemoveAt(13);

            Assert.Same(items[7], view[1]);
            Assert.Equal(2, view.ScrollPageCurrent);
        }

        [Fact]
        public void ViewChanged_IsRaisedForItemsInView_AndShrinkingKeepsTheViewOnThePageThatHeldIt()
        {
            var items = Items(10);
            var view = new ListViewPort<Item>(items, 4);
            var changes = 0;
            view.ViewChanged += (s, e) => changes++;

            items[9].Change();
            Assert.Equal(0, changes);
            items[0].Change();
            Assert.Equal(1, changes);

            view.ScrollPageDown();
            view.ScrollPageDown();
            Assert.Same(items[8], view[0]);

            var fifth = items[4];
            items.RemoveAt(9);
            items.RemoveAt(8);

            Assert.Same(fifth, view[0]);
            Assert.Equal(2, view.ScrollPageCount);
        }
    }
}
