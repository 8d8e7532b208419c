using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using LanriNia.Communicator.PluginBase.ListButton;
using LanriNia.Communicator.PluginBase.ListButton.Scrolling;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Convenience methods to get list properties.
    /// </summary>
    public static class PropertyListExtensions
    {
        #region Properties
        ////ItemListScrollButtonType properties
        internal const ScrollDirection DefaultScrollDirection = ScrollDirection.Up;
        /// <summary>
        /// Any negative index, this one included, stands for "no associated button" and is read
        /// back as null.
        /// </summary>
        internal const int DefaultAssociatedButtonIndex = -1;

        /// <summary>
        /// These names are stored property keys; renaming one stops saved settings from being read.
        /// </summary>
        internal const string ScrollDirectionProperty = "Scroll Direction";
        internal const string AssociatedButtonIndexProperty = "AssociatedButtonIndex";
        #endregion // Properties

        #region Get Value
        /// <summary>
        /// Gets the <see cref="P:IProperty.Value" /> for the property with the given name. If no such property is present, an empty string is returned.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of property to get the <see cref="P:IProperty.Value" /> for.</param>
        /// <returns>The <see cref="P:IProperty.Value" /> for the property with the given name.</returns>
        public static string GetValue(this IList<IProperty> properties, string name)
        {
            return PropertyHelper.GetPropertyValue(properties, name);
        }

        /// <summary>
        /// Gets the <see cref="P:IProperty.Value" /> for the property with the given name. If no such property is present, default value is returned.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of property to get the <see cref="P:IProperty.Value" /> for.</param>
        /// <param name="defaultValue">Value to return if the required property is not present in the list.</param>
        /// <returns>The <see cref="P:IProperty.Value" /> for the property with the given name.</returns>
        public static string GetValue(this IList<IProperty> properties, string name, string defaultValue)
        {
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }

        /// <summary>
        /// Gets the <see cref="P:IProperty.Value" /> for the property with the given name. If no such property is present, default value is returned.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of property to get the <see cref="P:IProperty.Value" /> for.</param>
        /// <param name="defaultValue">Value to return if the required property is not present in the list.</param>
        /// <returns>The <see cref="P:IProperty.Value" /> for the property with the given name.</returns>
        public static int GetValue(this IList<IProperty> properties, string name, int defaultValue)
        {
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }

        /// <summary>
        /// Gets the <see cref="P:IProperty.Value" /> for the property with the given name. If no such property is present, default value is returned.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of property to get the <see cref="P:IProperty.Value" /> for.</param>
        /// <param name="defaultValue">Value to return if the required property is not present in the list.</param>
        /// <returns>The <see cref="P:IProperty.Value" /> for the property with the given name.</returns>
        public static bool GetValue(this IList<IProperty> properties, string name, bool defaultValue)
        {
            return PropertyHelper.GetPropertyValue(properties, name, defaultValue);
        }
        #endregion // Get Value

        #region Set Value
        /// <summary>
        /// Sets the <see cref="P:IProperty.Value" /> for the property with the given name. If no property with the given name is present, a new one is added.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of the property to set the <see cref="P:IProperty.Value" /> for.</param>
        /// <param name="value">Value to which the property is to be set.</param>
        /// <exception cref="System.NotSupportedException"><paramref name="properties"/> is a read-only list.</exception>
        public static void SetValue(this IList<IProperty> properties, string name, string value)
        {
            // This matches with the == operator rather than Equals, so it does not throw on a
            // property with a null Name; matching is still case-sensitive.
            var prop = properties.FirstOrDefault(a => a.Name == name);
            if (prop != null)
            {
                prop.Value = value;
            }
            else
            {
                // Adding throws NotSupportedException on a read-only list, and on an array of
                // IProperty as well.
                properties.Add(new PropertyClass(name, value));
            }
        }

        /// <summary>
        /// Sets the <see cref="P:IProperty.Value" /> for the property with the given name. If no property with the given name is present, a new one is added.
        /// </summary>
        /// <param name="properties">Property list.</param>
        /// <param name="name">Name of the property to set the <see cref="P:IProperty.Value" /> for.</param>
        /// <param name="value">Value to which the property is to be set.</param>
        /// <exception cref="System.NotSupportedException"><paramref name="properties"/> is a read-only list.</exception>
        public static void SetValue(this IList<IProperty> properties, string name, int value)
        {
            // The invariant culture is used when writing, while PropertyHelper reads ints with the
            // current culture.
            SetValue(properties, name, value.ToString(CultureInfo.InvariantCulture));
        }
        #endregion // Set Value

        #region Get Typed

        internal static ScrollDirection GetScrollDirection(this IList<IProperty> properties)
        {
            // A missing or unparsable value reads as 0 and is then checked against the enum's
            // defined values.
            return IntToScrollDirection(properties.GetValue(ScrollDirectionProperty, 0));
        }

        internal static void SetScrollDirection(this IList<IProperty> properties, ScrollDirection propertyValue)
        {
            properties.SetValue(ScrollDirectionProperty, ScrollDirectionToInt(propertyValue));
        }

        internal static int? GetAssociatedButtonIndex(this IList<IProperty> properties)
        {
            var value = properties.GetValue(AssociatedButtonIndexProperty, DefaultAssociatedButtonIndex);
            // A stored negative value reads as null, so -5 and -1 both mean "not set".
            if (value < 0)
            {
                return null;
            }

            return value;
        }

        internal static void SetAssociatedButtonIndex(this IList<IProperty> properties, int? propertyValue)
        {
            // Null or negative values remove the property instead of storing -1, so "not set" is
            // shown by the key being absent.
            if (propertyValue.HasValue && propertyValue.Value >= 0)
            {
                properties.SetValue(AssociatedButtonIndexProperty, propertyValue.Value);
            }
            else
            {
                // When no such property exists, FirstOrDefault gives null and Remove(null) on a
                // List returns false without throwing.
                properties.Remove(properties.FirstOrDefault(a => a.Name == AssociatedButtonIndexProperty));
            }
        }

        /// <summary>
        /// Always specifies its value explicitly. This way it cannot be changed by changing DefaultScrollDirection.
        /// </summary>
        private static int ScrollDirectionToInt(ScrollDirection propertyValue)
        {
            // The stored number is the enum member's own numeric value, so reordering or
            // renumbering ScrollDirection changes what saved settings mean.
            return (int)propertyValue;
        }

        private static ScrollDirection IntToScrollDirection(int propertyValue)
        {
            var scrollDirection = (ScrollDirection)propertyValue;
            // Undefined numbers, such as one from a corrupt setting, give Up rather than an enum
            // value with no name.
            if (Enum.IsDefined(typeof(ScrollDirection), scrollDirection))
            {
                return scrollDirection;
            }
            else
            {
                // Up is written directly instead of using DefaultScrollDirection, so changing that
                // constant does not change this fallback.
                return ScrollDirection.Up;
            }
        }
        #endregion // Get Typed
    }
}
