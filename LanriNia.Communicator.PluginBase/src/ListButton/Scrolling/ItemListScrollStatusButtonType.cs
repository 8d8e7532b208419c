/*
 * An abstract button type whose text shows a list's current scroll page and its page count, both
 * asked from the list controller with the container's list id. The group names and the setup view
 * text come from the same controller.
 */
using System.Globalization;
using LanriNia.Communicator.PluginBase.Properties;

namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
	/// <summary>
	/// A button type for displaying the range of the current page of a scrollable list. E.g. 1-5 in a list of 5 items per page.
	/// </summary>
	public abstract class ItemListScrollStatusButtonType<TProp, TId, TItem> : PluginButtonTypeWithPropertyContainer<IItemListController<TId, TItem>, TProp>
		where TProp : IPropertyContainerWithListId<TId>, new()
	{
		private readonly IItemListController<TId, TItem> _itemListController;

		protected ItemListScrollStatusButtonType(PluginObjectId id, string name, string description, IItemListController<TId, TItem> itemListController)
			: base(id.ToString(), name, description, itemListController.GroupName, itemListController.SubGroupName)
		{
			_itemListController = itemListController;
		}

		public override ButtonAttributes GetAttributes(TProp properties)
		{
			// The current page and the page count fill the resource format in that order,
			// formatted with the current culture.
			var text = string.Format(CultureInfo.CurrentCulture, PluginBaseRes.ItemListScrollStatusButtonTypeStatusFormat, _itemListController.GetScrollPageCurrent(properties.ListId), _itemListController.GetScrollPageCount(properties.ListId));
			// Only Text is set on the returned attributes.
			return new ButtonAttributes
						{
							Text = text
						};
		}

		public override string GetFixedSetupViewText()
		{
			return string.Format(CultureInfo.CurrentCulture, PluginBaseRes.ItemListScrollStatusButtonTypeFixedSetupViewText, _itemListController.GroupName);
		}
	}
}
