/*
 * Base class for list-type plugin buttons whose look depends on their list index and properties.
 * UpdateButton finds the button by ID and restores the look captured the first time that button
 * was updated. It then applies the attributes a subclass returns from GetAttributes and finally
 * calls UpdateButtonAfterSelection. Restoring first means each update starts from the same base
 * look, so earlier attributes do not pile up under new ones. The per-button originals are kept in
 * _orginalAttributes, keyed by button ID, for the life of the instance.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    public abstract class MultiStateButtonType<T> : PluginButtonTypeClass<T>
    {
        /// <summary>List of ORIGINAL button attributes. This list is 
        /// keyed by the buttonID. This will allow the setting
        /// of buttons attributes back to their original state.
        /// </summary>
        protected Dictionary<int, ButtonAttributes> _orginalAttributes;

        protected MultiStateButtonType(string id, string name, string description, string groupName)
            : base(id, name, description, groupName)
        {
            IsList = true;

            _orginalAttributes = new Dictionary<int, ButtonAttributes>();
        }

        protected MultiStateButtonType(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
            IsList = true;

            _orginalAttributes = new Dictionary<int, ButtonAttributes>();
        }

        public sealed override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // OnBeforeUpdateButton runs before the null check, so overrides must accept a null
            // button.
            OnBeforeUpdateButton(button);

            if (button == null)
            {
                return;
            }

            var index = button.ButtonType.ListIndex;

            // Get attributes from properties.
            ButtonAttributes attributes = GetAttributes(index, properties);

            // On the first update the current look is recorded as the original; every later update
            // resets the button to it before applying new attributes.
            if (_orginalAttributes.ContainsKey(buttonID))
            {
                //Assume that the method wants to change back to it original look before upDating it
                _orginalAttributes[buttonID].ApplyButtonAttributes(button);
            }
            else
            {
                _orginalAttributes.Add(buttonID, new ButtonAttributes(button));
            }
            //Set the attributes
            if (attributes != null)
            {
                attributes.ApplyButtonAttributes(button);
            }

            // Runs even when GetAttributes returned null and nothing was applied.
            UpdateButtonAfterSelection(buttonID, properties);
        }

        protected virtual void OnBeforeUpdateButton(DisplayButton button)
        {
        }

        protected virtual void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
        }

        protected virtual ButtonAttributes GetAttributes(int index)
        {
            return null;
        }

        /// <summary>
        /// Subclasses override whichever overload they need; by default this one ignores the
        /// properties and defers to the index-only one, whose null result means no change.
        /// </summary>
        protected virtual ButtonAttributes GetAttributes(int index, List<IProperty> properties)
        {
            return GetAttributes(index);
        }
    }
}
