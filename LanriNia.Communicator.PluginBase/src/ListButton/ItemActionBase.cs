using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// Base class for <see cref="IItemAction{TProp,TItem}"/>.
    /// </summary>
    /// <typeparam name="TProp">The property type.</typeparam>
    /// <typeparam name="TItem">The item type.</typeparam>
    public abstract class ItemActionBase<TProp, TItem> : IItemAction<TProp, TItem> where TProp : IPropertyContainer
    {
        #region Properties
        
        /// <summary>
        /// Gets a string that uniquely identifies this command within the plugin.
        /// </summary>
        public abstract PluginObjectId Id { get; }

        /// <summary>
        /// Gets the name of the command.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Gets the description of the command.
        /// </summary>
        public abstract string Description { get; }

        /// <summary>
        /// Gets a value indicating whether the command is deprecated.
        /// </summary>
        public virtual bool Deprecated
        {
            // Derived actions override these defaults only when they differ.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the item action has a dialog feature that can be used to further customize settings.
        /// </summary>
        public virtual bool HasDialog
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the command's execution result - this will be shown in the property window
        /// </summary>
        /// <value> The command's execution result.</value>
        public virtual string ExecuteResult
        {
            // An empty result by default means nothing is shown in the property window.
            get { return string.Empty; }
        }

        /// <summary>
        /// Gets the command execution count.
        /// </summary>
        /// <value> The command's execution count.</value>
        public virtual int ExecuteCount
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the level of the command.
        /// </summary>
        /// <value>The command level where 0 is hidden, 1 is advanced and 2 is basic.</value>
        public virtual int Level
        {
            // 2 is Basic on the 0-Hidden, 1-Advanced, 2-Basic scale, so actions are visible by
            // default.
            get { return 2; }
        }

        #endregion

        /// <summary>
        /// Shows item action specific user control. 
        /// </summary>
        /// <param name="properties">Item action properties.</param>
        /// <returns>Returns <c>true</c> if the properties have been updated, otherwise <c>false</c>.</returns>
        public virtual bool ShowDialog(TProp properties)
        {
            // Defaults to false, meaning no dialog was shown and the properties are unchanged;
            // HasDialog returns false to match.
            return false;
        }

        /// <summary>
        /// Gets the details of the item action, e.g. the properties of the item action that a user may need to see.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <returns>The details of the command. The string may contain new-line characters that will be shown as new lines in the properties window.</returns>
        public virtual string GetDetails(TProp properties)
        {
            return string.Empty;
        }

        /// <summary>
        /// Executes the item action.
        /// </summary>
        /// <param name="properties">The properties.</param>
        /// <param name="item">The item.</param>
        public abstract void Execute(TProp properties, TItem item);

        /// <summary>
        /// (Optional) the properties of the item action that translate should use
        /// </summary>
        /// <returns>The properties the user should have as translatable in the translator</returns>
        public virtual IEnumerable<string> GetTranslatableProperties()
        {
            // No translatable properties by default; this returns an empty sequence rather than
            // null.
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// (Optional) the properties of the item action that references pictures.
        /// </summary>
        /// <returns>The properties that references pictures.</returns>
        /// <remarks>
        /// They 
        /// are structured like plugins:PluginProperty#PluginPropertyID, i.e. "plugins:Picture Library#1234567890"
        /// </remarks>
        public virtual IEnumerable<string> GetPictureReferenceProperties()
        {
            // An empty sequence means the action references no pictures.
            return Enumerable.Empty<string>();
        }
    }
}
