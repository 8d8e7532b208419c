/*
 * Reports an outbox send as an array of messages and an array of success flags.
 */
namespace LanriNia.Communicator.GSMContracts
{
    public delegate void SendOutboxResultHandler(ISMSMessage[] messages, bool[] success);
}
