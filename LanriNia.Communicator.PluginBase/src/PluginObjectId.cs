/*
 * Value-type identifier that wraps a string and compares it ordinally. RandomId makes a new one
 * from a fresh GUID string.
 */
using System;
using System.Runtime.InteropServices;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    public struct PluginObjectId
    {
        /// <summary>
        /// The default struct, with a null value. It equals any other id whose value is null, and
        /// its ToString returns null.
        /// </summary>
        public static readonly PluginObjectId Empty = default(PluginObjectId);

        private readonly string _value;

        public PluginObjectId(string value)
        {
            _value = value;
        }

        public static PluginObjectId RandomId()
        {
            return new PluginObjectId(Guid.NewGuid().ToString());
        }

        public static bool operator == (PluginObjectId id1, PluginObjectId id2)
        {
            return id1.Equals(id2);
        }

        public static bool operator != (PluginObjectId id1, PluginObjectId id2)
        {
            return !id1.Equals(id2);
        }

        public bool Equals(PluginObjectId other)
        {
            return string.Equals(_value, other._value, StringComparison.Ordinal);
        }

        public override int GetHashCode()
        {
            // A null value hashes to 0, matching Empty.
            return _value == null ? 0 : _value.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Boxed objects of other types, strings included, are never equal; only another
            // PluginObjectId compares by value.
            return obj is PluginObjectId && Equals((PluginObjectId)obj);
        }

        public override string ToString()
        {
            return _value;
        }

    }
}
