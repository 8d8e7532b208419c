using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// The non-generic base lets callers hold controllers with different TId and TItem types in one
    /// sequence. It answers palette placement and whether a button type belongs to the list.
    /// </summary>
    public interface IItemListController
    {
        /// <summary>
        /// Returns the name of the group to be used in the button type palette and of actions.
        /// </summary>
        string GroupName { get; }

        /// <summary>
        /// Returns the name of the sub group to be used in the button type palette and of actions.
        /// </summary>
        string SubGroupName { get; }

        /// <summary>
        /// Returns all button types handled by this list.
        /// </summary>
        IEnumerable<IPluginButtonType> ButtonTypes { get; }

        /// <summary>
        /// Returns all commands that are scoped to this list, e.g. actions.
        /// </summary>
        IEnumerable<IPluginCommand> Actions { get; }

        /// <summary>
        /// Returns true if <paramref name="buttonTypeId"/> corresponds to a button type handled by this list.
        /// </summary>
        /// <param name="buttonTypeId">Id of a button type.</param>
        bool IsListButtonType(string buttonTypeId);
    }
}
