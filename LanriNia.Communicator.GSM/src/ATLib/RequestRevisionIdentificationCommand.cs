/*
 * Defines the revision query command and its response. The response keeps the returned lines
 * joined by line breaks, with no trailing break and no trimming.
 */
using System;
using System.Text;

namespace LanriNia.Communicator.GSM.ATLib
{
	class RequestRevisionIdentificationCommand : ATCommand<RequestRevisionIdentificationResponse>
	{
		public override string CommandLine
		{
			get
			{
				return "AT+CGMR";
			}
		}    

	}

	class RequestRevisionIdentificationResponse : ATResponse
	{
        private string _revision;


        public string Revision
        {
            get
            {
                return _revision;
            }
        }

		public override void Parse(params string[] lines)
		{
			try
			{
				StringBuilder builder = new StringBuilder();

                for (int i = 0; i < lines.Length - 1; i++)
                {
                    builder.AppendLine(lines[i]);
                }
                // The last line is appended without a break. With an empty array, lines[-1] throws
                // and the catch turns that into ParseException.
                builder.Append(lines[lines.Length - 1]);


				_revision = builder.ToString();

			}
			catch (System.Exception)
			{
				throw new ParseException();
			}
		}
	}
}
