/*
 * Queries the current functionality level with AT+CFUN?, answered by
 * PhoneFunctionalityGetResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class PhoneFunctionalityGetCommand : ATCommand<PhoneFunctionalityGetResponse>
    {
        public override string CommandLine
        {
            get
            {
                return "AT+CFUN?";
            }
        }
    }
}
