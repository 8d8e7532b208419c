using System;

namespace LanriNia.Communicator.PluginBase
{
	/// <summary>
	/// Valid types of command scopes.
	/// </summary>
	[Flags]
	public enum CommandScopes
	{
		/// <summary>
		/// Scope for commands that are executed on a button.
		/// </summary>
		Button = 0x01,
		/// <summary>
		/// Scope for commands that are executed on a page.
		/// </summary>
		Page = 0x02,
		/// <summary>
		/// Scope for commands that are executed on a PageSet.
		/// </summary>
		PageSet = 0x04,
		/// <summary>
		/// Combination of all command scopes.
		/// </summary>
		All = Button | Page | PageSet
	}
}
