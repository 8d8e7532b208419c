/*
 * Wraps a command's property list with a typed VariableName accessor stored under the key
 * "VariableName".
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;

namespace LanriNia.Communicator.PluginUtilities.Commands
{
	public class CopyValueToVariableCommandProperties
	{
		private readonly StringButtonProperty _variableName = new StringButtonProperty("VariableName");
		/// <summary>
		/// Writes made through VariableName land in the list that PropertyList returns.
		/// </summary>
		protected IPropertyCollection Properties;

		public List<IProperty> PropertyList
		{
			get { return Properties.AsList(); }
			// Replaces the wrapped collection, so later reads use the new list. A new instance
			// starts with an empty list, where VariableName reads as "".
			set { Properties = new ListPropertyCollection(value); }
		}

		public CopyValueToVariableCommandProperties() : this(new List<IProperty>())
		{
		}

		public CopyValueToVariableCommandProperties(List<IProperty> properties)
		{
			Properties = new ListPropertyCollection(properties);
		}

		public string VariableName
		{
			get { return _variableName.GetValue(Properties); }
			set { _variableName.SetValue(Properties, value); }
		}
	}
}
