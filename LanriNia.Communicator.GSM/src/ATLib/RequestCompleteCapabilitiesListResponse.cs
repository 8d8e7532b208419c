/*
 * Collects the capability names from a +GCAP reply and reports whether any of them equals +CGSM,
 * ignoring case.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestCompleteCapabilitiesListResponse : ATResponse
	{
		private List<string> _capabilities = new List<string>();

		public List<string> Capabilities
		{
			get { return _capabilities; }
		}

		public bool HasGSMCapabilities
		{
			get
			{
				foreach (string capability in _capabilities)
				{
					if (capability.ToUpper().Equals("+CGSM"))
						return true;
				}
				return false;
			}
		}

		#region Overrides

		public override void Parse(params string[] lines)
		{
			try
			{
				string theString = GetParameters("+GCAP: ", lines);
				// If the parameter text is "+CGSM, +FCLASS,, +DS", splitting and trimming gives
				// three entries; the empty piece is skipped.
				foreach (string s in theString.Split(','))
				{
					string t = s.Trim();
					if (t.Length > 0)
						_capabilities.Add(t);
				}
			}
			catch
			{
				// Any exception raised while extracting or splitting is replaced by a
				// ParseException.
				throw new ParseException();
			}
		}

		#endregion
	}
}
