/*
 * Registers an integer plugin property under a fixed ID. Its default is red as converted by
 * FastColorTranslator.ToWin32 and written as a decimal string, computed once when the class is
 * first used.
 */
using System.Drawing;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Performance;

namespace LanriNia.Communicator.ImePlugin.PluginProperties
{
	class CandidateListSelectedBorderColor : PluginPropertyClass<ImePlugin>
	{
		public const string PluginPropertyID = "{971099F4-37FF-404f-A8FA-C0EAD3837722}";
		private static readonly string DefaultColor = FastColorTranslator.ToWin32(Color.Red).ToString();

		public CandidateListSelectedBorderColor()
			: base(PluginPropertyID, PluginPropertyType.Integer, DefaultColor)
		{
		}
	}
}
