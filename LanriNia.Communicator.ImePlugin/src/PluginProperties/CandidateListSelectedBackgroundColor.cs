/*
 * Registers an integer plugin property under a fixed ID, with the default value "-1", for the
 * selected candidate-list background colour.
 */
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.PluginProperties
{
	class CandidateListSelectedBackgroundColor : PluginPropertyClass<ImePlugin>
	{
		public const string PluginPropertyID = "{68A11C4E-350B-44d9-82F0-0A1D8F1B064E}";

		public CandidateListSelectedBackgroundColor()
			: base(PluginPropertyID, PluginPropertyType.Integer, "-1")
		{
		}
	}
}
