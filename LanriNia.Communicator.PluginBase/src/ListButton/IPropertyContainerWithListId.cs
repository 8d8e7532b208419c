namespace LanriNia.Communicator.PluginBase.ListButton
{
	/// <summary>
	/// Interface for button type and actions whose behavior depend on a list that the id refers to.
	/// </summary>
	/// <typeparam name="TId">The identifier type.</typeparam>
	public interface IPropertyContainerWithListId<TId>: IPropertyContainer
	{
		/// <summary>
		/// Get and set ID to a collection of items, typically a number-, comment- or contact-list.
		/// </summary>
		TId ListId { get; set; }
	}
}
