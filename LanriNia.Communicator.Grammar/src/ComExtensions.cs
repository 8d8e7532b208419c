/*
 * Wraps the count-and-index accessors of grammar handlers, language grammars, word classes and
 * button types as lazy enumerables, so callers can use foreach and LINQ over them. GetProperties
 * builds on GetParameters and turns each button parameter into a name/value property object.
 */
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar
{
	internal static class ComExtensions
	{
		internal static IEnumerable<LanguageGrammar> GetLanguageGrammars(this GrammarHandler grammarHandler)
		{
			// Items are fetched only while the sequence is enumerated, and the count is read again
			// on every step, so enumerating twice queries the underlying object twice.
			for (int i = 0; i < grammarHandler.LanguageGrammarCount; i++)
			{
				yield return grammarHandler.GetLanguageGrammarAt(i);
			}
		}

		internal static IEnumerable<WordClass> GetWordClasses(this LanguageGrammar languageGrammar)
		{
			for (int i = 0; i < languageGrammar.WordClassCount; i++)
			{
				yield return languageGrammar.GetWordClassAt(i);
			}
		}

		internal static IEnumerable<InflectionForm> GetInflectionForms(this WordClass wordClass)
		{
			for (int i = 0; i < wordClass.InflectionFormCount; i++)
			{
				yield return wordClass.GetInflectionFormAt(i);
			}
		}

		internal static IEnumerable<Parameter> GetParameters(this ButtonType buttonType)
		{
			for(int index = 0; index < buttonType.ParameterCount; index++)
			{
				yield return buttonType.GetAt(index);
			}
		}

		internal static IEnumerable<IProperty> GetProperties(this ButtonType buttonType)
		{
			return buttonType.GetParameters().Select(p => new PropertyClass(p.Name, p.Value));
		}
	}
}
