/*
 * Exposes an item action as a button-only plugin command. Its text and flags come from the action,
 * and its group and connected button types come from the controller. Every call that receives a
 * property list loads it into a fresh TProp container first. Execute resolves the pressed button
 * through a delegate and reads the list id from that button's own parameters. It then uses the
 * button's list index to fetch the matching item from the controller and passes that item to the
 * action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    using Properties = System.Collections.Generic.List<LanriNia.Communicator.PluginBase.IProperty>;
    public sealed class ItemListActionAdapter<TProp, TId, TItem> : IPluginCommand, IDisposable where TProp : IItemListActionPropertyContainer<TId>, new()
    {
        public ItemListActionAdapter(IItemAction<TProp, TItem> action, IItemListController<TId, TItem> controller, Func<IDisplayButton> getPressedButton)
        {
            _action = action;
            _controller = controller;
            _getPressedButton = getPressedButton;
        }

        #region IPluginCommand Members

        public string ID
        {
            get { return _action.Id.ToString(); }
        }

        public string Name
        {
            get { return _action.Name; }
        }
        public int Level
        {
            get { return _action.Level; }
        }

        public bool ButtonOnlyCommand
        {
            get { return true; }
        }

        public CommandScopes Scope
        {
            get { return CommandScopes.Button; }
        }

        public string Description
        {
            get { return _action.Description; }
        }

        public string GroupName
        {
            get { return _controller.GroupName; }
        }

        public string SubGroupName
        {
            get { return _controller.SubGroupName; }
        }

        public List<string> ConnectedButtonTypeIDs
        {
            // This is rebuilt on every read, so it reflects the button types registered with the
            // controller at the time of the call.
            get { return _controller.ButtonTypes.Select(a => a.ID).ToList(); }
        }

        public bool Deprecated
        {
            get { return _action.Deprecated; }
        }

        public bool HasDialog
        {
            get { return _action.HasDialog; }
        }

        public string ExecuteResult
        {
            get { return string.Empty; }
        }

        public int ExecuteCount
        {
            get { return 0; }
        }

        /// <summary>
        /// The caller's list is both input and output: it is cleared and refilled from the
        /// container only when the dialog returns true, so a cancelled dialog leaves it untouched.
        /// </summary>
        public bool ShowDialog(Properties properties)
        {
            var propertyContainer = new TProp();
            propertyContainer.SetProperties(properties);
            var result = _action.ShowDialog(propertyContainer);
            if (result)
            {
                properties.Clear();
                propertyContainer.GetProperties(properties);
            }
            return result;
        }

        /// <summary>
        /// Builds a fresh container from the stored properties and lets the action describe them.
        /// </summary>
        public string GetDetails(Properties properties)
        {
            var propertyContainer = new TProp();
            propertyContainer.SetProperties(properties);
            return _action.GetDetails(propertyContainer);
        }

        public void Execute(Properties properties)
        {
            // With no pressed button to resolve, the command does nothing.
            var pressedButton = _getPressedButton();
            if (pressedButton == null)
                return;

            var propertyContainer = new TProp();
            propertyContainer.SetProperties(properties);

            // The list id is not taken from the command's properties alone; the container derives
            // it from the pressed button's own parameter list, copied into plain property objects.
            var buttonPropertyList = GetPropertyList(pressedButton.ButtonType);
            var id = propertyContainer.GetButtonTypeListId(buttonPropertyList);
            var index = pressedButton.ButtonType.ListIndex;

            // A negative list index means the button has no list slot, so the action is not run;
            // with the controller in this library, the item passed on can be null when no viewport
            // exists for the list id.
            if (index >= 0)
            {
                var item = _controller.GetItemAtButtonIndex(id, index);
                _action.Execute(propertyContainer, item);
            }
        }

        public string[] GetTranslatableProperties()
        {
            return _action.GetTranslatableProperties().ToArray();
        }

        public string[] GetPictureReferenceProperties()
        {
            return _action.GetPictureReferenceProperties().ToArray();
        }
        #endregion

        #region IDisposable
        /// <summary>
        /// Releases the pressed-button delegate reference; the action and controller references are
        /// kept.
        /// </summary>
        public void Dispose()
        {
            _getPressedButton = null;
        }
        #endregion

        #region Private methods going against the button interface
        /// <summary>
        /// Transform the button property list, from VSC properties to offset classes. Because the
        /// classes provided by vendors assumes that the generic properties of the VSC has the same
        /// order over all buttons of a plugin.
        /// </summary>
        /// <param name="buttonType"></param>
        /// <returns>the list replacement</returns>
        private static Properties GetPropertyList(IButtonType buttonType)
        {
            // Copies the parameters in index order, so a button type with three parameters yields
            // entries 0, 1 and 2 with the same names and values.
            var propertyList = new Properties(buttonType.ParameterCount);
            for (var i = 0; i < buttonType.ParameterCount; ++i)
            {
                var property = buttonType.GetAt(i);
                propertyList.Add(new PropertyClass(property.Name, property.Value));
            }
            return propertyList;
        }
        #endregion

        #region Members
        private readonly IItemAction<TProp, TItem> _action;
        private readonly IItemListController<TId, TItem> _controller;

        /// <summary>
        /// Not readonly because Dispose clears it.
        /// </summary>
        private Func<IDisplayButton> _getPressedButton;
        #endregion
    }
}
