/*
 * Asks which functionality levels the device accepts with AT+CFUN=?, parsed by
 * PhoneFunctionalitySupportedValuesResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneFunctionalitySupportedValuesCommand : ATCommand<PhoneFunctionalitySupportedValuesResponse>
    {
        public override string CommandLine
        {
            get
            {
                return "AT+CFUN=?";
            }
        }
    }
}
