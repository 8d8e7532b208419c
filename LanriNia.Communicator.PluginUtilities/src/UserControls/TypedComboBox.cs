/*
 * A drop-down-only combo box that holds values of type T. Each value is wrapped in a private item
 * whose ToString returns NameForItem, so the base list displays names while Items and SelectedItem
 * read and write T directly. Subclasses override NameForItem and ItemEquals to change the display
 * text and how values are matched.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace LanriNia.Communicator.PluginUtilities.UserControls
{
    public class TypedComboBox<T> : ComboBox
    {
        public TypedComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        private class NamedItem
        {
            internal string Name { get; set; }
            internal T Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        private IEnumerable<NamedItem> NamedItems
        {
            get { return base.Items.Cast<NamedItem>(); }
        }

        public IEnumerable<T> Items
        {
            get
            {
                return NamedItems.Select(item => item.Value);
            }
            set
            {
                FillListItems(value);
            }
        }

        private void FillListItems(IEnumerable<T> newItems)
        {
            // Replaces all entries inside BeginUpdate/EndUpdate and selects the first one; an
            // empty sequence leaves nothing selected.
            BeginUpdate();
            var items = base.Items;
            items.Clear();
            foreach (var item in newItems)
            {
                var namedItem = new NamedItem { Name = NameForItem(item), Value = item };
                items.Add(namedItem);
            }
            if (items.Count > 0)
            {
                SelectedIndex = 0;
            }
            EndUpdate();
        }

        protected virtual string NameForItem(T item)
        {
            return item.ToString();
        }

        protected virtual bool ItemEquals(T item1, T item2)
        {
            // By default, two values match when their display names are equal, so distinct values
            // with the same name cannot be told apart.
            return NameForItem(item1) == NameForItem(item2);
        }

        public T SelectedItem
        {
            get
            {
                var item = (NamedItem)base.SelectedItem;
                // With no selection this returns default(T), for example null for reference types
                // or 0 for int.
                return item == null ? default(T) : item.Value;
            }
            set
            {
                // First throws InvalidOperationException when no item matches; when several items
                // match, the earliest one is selected.
                var namedItem = NamedItems.First(item => ItemEquals(item.Value, value));
                base.SelectedItem = namedItem;
            }
        }
    }
}
