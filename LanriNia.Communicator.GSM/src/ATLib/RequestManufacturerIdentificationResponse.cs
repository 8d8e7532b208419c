using System;

namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestManufacturerIdentificationResponse : ATResponse
	{
		private string _manufacturer;

		internal string Manufacturer
		{
			get { return _manufacturer; }
		}

		#region Overrides

		public override void Parse(params string[] lines)
		{
			try
			{
				//Note that the manufacturer response is not "Prepended" 
				//with "+CGMI: ", so we don't call GetParameters
				_manufacturer = lines[0];
			}
			catch (Exception)
			{
				throw new ParseException();
			}
		}

		#endregion
	}
}
