/*
 * Event arguments carrying one typed value. The derived class adds the contact name the value
 * belongs to, as in `ContactStatusChanged` on `ISkypeWrapper`. `Value` is settable, and
 * `EventHelper` passes the same instance to every subscriber, so a change made by one handler is
 * seen by the handlers after it.
 */
using System;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    public class ParameterizedEventArgs<T> : EventArgs
    {
        public ParameterizedEventArgs(T value)
        {
            Value = value;
        }

        public T Value { get; set; }
    }

    public class SkypeParameterizedEventArgs<T> : ParameterizedEventArgs<T>
    {
        public SkypeParameterizedEventArgs(string skypeName, T value) : base(value)
        {
            SkypeName = skypeName;
        }

        public string SkypeName { get; set; }
    }
}
