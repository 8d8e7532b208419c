/*
 * Sends an AT command through an ITerminal and turns the reply into an Output holding a result, a
 * typed response and CME/CMS error codes. Execute uses a timed PutCommand when a timeout was set,
 * wraps the terminal output, and logs the outcome. Output checks three things in order: the
 * transport result, then the terminator line, then the parse of the response lines. Each step runs
 * only if the one before it gave OK.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSMContracts;

namespace LanriNia.Communicator.GSM.ATLib
{
	/// <summary>
	/// An AT command that returns response type T. A reply ends when a terminator line (OK, ERROR,
	/// +CME/+CMS ERROR) arrives.
	/// </summary>
	abstract class ATCommand<T> : ITerminalCommand
		where T : ATResponse, new()
	{

		protected List<string> _responseTerminators = new List<string>();

		#region ctor
		protected ATCommand()
		{
			// Subclasses may add entries to this protected list. ResponseTerminators hands them
			// out as a new array on each call.
			_responseTerminators.Add("OK");
			_responseTerminators.Add("ERROR");
			_responseTerminators.Add("+CME ERROR: ");
			_responseTerminators.Add("+CMS ERROR: ");
		}
		#endregion

		#region ITerminalCommand members
		public abstract string CommandLine { get; }
		#endregion

		private int _timeOutSeconds = -1;

		protected int TimeOutSeconds
		{
			get
			{
				return _timeOutSeconds;
			}
			set
			{
				// -1 means no timeout was set, and Execute then calls the plain PutCommand
				// overload.
				this._timeOutSeconds = value;
			}
		}

		internal bool Test(ITerminal terminal)
		{
			// Only the terminal's finish state is checked, not the terminator line, so a reply
			// ending in ERROR still returns true here.
			return (terminal.PutCommand(this).Result == TerminalCommandOutputResult.ExecutionFinished);
		}

		internal bool Test(ITerminal terminal, out string testOutput)
		{
			TerminalCommandOutput output = terminal.PutCommand(this);
			// Concatenates the response lines with no separator.
			testOutput = "";
			foreach (string s in output)
			{
				testOutput += s;

			}
			return (output.Result == TerminalCommandOutputResult.ExecutionFinished);
		}

		internal Output Execute(ITerminal terminal)
		{

			TerminalCommandOutput terminalOutput;
			// For example, TimeOutSeconds = 30 passes TimeSpan.FromSeconds(30) together with true
			// and 1.
			if (this._timeOutSeconds != -1)
				terminalOutput = terminal.PutCommand(this, true, TimeSpan.FromSeconds(this._timeOutSeconds), 1);
			else
				terminalOutput = terminal.PutCommand(this);

			Output result = new Output(terminalOutput);

			// Every result other than OK is logged as a Warning, including timeouts, lost
			// connections, CME/CMS errors and ParseError.
			if (result.Result != ATCommandOutputResult.OK)
				LogFactory.RaiseLogEvent("ATCommand Execute", "Failure",
					this.CommandLine + " -> " + terminalOutput.ToString(), LogLevel.Warning);
			else
				LogFactory.RaiseLogEvent("ATCommand Execute", "Success",
					this.CommandLine + " -> " + terminalOutput.ToString(), LogLevel.Minor);

			return result;
		}
		internal void ExecuteAsynchroneus(ITerminal terminal)
		{
			// Passes false and returns at once. No Output is built and nothing is logged on this
			// path.
			terminal.PutCommand(this, false);
		}

		#region Output class
		internal class Output
		{
			private ATCommandOutputResult _result;
			private CMEError _cmeError;
			private CMSError _cmsError;

			public Output(TerminalCommandOutput terminalOutput)
			{
				_response = null;
				// A timeout or a lost connection is kept as the result, and the terminator is not
				// parsed.
				ATCommandOutputResult result = FromTerminalCommandOutputResult(terminalOutput.Result);
				// The CMEError and CMSError properties keep these defaults unless the terminator
				// line carried a code.
				CMEError cmeError = CMEError.PhoneFailure;
				CMSError cmsError = CMSError.MEFailure;
				// Response is always created, so it is never null even when the result is not OK.
				_response = new T();
				if (result == ATCommandOutputResult.OK)
				{
					// After a transport-level OK, the terminator line decides the final result.
					ParseTerminator(out result, out cmeError, out cmsError, terminalOutput.TerminatorLine);
				}
				if (result == ATCommandOutputResult.OK)
				{
					try
					{
						// Parse runs only after an OK terminator. A ParseException becomes
						// ParseError, and any other exception propagates out of the constructor.
						_response.Parse(terminalOutput.ResponseLines);
					}
					catch (ParseException)
					{
						result = ATCommandOutputResult.ParseError;
					}
				}
				_cmeError = cmeError;
				_cmsError = cmsError;
				_result = result;
			}

			private T _response;

			public ATCommandOutputResult Result
			{
				get
				{
					return _result;
				}
			}

			public T Response
			{
				get
				{
					return _response;
				}
			}

			public CMEError CMEError { get { return _cmeError; } }
			public CMSError CMSError { get { return _cmsError; } }

			ATCommandOutputResult FromTerminalCommandOutputResult(TerminalCommandOutputResult terminalResult)
			{
				switch (terminalResult)
				{
					case TerminalCommandOutputResult.ExecutionFinished:
						return ATCommandOutputResult.OK;
					case TerminalCommandOutputResult.TimeOut:
						return ATCommandOutputResult.TerminalTimeOut;
					case TerminalCommandOutputResult.NoConnection:
						return ATCommandOutputResult.TerminalNoConnection;
				}
				// Any other terminal result is treated as OK, so the terminator check alone
				// decides the outcome.
				return ATCommandOutputResult.OK;
			}

			void ParseTerminator(out ATCommandOutputResult result, out CMEError cmeError, out CMSError cmsError, string line)
			{
				result = ATCommandOutputResult.OK;
				cmeError = CMEError.PhoneFailure;
				cmsError = CMSError.MEFailure;
				// The checks stop at the first match. A "+CMGS:" line also counts as OK, and any
				// other line, including an empty one, gives ParseError.
				if (HasOK(line))
				{
					result = ATCommandOutputResult.OK;
					return;
				}
				else if (HasError(line))
				{
					result = ATCommandOutputResult.Error;
					return;
				}
				else if (HasCMEError(line))
				{
					result = ATCommandOutputResult.CMEError;
					cmeError = GetCMEError(line);
					return;
				}
				else if (HasCMSError(line))
				{
					result = ATCommandOutputResult.CMSError;
					cmsError = GetCMSError(line);
					return;
				}
				else if (HasSendOK(line))
				{
					result = ATCommandOutputResult.OK;
				}
				else
					result = ATCommandOutputResult.ParseError;
			}

			bool HasSendOK(params string[] lines)
			{
				if (lines.Length == 0) return false;

				// Each Has helper upper-cases the last line before comparing, so "ok" matches as
				// well. ParseTerminator passes a single line, so that line is the one tested.
				return lines[lines.Length - 1].ToUpper().StartsWith("+CMGS:");
			}

			protected bool HasCMEError(params string[] lines)
			{
				if (lines.Length == 0) return false;

				return lines[lines.Length - 1].ToUpper().StartsWith("+CME ERROR: ");
			}

			protected CMEError GetCMEError(params string[] lines)
			{
				if (lines.Length == 0) return CMEError.PhoneFailure;
				try
				{
					// For example "+CME ERROR: 10" gives code 10. Text that is not a number falls
					// back to PhoneFailure.
					return (CMEError)Convert.ToInt32(lines[lines.Length - 1].Substring("+CME ERROR: ".Length));
				}
				catch (Exception)
				{
					return CMEError.PhoneFailure;
				}
			}

			protected CMSError GetCMSError(params string[] lines)
			{
				if (lines.Length == 0) return CMSError.MEFailure;
				try
				{
					// For example, "+CMS ERROR: 500" gives 500 cast to CMSError. A cast keeps
					// numbers that have no named member. A missing or non-numeric code throws and
					// falls back to MEFailure.
					return (CMSError)Convert.ToInt32(lines[lines.Length - 1].Substring("+CMS ERROR: ".Length));
				}
				catch (Exception)
				{
					return CMSError.MEFailure;
				}
			}

			protected bool HasCMSError(params string[] lines)
			{
				if (lines.Length == 0) return false;
				return lines[lines.Length - 1].ToUpper().StartsWith("+CMS ERROR: ");
			}

			protected bool HasError(params string[] lines)
			{
				if (lines.Length == 0) return false;
				// Lines starting with "+CME ERROR" or "+CMS ERROR" do not match here, because they
				// begin with "+".
				return lines[lines.Length - 1].ToUpper().StartsWith("ERROR");
			}
			protected bool HasOK(params string[] lines)
			{
				if (lines.Length == 0) return false;
				return lines[lines.Length - 1].ToUpper().StartsWith("OK");
			}
		}

		internal class ExecuteException : Exception
		{
			private Output _output;
			internal ExecuteException(Output output)
			{
				// The failed Output is kept so that whoever catches this can read its Result and
				// error codes. The exception message is the base default.
				_output = output;
			}

			internal Output Output
			{
				get
				{
					return _output;
				}
			}
		}
		#endregion

		public virtual string UnfinishedLineResponseTerminator { get { return ""; } }
		public string[] ResponseTerminators { get { return _responseTerminators.ToArray(); } }
	}
}
