/*
 * A cloneable name and string value pair, the property unit that script commands and button types
 * use.
 */
using System;

namespace LanriNia.Communicator.PluginBase
{
    public interface IProperty : ICloneable
    {
        string Name { get; set; }

        string Value { get; set; }
    }
}
