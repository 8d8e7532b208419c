// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
using System.Collections.Generic;

namespace VSCommunicatorLib
{
    /// <summary>A button's button type: its id, list index and parameters (name and value, in order).</summary>
    public class ButtonType : IButtonType
    {
        private readonly List<Parameter> _parameters = new List<Parameter>();

        public string ButtonTypeID { get; set; }
        public int ListIndex { get; set; }
        public int ParameterCount { get { return _parameters.Count; } }

        public Parameter GetAt(int index)
        {
            return _parameters[index];
        }

        /// <summary>The parameter of that name, or null.</summary>
        public Parameter GetByName(string name)
        {
            return _parameters.Find(p => p.Name == name);
        }

        /// <summary>Sets a parameter, adding it when the button type does not have it.</summary>
        public void SetParameter(string name, string value)
        {
            var parameter = GetByName(name);
            if (parameter == null)
            {
                _parameters.Add(new Parameter { Name = name, Value = value });
            }
            else
            {
                parameter.Value = value;
            }
        }
    }
}
