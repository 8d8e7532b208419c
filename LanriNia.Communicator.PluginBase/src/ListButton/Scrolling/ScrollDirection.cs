namespace LanriNia.Communicator.PluginBase.ListButton.Scrolling
{
	/// <summary>
	/// Represent the direction used for scrolling in a list according to force feedback mouse wheel scroll.
	/// </summary>
	public enum ScrollDirection
	{
		/// <summary>
		/// Up direction, same as mouse wheel away from user.
		/// </summary>
		Up,
		/// <summary>
		/// Down direction, same as mouse wheel towards from user.
		/// </summary>
		Down
	}
}
