/*
 * Reports a PDU type byte that is not recognised and shows it in binary, so 5 appears as "101".
 */
using System;

namespace LanriNia.Communicator.GSM.SMSPDULib
{
	class UnknownSMSTypeException : Exception
	{
    public UnknownSMSTypeException(byte pduType)
			: base(String.Format("Unknown SMS type. PDU type binary: {0}.",
                           Convert.ToString(pduType, 2)))
    { }
	}
}
