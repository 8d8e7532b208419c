/*
 * Adapts the list-of-IProperty command interface to a typed property container. Every sealed
 * override builds a fresh container with CreatePropertyContainer, loads it with SetProperties, and
 * hands it to a typed virtual overload that subclasses override. The defaults do nothing useful:
 * the dialog returns false, details are empty and execution is a no-op, so a subclass must
 * override the overloads it needs. Containers are not kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    public class PluginCommandWithPropertyContainer<TDocumentType, TPropertyContainer>
        : PluginCommandClass<TDocumentType>
        where TPropertyContainer : IPropertyContainer, new()
    {
        /// <summary>
        /// Creates a <see cref="PluginCommandWithPropertyContainer{TDocumentType,TPropertyContainer}"/> which is an IPluginCommand with a
        /// property container.
        /// </summary>
        /// <param name="id">Unique id of the command.</param>
        /// <param name="name">Name of the command.</param>
        /// <param name="description">Description of the command.</param>
        /// <param name="groupName">Name of the group the command resides.</param>
        /// <param name="subGroupName">Optional . By default it's not used.</param>
        public PluginCommandWithPropertyContainer(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
        }

        public sealed override bool ShowDialog(List<IProperty> properties)
        {
            var propertyContainer = CreatePropertyContainer();
            propertyContainer.SetProperties(properties);

            // Properties are written back into the caller's list only when the dialog returns true
            // and the container validates. When the dialog is cancelled or validation fails, the
            // method returns false and does not touch the list.
            if(ShowDialog(propertyContainer))
            {
                if (propertyContainer.Validate())
                {
                    propertyContainer.GetProperties(properties);
                    return true;
                }
            }

            return false;
        }

        public virtual bool ShowDialog(TPropertyContainer propertyContainer)
        {
            return false;
        }

        public sealed override string GetDetails(List<IProperty> properties)
        {
            var propertyContainer = CreatePropertyContainer();
            propertyContainer.SetProperties(properties);

            return GetDetails(propertyContainer);
        }

        public virtual string GetDetails(TPropertyContainer propertyContainer)
        {
            return String.Empty;
        }

        public sealed override void Execute(List<IProperty> properties)
        {
            var propertyContainer = CreatePropertyContainer();
            propertyContainer.SetProperties(properties);

            Execute(propertyContainer);
        }

        public virtual void Execute(TPropertyContainer propertyContainer)
        {
        }

        /// <summary>
        /// Public and virtual so a subclass can return a container prepared differently from the
        /// one the parameterless constructor builds.
        /// </summary>
        public virtual TPropertyContainer CreatePropertyContainer()
        {
            return new TPropertyContainer();
        }
    }
}
