using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Base class for list button types that highlight the selected item. Each button's attributes
    /// are saved when the highlight is applied and restored when it is removed, keyed by the
    /// button's object ID.
    /// </summary>
    public abstract class SelectableListButtonTypeClass<T> : PluginButtonTypeClass<T>
    {
        protected SelectableListButtonTypeClass(string id, string name, string description, string groupName)
            : base(id, name, description, groupName)
        {
            // Both constructors set IsList; any new constructor needs to do the same.
            IsList = true;
        }

        protected SelectableListButtonTypeClass(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
            IsList = true;
        }

        /// <summary>
        /// Store attributes of objects before highlighting.
        /// </summary>
        private readonly Dictionary<int, ButtonAttributes> _originalAttributes = new Dictionary<int, ButtonAttributes>();

        /// <summary>
        /// Update a <see cref="VSCommunicatorLib.DisplayButton">DisplayButton</see> (runtime updating) and apply or remove the highlight of the selected list item.
        /// </summary>
        public sealed override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // Runs even when no button has this ID, so overrides must handle a null button.
            OnBeforeUpdateButton(button);

            if (button != null)
            {
                int buttonListIndex = button.ButtonType.ListIndex;

                // Fixed order: the before hook, then the highlight is added or removed, then the
                // after hook.
                UpdateButtonBeforeSelection(buttonID, properties);

                // Selection is decided only by the button's list index.
                if (IsSelectedItem(buttonListIndex))
                {
                    ButtonAttributes highlightAttributes = GetSelectedItemButtonAttributes(button, properties);
                    AddHighlight(button, highlightAttributes);
                }
                else
                {
                    RemoveHighlight(button);
                }

                UpdateButtonAfterSelection(buttonID, properties);
            }
        }

        ///<summary>
        ///<para>Determines whether the button at the specified index is the currently selected list button. The currently selected button is drawn with a highlight.</para>
        ///<para>Returns whether the plug-in has designated the buttons at the specified index is selected in the list. Selected in this context refers to which item is currently highlighted for a panel and not whether the item has focus or not.</para>
        ///</summary>
        protected abstract bool IsSelectedItem(int buttonListIndex);

        private void AddHighlight(DisplayButton button, ButtonAttributes highlightAttributes)
        {
            int objectId = button.ID;
            // Attributes are saved only on the first highlight. A button that is already
            // highlighted is not restyled, so new highlight attributes take effect only after it
            // has been deselected.
            if (_originalAttributes.ContainsKey(objectId) == false)
            {
                // The original attributes are captured before the highlight is applied.
                _originalAttributes.Add(objectId, new ButtonAttributes(button));
                highlightAttributes.ApplyButtonAttributes(button);
            }
        }

        /// <summary>Called before the selection highlight of the <see cref="DisplayButton">Button</see> is applied or removed.</summary>
        protected virtual void UpdateButtonBeforeSelection(int buttonID, List<IProperty> properties) { }

        /// <summary>Called after the selection highlight of the <see cref="DisplayButton">Button</see> is applied or removed.</summary>
        protected virtual void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties) { }

        ///<summary>
        ///<para>Specifies how a selected list button is highlighted.</para>
        ///<para>Returns the attributes that are applied to the selected button. The plug-in is responsible for applying the highlight and has full control over it.</para>
        ///</summary>
        protected abstract ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties);

        private void RemoveHighlight(DisplayButton button)
        {
            int objectId = button.ID;
            // A button that was never highlighted has nothing to restore. Removing the entry lets
            // the next selection save the button's current attributes again.
            if (_originalAttributes.ContainsKey(objectId))
            {
                _originalAttributes[objectId].ApplyButtonAttributes(button);
                _originalAttributes.Remove(objectId);
            }
        }

        /// <summary> Called before the <see cref="DisplayButton">Button</see> is updated.</summary>
        protected virtual void OnBeforeUpdateButton(DisplayButton button)
        { }
    }
}
