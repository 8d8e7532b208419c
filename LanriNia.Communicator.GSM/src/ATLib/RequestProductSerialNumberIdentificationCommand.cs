/*
 * Defines the serial-number query command and its response. The response joins every returned line
 * with line breaks and trims the text into one serial number string, and any failure while parsing
 * surfaces as ParseException.
 */
using System;
using System.Text;

namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestProductSerialNumberIdentificationCommand : ATCommand<RequestProductSerialNumberIdentificationResponse>
	{
		public override string CommandLine
		{
			get
			{
				return "AT+CGSN";
			}
		}    

	}

	class RequestProductSerialNumberIdentificationResponse : ATResponse
	{
		private string _serialNumber;
		
		public string SerialNumber
		{
			get
			{
				return _serialNumber;
			}
		}

		public override void Parse(params string[] lines)
		{
			try
			{
				StringBuilder builder = new StringBuilder();

				foreach (string line in lines)
				{
					builder.AppendLine(line);
				}

				// Trim removes the final line break that AppendLine adds, so a single line "123"
				// yields "123".
				_serialNumber = builder.ToString().Trim();				
				
			}
			catch (System.Exception)
			{
				throw new ParseException();
			}
		}
	}
}
