/*
 * Buffers text that arrives in pieces. It ends a line at each carriage return or line feed and
 * keeps any trailing partial text as the unfinished line, which carries over to the next Push.
 * Push never stores blank or whitespace-only lines, so CRLF pairs and repeated breaks add nothing.
 * Finished lines can be read by index, removed one at a time or cleared all at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanriNia.Communicator.GSM.Terminal
{
	internal class InputCollection
	{
		private StringBuilder _unfinishedLine = new StringBuilder(string.Empty);
		private List<string> _finishedLines = new List<string>();

		public void Trim()
		{
			// Walking backwards keeps the remaining indexes valid as lines are removed.
			for (int i = _finishedLines.Count - 1; i >= 0; i--)
			{
				if (_finishedLines[i].Trim().Length == 0)
				{
					_finishedLines.RemoveAt(i);
				}
			}
		}

		public string this[int index]
		{
			get { return _finishedLines[index]; }
		}

		public int Count
		{
			get { return _finishedLines.Count; }
		}

		public void Clear()
		{
			_finishedLines.Clear();
			_unfinishedLine.Remove(0, _unfinishedLine.Length);
		}

        public void ClearFinishedLines()
        {
            _finishedLines.Clear();
        }

		public void RemoveAt(int index)
		{
			_finishedLines.RemoveAt(index);
		}

		/// <summary>
		/// The incomplete line currently being built
		/// </summary>
		public string UnfinishedLine
		{
            get { return _unfinishedLine.ToString(); }
		}

		/// <summary>
		/// Appends more input onto the current collection
		/// </summary>
		public void Push(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return;
			}

			for (int i = 0; i < input.Length; i++)
			{
				if (input[i] == '\n' || input[i] == '\r')
				{
					// We are done with this line
					string line = _unfinishedLine.ToString();
					// Example: "OK\r\n" stores "OK" at the \r, and the \n then finds an empty
					// builder and is dropped.
					if (line.Trim().Length > 0)
					{
						_finishedLines.Add(line);
					}
					_unfinishedLine.Remove(0, _unfinishedLine.Length);
				}
				else
				{
					_unfinishedLine.Append(input[i]);
				}
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("Complete Lines: [");
			foreach (string s in _finishedLines)
			{
				sb.Append("\"");
				sb.Append(s);
				sb.Append("\"");
				sb.Append(", ");
			}
			// This step is skipped for an empty list, which prints as [].
			if (_finishedLines.Count > 0)
			{
				//Trim the extra ", "
				sb.Remove(sb.Length - 2, 2);
			}
			sb.Append("], Incomplete line: (\"");
			sb.Append(this.UnfinishedLine);
			sb.Append("\")");
			return sb.ToString();
		}
	}
}
