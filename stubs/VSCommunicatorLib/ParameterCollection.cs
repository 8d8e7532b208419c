// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>Name/value parameters in the order they were added.</summary>
    public class ParameterCollection : IParameterCollection
    {
        private readonly List<Parameter> _items = new List<Parameter>();

        public int Count { get { return _items.Count; } }

        public Parameter GetAt(int index)
        {
            return _items[index];
        }

        public void Add(string name, string value)
        {
            _items.Add(new Parameter { Name = name, Value = value });
        }

        /// <summary>The value of the first parameter of that name, or null.</summary>
        public string GetByName(string name)
        {
            var parameter = _items.Find(p => p.Name == name);
            return parameter == null ? null : parameter.Value;
        }
    }
}
