using System;
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase.ListButton
{
	/// <summary>
	/// Defines a number of query services for a given page.
	/// </summary>
	public interface IPageServices : IDisposable
	{
		/// <summary>
		/// Gets the highest button index in the specified page of a specified button type.
		/// </summary>
		/// <param name="id">The activity id of the button type.</param>
		/// <returns>The index of the highest indexed button in the specified page of that button type.</returns>
		int GetHighestIndexOfButtonType(string id);

		/// <summary>
		/// Refresh all buttons of the specified button type in the specified page.
		/// </summary>
		/// <param name="id">The activity id of the button type.</param>
		void RefreshButtonType(string id);

		/// <summary>
		/// Returns a specified button from the specified page from its <paramref name="id"/>.
		/// </summary>
		/// <param name="id">The unique index of the button.</param>
		/// <returns>The button with the specified id or null if not found.</returns>
		IDisplayButton GetButtonFromId(int id);

		/// <summary>
		/// Returns the pressed button, if any.
		/// </summary>
		/// <returns>The pressed button or null if there is not any button pressed in the specified page.</returns>
		IDisplayButton GetPressedButton();

		/// <summary>
		/// Returns any active buttons in the specified page.
		/// </summary>
		IEnumerable<IDisplayButton> GetActivePageButtons();

		/// <summary>
		/// Extract all button type properties from the specified button and format it for passing them as arguments to <see cref="IItemButtonType{TProp,TItem}.GetButtonAttributes"/>
		/// </summary>
		/// <param name="button">The button to extract properties from.</param>
		List<IProperty> GetButtonProperties(IDisplayButton button);
	}
}
