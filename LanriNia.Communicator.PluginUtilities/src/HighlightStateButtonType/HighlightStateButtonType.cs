/*
 * Base for plugin button types that draw a button in highlighted colors while a feature is in a
 * chosen state, and in its normal look otherwise. On each UpdateButton it reads the configured
 * state from the button's properties and asks the subclass for the current state. If they match,
 * it saves the button's normal attributes and lets the subclass recolor it; if not, it puts the
 * saved attributes back. For editing, StartEdit builds a control over the properties and StopEdit
 * writes the user's choice out as a fresh property list.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.HighlightStateButtonType
{
    public abstract class HighlightStateButtonType<T> : PluginButtonTypeClass<T>, IDisposable
    {
        /// <summary>
        /// Keyed by button ID. A button has an entry exactly while it is shown highlighted, and the
        /// entry holds the attributes it had before, so they can be restored.
        /// </summary>
        readonly Dictionary<int, ButtonAttributes> _normalButtonAttributes;
        /// <summary>
        /// Set by StartEdit and cleared by StopEdit, so it holds a control only during an edit
        /// session.
        /// </summary>
        HighlightStateUserControl _userControl;

        protected abstract State GetCurrentFeatureState();
        protected abstract void ChangeToHighlightedColors(IDisplayButton displayButton);

        protected HighlightStateButtonType(string id, string name, string description, string groupName, string subGroup)
            : base(id, name, description, groupName, subGroup)
        {
            _normalButtonAttributes = new Dictionary<int, ButtonAttributes>();
        }

        #region IDisposable Members

        /// <summary>
        /// Declared new, so a call through a base-class reference reaches the base method; calls
        /// through this type or through IDisposable come here.
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
        }

        #endregion

        /// <summary>
        /// In setup view the text is unlocked and set to the button type's name, whatever the
        /// properties say.
        /// </summary>
        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton != null)
            {
                displayButton.LockNormalText = false;
                displayButton.FixedSetupViewText = Name;
            }
        }

        /// <summary>
        /// Example: configured state Enabled and GetCurrentFeatureState returns Enabled, so the
        /// button is highlighted; if a later update gets Disabled, the saved attributes are
        /// restored. IDs with no display button are skipped.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton != null)
            {
                var highlightStateProperties = new HighlightStateProperties(properties);
                var stateToHighlight = highlightStateProperties.StateToHighlight;
                State currentState = GetCurrentFeatureState();
                if (stateToHighlight == currentState)
                {
                    ShowHighlightedButton(buttonID, displayButton);
                }
                else
                {
                    ShowNormalButton(buttonID, displayButton);
                }
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            _userControl = new HighlightStateUserControl(new HighlightStateProperties(properties));
            return _userControl;
        }

        /// <summary>
        /// Returns an empty list if no edit was started. Otherwise it fills the list from the
        /// control and drops the control, so a second call also returns an empty list.
        /// </summary>
        public override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();

            if (_userControl != null)
            {
                _userControl.HighlightStateProperties.UpdateProperties(properties);
                _userControl = null;
            }

            return properties;
        }

        /// <summary>
        /// Disposes an edit control still held because StopEdit was not called.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _userControl != null)
            {
                _userControl.Dispose();
            }
        }

        private void ShowNormalButton(int buttonId, IDisplayButton displayButton)
        {
            ButtonAttributes buttonAttributes;
            if (_normalButtonAttributes.TryGetValue(buttonId, out buttonAttributes))
            {
                // button not showing normal attributes
                buttonAttributes.ApplyButtonAttributes(displayButton);
                // Removing the entry marks the button as normal again, so the next highlight
                // captures its attributes afresh.
                _normalButtonAttributes.Remove(buttonId);
            }
        }

        private void ShowHighlightedButton(int buttonId, IDisplayButton displayButton)
        {
            ButtonAttributes attributes;
            if (!_normalButtonAttributes.TryGetValue(buttonId, out attributes))
            {
                // button was previously showing normal attributes
                attributes = new ButtonAttributes(displayButton);
                _normalButtonAttributes.Add(buttonId, attributes);
                // Attributes are captured before the colors change; otherwise the saved normal
                // look would be the highlighted one. An existing entry means the button is already
                // highlighted, so nothing is redone.
                ChangeToHighlightedColors(displayButton);
            }
        }

    }
}
