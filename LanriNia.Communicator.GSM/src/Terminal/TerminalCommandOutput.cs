/*
 * Collects the lines returned for one command, together with the terminator line and the outcome
 * of the wait. Lines are appended in arrival order through AddLine or AddLines. Readers can index
 * them, iterate them with foreach through the public GetEnumerator, find the first line with a
 * given prefix, or take ResponseLines, which drops a leading echo of the command.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.Terminal
{

  internal class TerminalCommandOutput
  {
    List<string> _lines = new List<string>();
    string _terminatorLine = "";
    string _commandLine = "";
    TerminalCommandOutputResult _resultType;

    public TerminalCommandOutput(string commandLine)
    {
      _commandLine = commandLine;
    }
    public string CommandLine
    {
      get
      {
        return _commandLine;
      }
    }
    public string TerminatorLine
    {
      get
      {
        return _terminatorLine;
      }
      set
      {
        _terminatorLine = value;
      }
    }
    
    public TerminalCommandOutputResult Result
    {
      get
      {
        return _resultType;
      }
      set
      {
        _resultType = value;
      }
    }

    public int LineCount
    {
      get
      {
        return _lines.Count;
      }
    }
    public string this[int index]
    {
      get
      {
        return _lines[index];
      }
    }
    public string[] ResponseLines //  true response lines without the echo line if there is one
    {
      get
      {
        List<string> response = new List<string>(_lines.Count);
        if (_lines.Count > 0 && !HasEcho)
        {
          response.Add(_lines[0]);
        }
        for (int i = 1; i < _lines.Count; i++)
        {
          response.Add(_lines[i]);
        }
        return response.ToArray();
      }
    }
    public bool HasEcho
    {
      get
      {
        // Both sides are upper-cased, so command "AT+CSQ" matches an echoed "at+csq".
        return (_lines.Count > 0 && _lines[0].ToUpper() == _commandLine.ToUpper());
      }
    }
    public void AddLine(string line)
    {
      _lines.Add(line);
    }
    public void AddLines(IEnumerable<string> lines)
    {
      _lines.AddRange(lines);
    }
    /// <summary>
    /// Returns the index of the first line that starts with prefix, or -1 when none does.
    /// </summary>
    public int IndexOfPrefix(string prefix)
    {
      for (int i = 0; i < _lines.Count; i++)
      {
        if (_lines[i].StartsWith(prefix))
        {
          return i;
        }
      }
      return -1;
    }

    public IEnumerator<string> GetEnumerator()
    {
      return _lines.GetEnumerator();
    }

    public override string ToString()
    {
      System.Text.StringBuilder returnString = new System.Text.StringBuilder();
      returnString.Append('(');

      foreach (string line in _lines)
      {
        returnString.Append(line);
        returnString.Append(", ");
      }
      if (_lines.Count > 0)
      {
        // Drops the trailing ", " after the last line, giving output like "(+CSQ: 20,0, OK) -
        // (Execution Finished)"; with no lines the text starts with "()".
        returnString.Remove(returnString.Length - 2, 2);
      }

      returnString.Append(") - (");
      returnString.Append(StringFromTerminalCommandOutputResult(_resultType));
      returnString.Append(')');
      return returnString.ToString();
    }

    private static string StringFromTerminalCommandOutputResult(TerminalCommandOutputResult result)
    {
      switch (result)
      {
        case TerminalCommandOutputResult.Aborted: return "Aborted";
        case TerminalCommandOutputResult.ExecutionFinished: return "Execution Finished";
        case TerminalCommandOutputResult.NoConnection: return "No Connection";
        case TerminalCommandOutputResult.TimeOut: return "Time Out";
        default:
          // Any result outside the four listed values makes ToString throw.
          throw new ArgumentOutOfRangeException(string.Format("Unsupported TerminalCommandOutputResult: '{0}'", result));
      }
    }
  }
}
