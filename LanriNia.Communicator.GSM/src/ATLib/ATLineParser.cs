/*
 * Text helpers for AT parsers. They find the line that starts with a header, strip the header to
 * get its parameters, expand number lists that contain ranges, and split out top-level bracket
 * groups. Each line is uppercased before matching but the header is not, so headers must be passed
 * in upper case.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanriNia.Communicator.GSM.ATLib
{
	abstract class ATLineParser
	{
		protected string GetParameters(string header, string[] lines)
		{
			string commandLine = GetLineOfHeader(header, lines);
			if (commandLine != "")
			{
				return GetParameters(header, commandLine);
			}
			return "";
		}

		/// <summary>
		/// If the trimmed header ends in a colon, exactly header.Length characters are cut;
		/// otherwise one more is cut for a separator. For example, header "+CLIP: " cuts 7
		/// characters.
		/// </summary>
		protected string GetParameters(string header, string eventLine)
		{
			if (header.Trim().EndsWith(":"))
				return eventLine.Substring(header.Length).Trim();

			return eventLine.Substring(header.Length + 1).Trim();

		}

		protected string GetLineOfHeader(string header, params string[] lines)
		{
			for (int i = 0; i < lines.Length; i++)
			{
				if (lines[i].ToUpper().StartsWith(header))
				{
					return lines[i];
				}
			}
			return "";
		}
		/// <summary>
		/// The loop stops one line early so that lines[i + 1] always exists; a header on the last
		/// line gives an empty string.
		/// </summary>
		protected string GetLineAfterHeader(string header, string[] lines)
		{
			for (int i = 0; i < (lines.Length - 1); i++)
			{
				if (lines[i].ToUpper().StartsWith(header))
				{
					return lines[i + 1];
				}
			}
			return "";
		}

		/// <summary>
		/// Expands comma-separated values and dash ranges, ignoring parentheses: "(0-3),5" gives
		/// 0,1,2,3,5. Empty parts are skipped, and any conversion failure becomes a ParseException.
		/// </summary>
		internal static int[] ParseList(string list)
		{
			try
			{
				List<int> output = new List<int>();
				string[] listParts = list.Split(',');
				foreach (string part in listParts)
				{
					string actualValue = part.Trim(new char[] { '(', ')' });
					if (actualValue.Contains("-"))
					{
						int indexOfDash = actualValue.IndexOf('-');
						int from = Convert.ToInt32(actualValue.Substring(0, indexOfDash));
						int to = Convert.ToInt32(actualValue.Substring(indexOfDash + 1));
						for (int i = from; i <= to; i++)
							output.Add(i);
					}
					else if (actualValue.Length > 0)
						output.Add(Convert.ToInt32(actualValue));
				}
				return output.ToArray();
			}
			catch (Exception)
			{
				throw new ParseException();
			}
		}

		/// <summary>
		/// Keeps the text inside brackets without the bracket characters, and ends a group when the
		/// level falls back to zero: "(1,2),(3,(4))" gives "1,2" and "3,4". Text outside brackets,
		/// stray closing brackets and empty groups produce nothing.
		/// </summary>
		protected string[] ExtractFirstLevelBracketContent(string linePart, char leftBracket, char rightBracket)
		{
			int bracketLevel = 0;
			StringBuilder actualString = new StringBuilder();
			for (int i = 0; i < linePart.Length; i++)
			{
				if (linePart[i] == leftBracket)
				{
					bracketLevel++;
				}
				else if (linePart[i] == rightBracket)
				{
					if (bracketLevel == 1)
					{
						bracketLevel--;
						actualString.Append('\n');
					}
					else if (bracketLevel > 1)
						bracketLevel--;
				}
				else
				{
					if (bracketLevel > 0)
						actualString.Append(linePart[i]);
				}
			}
			return actualString.ToString().Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}
	}
}
