/*
 * Parses +CLIP event lines that report a caller's number. The outer Parse only builds a Parsed
 * object, whose base constructor runs the parsing, so the fields are filled once construction
 * finishes. Any field missing from the line keeps its initial value.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
	class CallingLineIdentificationEvent
		: ATEventType<CallingLineIdentificationEvent.Parsed>
	{
		public const string EventHeader = "+CLIP: ";

		internal class Parsed
			: ParsedATEvent
		{
			private string _number;
			/// <summary>
			/// Field initializers run before the base constructor calls Parse, so these defaults
			/// are already in place when parsing starts.
			/// </summary>
			private BCDNumberTypeAndPlan _numberType = new BCDNumberTypeAndPlan();
			private string _subaddr;
			private SubAddressType _satype = SubAddressType.Undefefined;
			private string _alpha;
			private CLIValidity _cliValidity = CLIValidity.Undefined;


			public Parsed(string eventLine) : base(eventLine) { }

			public string Number { get { return _number; } }
			public BCDNumberTypeAndPlan NumberType { get { return _numberType; } }
			public string SubAddress { get { return _subaddr; } }
			public SubAddressType SubAddressType { get { return _satype; } }
			public string AplhaNumeric { get { return _alpha; } }
			public CLIValidity CLIValidity { get { return _cliValidity; } }

			/// <summary>
			/// For example, +CLIP: "0123",129 gives number 0123 and type-and-plan octet 129; fields
			/// after the second are optional.
			/// </summary>
			protected override bool Parse(string eventLine)
			{
				try
				{
					string parameters = GetParameters(EventHeader, eventLine);
					string[] parametersParts = parameters.Split(new char[] { ',' });
					for (int i = 0; i < parametersParts.Length; i++)
						parametersParts[i] = parametersParts[i].Trim();

					_number = parametersParts[0].Trim(new char[] { '"' });
					int parsedNumberType;
					// A line with only one field throws here; the catch returns false, and the
					// number has already been set.
					if (Int32.TryParse(parametersParts[1], out parsedNumberType))
						_numberType = (BCDNumberTypeAndPlan)parsedNumberType;
					// The subaddress and its type are read as a pair, so a third field without a
					// fourth throws and Parse returns false.
					if (parametersParts.Length > 2)
					{
						_subaddr = parametersParts[2].Trim(new char[] { '"' });
						int parsedSubAddressType;
						if (Int32.TryParse(parametersParts[3], out parsedSubAddressType))
							_satype = (SubAddressType)parsedSubAddressType;
						else
							_satype = SubAddressType.Undefefined;
					}
					if (parametersParts.Length > 4)
						_alpha = parametersParts[4].Trim(new char[] { '"' });

					if (parametersParts.Length > 5)
					{
						int parsedCliValidity;
						if (Int32.TryParse(parametersParts[5], out parsedCliValidity))
							_cliValidity = (CLIValidity)parsedCliValidity;
						else
							_cliValidity = CLIValidity.Undefined;
					}
				}
				catch (Exception)
				{
					return false;
				}
				return true;
			}

			public override ATEventPriority Priority
			{
				get { return ATEventPriority.HIGH; }
			}

			public override string ToString()
			{
				return "Calling Line Identification Event";
			}
		}

		public override Parsed Parse(string eventLine)
		{
			return new Parsed(eventLine);
		}
	}
}
