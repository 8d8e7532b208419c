/*
 * An abstract button type for list scroll buttons that is visible only while its list can still
 * scroll in the configured direction. It asks the list controller CanScrollUp and CanScrollDown
 * for the container's list id, and takes its group names from the same controller. Its setup
 * control wraps a list selector that subclasses supply through CreateItemListIdControl.
 */
using System.Globalization;
using LanriNia.Communicator.PluginBase.Properties;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
	/// <summary>
	/// A button type for showing the scroll direction of the scrollable lists, e.g. number-, comment- and contact lists.
	/// </summary>
	public abstract class ItemListScrollButtonType<TProp, TId, TItem> : PluginButtonTypeWithPropertyContainer<IItemListController<TId, TItem>, TProp>
		where TProp : ItemListScrollPropertyContainer<TId>, new()
	{
		private readonly IItemListController<TId, TItem> _itemListController;

		protected ItemListScrollButtonType(
			PluginObjectId id,
			string name,
			string description,
			IItemListController<TId, TItem> itemListController)
			: base(
				id.ToString(),
				name,
				description,
				itemListController.GroupName,
				itemListController.SubGroupName)
		{
			_itemListController = itemListController;
		}

		public override ButtonAttributes GetAttributes(TProp properties)
		{
			// Only Visible is set; every other attribute keeps the value a new ButtonAttributes
			// has.
			var attributes = new ButtonAttributes();

			var canScrollDown = _itemListController.CanScrollDown(properties.ListId);
			var canScrollUp = _itemListController.CanScrollUp(properties.ListId);
			// Example: with canScrollUp false and canScrollDown true, a Down button is visible and
			// an Up button is hidden.
			attributes.Visible = canScrollDown && properties.ScrollDirection == ScrollDirection.Down
								|| canScrollUp && properties.ScrollDirection == ScrollDirection.Up;

			return attributes;
		}

		public override string GetFixedSetupViewText()
		{
			// The setup text is the resource format filled with the controller's group name, using
			// the current culture.
			return string.Format(CultureInfo.CurrentCulture, PluginBaseRes.ItemListScrollButtonTypeFixedSetupViewText, _itemListController.GroupName);
		}

		protected sealed override PropertyContainerUserControl<TProp> CreateUserControl()
		{
			// Sealed, so every subclass gets the same scroll setup control and can vary only the
			// hosted list selector.
			return new ItemListScrollButtonTypeUserControl<TProp, TId>(CreateItemListIdControl());
		}

		protected abstract ItemListIdControl<TId> CreateItemListIdControl();
	}
}
