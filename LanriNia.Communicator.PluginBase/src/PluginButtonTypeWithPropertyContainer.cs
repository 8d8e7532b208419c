using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Class to create a plugin button type which user controls with editvalues can be used with.
    /// </summary>
    /// <typeparam name="TDocumentType">The plugin document class type.</typeparam>
    /// <typeparam name="TPropertyContainer">The property container type.</typeparam>
    public class PluginButtonTypeWithPropertyContainer<TDocumentType, TPropertyContainer>
        : PluginButtonTypeClass<TDocumentType>, IDisposable
        where TPropertyContainer : IPropertyContainer, new()
    {
        /// <summary>
        /// Construct a PluginButtonTypeClass with a custom user control.
        /// </summary>
        /// <param name="id">Id of the button. Unique between all PluginButtonTypeClass.</param>
        /// <param name="name">Name which shows in the communicator application.</param>
        /// <param name="description">Description which shows in the communicator application (Currently unused).</param>
        /// <param name="groupName">The name of the group which the button belongs. It can be undefined or eg. NoGroup.</param>
        public PluginButtonTypeWithPropertyContainer(string id, string name, string description, string groupName)
            : base(id, name, description, groupName)
        {
        }

        /// <summary>
        /// Construct a PluginButtonTypeClass with a custom user control.
        /// </summary>
        /// <param name="id">Id of the button. Unique between all PluginButtonTypeClass.</param>
        /// <param name="name">Name which shows in the communicator application.</param>
        /// <param name="description">Description which shows in the communicator application (Currently unused).</param>
        /// <param name="groupName">The name of the group which the button belongs. It can be undefined or eg. NoGroup.</param>
        /// <param name="subGroup">Optional parameter which can be used to group the buttons in a hierarhical form like this:
        /// groupName:sub1:sub2:sub3</param>
        public PluginButtonTypeWithPropertyContainer(string id, string name, string description, string groupName, string subGroup)
            : base(id, name, description, groupName, subGroup)
        {
        }

        /// <summary>
        /// Sealed method which start editing properties. Creates the <see cref="ButtonPropertiesUserControl"/>
        /// </summary>
        /// <param name="properties">Current properties to the button.</param>
        /// <returns></returns>
        public sealed override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            var propertyContainer = CreatePropertyContainer();
            // The container is filled from the current properties before the control receives it,
            // so the editor opens showing the saved values.
            propertyContainer.SetProperties(properties);

            _userControl = CreateUserControl();
            if (_userControl != null)
            {
                ((PropertyContainerUserControl<TPropertyContainer>)_userControl).SetProperties(propertyContainer);
            }

            return _userControl;
        }

        /// <summary>
        /// Sealed method which end editing properties. 
        /// </summary>
        /// <returns>The current properties in the <see cref="PropertyContainerUserControl{TPropertyContainer}"/>.</returns>
        public sealed override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();

            // If no control was created (CreateUserControl returned null), or if validation fails,
            // an empty list is returned.
            if (_userControl != null)
            {
                var propertyContainer = _userControl.GetProperties();
                if(propertyContainer != null && propertyContainer.Validate())
                {
                    propertyContainer.GetProperties(properties);
                }

                // The control is disposed and the reference cleared after reading, so each
                // StartEdit gets a fresh control and StopEdit twice is harmless.
                _userControl.Dispose();
                _userControl = null;
            }

            return properties;
        }

        /// <summary>
        /// Updates the <see cref="DisplayButton"/> using the <see cref="ButtonAttributes"/>
        /// in <see cref="GetAttributes"/>.
        /// </summary>
        /// <param name="buttonId">Id of the button to update.</param>
        /// <param name="properties">Current properties of the button.</param>
        public sealed override void UpdateButton(int buttonId, List<IProperty> properties)
        {
            // Unknown button ids are ignored.
            var displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            if (displayButton == null)
            {
                return;
            }

            var propertyContainer = CreatePropertyContainer();
            propertyContainer.SetProperties(properties);

            var attributes = GetAttributes(propertyContainer);
            // A null from GetAttributes means the button is left unchanged.
            if (attributes != null)
            {
                attributes.ApplyButtonAttributes(displayButton);
            }
        }

        /// <summary>
        /// Updates the <see cref="DisplayButton.FixedSetupViewText"/> using <see cref="GetFixedSetupViewText"/>.
        /// </summary>
        /// <param name="buttonId">Id of the button to update.</param>
        /// <param name="properties">Current properties of the button.</param>
        public sealed override void UpdateButtonSetupView(int buttonId, List<IProperty> properties)
        {
            var displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            if(displayButton == null)
            {
                return;
            }

            // The filled container is not passed to GetFixedSetupViewText, so the text cannot
            // depend on the properties.
            var propertyContainer = CreatePropertyContainer();
            propertyContainer.SetProperties(properties);

            var fixedSetupViewText = GetFixedSetupViewText();
            // A blank or whitespace text leaves the button's existing setup text in place.
            if(!string.IsNullOrWhiteSpace(fixedSetupViewText))
            {
                displayButton.FixedSetupViewText = fixedSetupViewText;
            }
        }

        /// <summary>
        /// Gets the the <see cref="ButtonAttributes"/> which will be applied to the button if not <code>null</code>.
        /// </summary>
        /// <param name="properties">The current properties of the button.</param>
        /// <returns><code>null</code> if the button shouln't be changed; otherwise the <see cref="ButtonAttributes"/> to apply.</returns>
        public virtual ButtonAttributes GetAttributes(TPropertyContainer properties)
        {
            return null;
        }

        public virtual string GetFixedSetupViewText()
        {
            return string.Empty;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual PropertyContainerUserControl<TPropertyContainer> CreateUserControl()
        {
            return null;
        }

        protected virtual TPropertyContainer CreatePropertyContainer()
        {
            return new TPropertyContainer();
        }

        /// <summary>
        /// Only managed state is released. The control is disposed only when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if(disposing)
            {
                if (_userControl != null)
                {
                    _userControl.Dispose();
                    _userControl = null;
                }
            }
        }

        private PropertyContainerUserControl<TPropertyContainer> _userControl;
    }
}
