/*
 * Requests the subscriber identity with AT+CIMI; the reply text is collected by
 * RequestInternationalMobileSubscriberIdentityResponse.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    class RequestInternationalMobileSubscriberIdentityCommand : ATCommand<RequestInternationalMobileSubscriberIdentityResponse>
    {
        public override string CommandLine
        {
            get
            {
                return "AT+CIMI";
            }
        }
    }
}
