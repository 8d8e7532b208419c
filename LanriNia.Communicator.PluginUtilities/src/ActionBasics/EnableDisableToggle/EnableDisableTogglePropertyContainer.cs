/*
 * Holds the Enable, Disable or Toggle choice and converts it to and from a property list, where it
 * is stored as an int under the key "Operation".
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.ActionBasics.EnableDisableToggle
{
    public class EnableDisableTogglePropertyContainer : IPropertyContainer
    {
        public const Operation DefaultOperation = Operation.Enable;

        private const string OperationProperty = "Operation";

        public Operation Operation { get; set; }

        public virtual void SetProperties(List<IProperty> properties)
        {
            // The stored int is cast straight back to Operation, mirroring the (int) cast in
            // GetProperties.
            Operation = (Operation) properties.GetValue(OperationProperty, 0);
        }

        public void GetProperties(List<IProperty> properties)
        {
            // Clears the caller's list first, so afterwards it holds exactly one entry.
            properties.Clear();
            properties.Add(new PropertyClass(OperationProperty, (int)Operation));
        }

        public bool Validate()
        {
            return true;
        }
    }
}
