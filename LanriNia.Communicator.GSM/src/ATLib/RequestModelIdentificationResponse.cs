using System;

namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestModelIdentificationResponse : ATResponse
	{
		private string _model;

		public string Model
		{
			get { return _model; }
		}

		#region Base Overrides

		public override void Parse(params string[] lines)
		{
			try
			{
				//Note that no "Prepend" is added, so we don't call GetParameters
				_model = lines[0];
			}
			catch (Exception)
			{
				throw new ParseException();
			}
		}

		#endregion
	}
}
