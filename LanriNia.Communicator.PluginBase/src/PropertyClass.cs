using System;
using System.Globalization;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Used for transferring properties between plugins and Communicator.
    /// </summary>
    public class PropertyClass : IProperty, ICloneable, IEquatable<PropertyClass>
    {
        /// <summary>
        /// Constructor for the plugin property class.
        /// </summary>
        public PropertyClass()
            : this(string.Empty, string.Empty)
        {
        }

        /// <summary>
        /// Constructor that creates a new instance of PropertyClass and initializes <see cref="IProperty.Name"/> and <see cref="IProperty.Value"/> with the passed values.
        /// </summary>
        /// <param name="name">Property name.</param>
        /// <param name="value">Property value.</param>
        public PropertyClass(string name, string value)
        {
            // Name and Value are stored as given, so null is accepted here; Equals and GetHashCode
            // treat a null Name or Value as a valid state.
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Constructor that creates a new instance of PropertyClass and initializes <see cref="IProperty.Value"/> to <c>"1"</c> if <paramref name="value"/> is true
        /// and <c>"0"</c> otherwise.
        /// </summary>
        /// <param name="name">Property name.</param>
        /// <param name="value">Property value.</param>
        public PropertyClass(string name, bool value)
            : this(name, value ? "1" : "0")
        {
        }

        /// <summary>
        /// Constructor that creates a new instance of PropertyClass and initializes <see cref="IProperty.Value"/> to <c>value.ToString()</c>.
        /// </summary>
        /// <param name="name">Property name.</param>
        /// <param name="value">Property value.</param>
        public PropertyClass(string name, int value)
            : this(name, value.ToString(CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Name of the property.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Value of the property.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(PropertyClass left, PropertyClass right)
        {
            // The static object.Equals handles two nulls (true) and one null (false) before
            // calling the virtual Equals, so the operator never throws on null operands.
            return Equals(left, right);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(PropertyClass left, PropertyClass right)
        {
            return !Equals(left, right);
        }

        /// <summary>
        /// Clone the property.
        /// </summary>
        /// <returns>Clone.</returns>
        public object Clone()
        {
            // Name and Value are strings, so copying the references gives an independent clone;
            // setting a property on the clone does not touch the source.
            return new PropertyClass(Name, Value);
        }

        #region IEquatable<PropertyClass> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(PropertyClass other)
        {
            // A null argument is never equal, even when this instance has null Name and Value.
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Comparison is ordinal and case-sensitive, so "Size" and "size" are different
            // properties.
            return string.Equals(Value, other.Value) && string.Equals(Name, other.Name);
        }

        #endregion

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // The exact type must match, so a subclass instance is never equal to a PropertyClass
            // even with the same Name and Value; this keeps Equals symmetric.
            if (obj.GetType() != typeof(PropertyClass))
            {
                return false;
            }

            // Safe type cast is OK.
            return Equals((PropertyClass)obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type. 
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // The hash uses the same two fields as Equals, so equal instances hash alike;
                // unchecked lets the multiplication by 397 wrap instead of throwing on overflow.
                return (Value != null ? Value.GetHashCode() : 0) * 397 ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }
    }
}
