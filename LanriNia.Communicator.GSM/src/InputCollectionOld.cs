using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LanriNia.Communicator.GSM
{
	/// <summary>
	/// Holds a collection of lines received from a GSMDevice
	/// </summary>
	class InputCollectionOld
	{
		List<StringBuilder> _lines = new List<StringBuilder>();

		bool _hasOKOrError;
		bool _hasOK;
		string _customOKReply;

		/// <summary>
		/// The number of lines in the Input Collection
		/// </summary>
		public int LineCount
		{
			get { return _lines.Count; }
		}

		public string CustomOKReply
		{
			set { _customOKReply = value; }
		}

		public bool HasOKOrError
		{
			get { return _hasOKOrError; }
		}

		public bool HasOK
		{
			get { return _hasOK; }
		}

		/// <summary>
		/// Gets rid of all lines
		/// </summary>
		public void Clear()
		{
			_lines.Clear();
			_hasOKOrError = false;
			_hasOK = false;
		}

		/// <summary>
		/// Gets a line from the Input Collection
		/// </summary>
		/// <param name="nIndex">The index, starting from 0</param>
		/// <returns>The requested line</returns>
		/// <remarks>If the index is invalid, an empty string is returned</remarks>
		public string GetLine(int nIndex)
		{
			if (nIndex < 0 | nIndex >= _lines.Count)
			{
				return "";
			}
			else
			{
				return _lines[nIndex].ToString();
			}
		}

		public List<string> GetLines()
		{
			List<string> lines = new List<string>();
			for (int i = 0; i < _lines.Count; i++)
			{
				lines.Add(_lines[i].ToString());
			}
			return lines;
		}

		/// <summary>
		/// Gets some input from the cell phone
		/// </summary>
		public void PushInput(string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return;
			}
            // Every carriage return becomes a line feed, so "\r\n" and a lone "\r" both end a line
            // the same way.
            while (input.IndexOf("\r", 0) + 1 > 0)
            {
                input = input.Replace("\r", "\n");
            }
            // Collapsing runs of line feeds means "A\r\n\r\nB" yields the lines "A" and "B" with
            // no blank line between them.
            while (input.IndexOf("\n\n", 0) + 1 > 0)
            {
                input = input.Replace("\n\n", "\n"); //attempts to prevent blank lines from appearing from multiple carriage returns
            }
            int index = input.IndexOf("\n", 0);
            // A line feed at index 0 ends the current line, so input that starts with a line break
            // finishes the previous line before any new text is added.
            while (index >= 0)
            {
				PushText(input.Substring(0, index));
				PushLine();
                if (input.Length > index + 1)
                {
                    input = input.Substring(index + 1);
                }
                else
                {
                    input = "";
                }
                index = input.IndexOf("\n", 0);
            }

			// Text after the last line feed has no terminator yet and is appended to the last
			// line, so the next call continues it.
			PushText(input);
			// The reply state is rescanned over all lines after every push, not only the new
			// input.
			CheckForOKOrError();
		}

		/// <summary>
		/// Removes the first line of input from the collection
		/// </summary>
		/// <returns>A string containing the first line</returns>
		/// <remarks>If the collection is empty, an empty string is returned</remarks>
		public string PopFirstLine()
		{
			if(_lines.Count == 0)
			{
				return "";
			}
			else
			{
				string strLine = _lines[0].ToString();
				_lines.RemoveAt(0);
				return strLine;
			}
		}

		/// <summary>
		/// Removes unused lines after an OK string
		/// </summary>
		public void RemoveUnusedInput()
		{
			for (int i = 0; i < _lines.Count; i++)
			{
				if (String.Compare(_lines[i].ToString(), "OK", true) == 0)
				{
					// Everything after the OK line is dropped, and the OK line itself is kept.
					_lines.RemoveRange(i + 1, _lines.Count - i - 1);
					return;
				}
				if (_lines[i].ToString().ToUpper().IndexOf("Error".ToUpper(), 0) + 1 != 0)
				{
					// This removes one line fewer than the OK branch, so the last line stays after
					// an error line.
					_lines.RemoveRange(i + 1, Math.Max(0, _lines.Count - i - 2));
					return;
				}
				// Unlike CheckForOKOrError, the custom reply must match the whole line here,
				// ignoring case.
				if (String.Compare(_lines[i].ToString(), _customOKReply, true) == 0)
				{
					_lines.RemoveRange(i + 1, _lines.Count - i - 1);
					return;
				}
			}
		}

		private void PushText(string strText)
		{
			if (!string.IsNullOrEmpty(strText))
			{
				// The first text ever pushed creates the first line; later text extends whichever
				// line is last.
				if (_lines.Count == 0)
					_lines.Add(new StringBuilder());
				_lines[_lines.Count - 1].Append(strText);
			}
		}

		private void PushLine()
		{
			// Don't push the line if there is nothing to push
			if (_lines.Count > 0 && _lines[_lines.Count - 1].Length > 0)
				_lines.Add(new StringBuilder());
		}

		private void CheckForOKOrError()
		{
			int i = 0;
			// See if there is an OK string
            for (i = 0; i < _lines.Count; i++)
            {
                // The first matching line decides the result, so an OK before an error line counts
                // as success.
                if (String.Compare(_lines[i].ToString(), "OK", true) == 0)
                {
                    _hasOKOrError = true;
                    _hasOK = true;
                    return;
                }
                if (_lines[i].ToString().ToUpper().IndexOf("Error".ToUpper(), 0) + 1 != 0)
                {
                    _hasOKOrError = true;
                    _hasOK = false;
                    return;
                }
                // The custom reply only needs to appear somewhere inside a line, ignoring case.
                if (!string.IsNullOrEmpty(_customOKReply)
						&& _lines[i].ToString().ToUpper().IndexOf(_customOKReply.ToUpper(), 0) + 1 != 0)
                {
                    _hasOKOrError = true;
                    _hasOK = true;
                    return;
                }
			}
			// _hasOK is left unchanged when nothing matches.
			_hasOKOrError = false;
		}
	}

}
