namespace LanriNia.Communicator.GSM.ATLib
{
    /// <summary>
    /// Lists the phonebook memories the modem offers, as parsed by the response class below.
    /// </summary>
    internal class GetAvailableContactsMemoriesCommand : ATCommand<GetAvailableContactsMemoriesResponse>
    {
        public override string CommandLine
        {
            get { return "AT+CPBS=?"; }
        }
                // Note on AT command - returns something like: +CPBS: ("SM","ME")
    }
}
