namespace LanriNia.Communicator.GSMContracts.Utils
{
    // Template for methods to be executed
    public delegate void OnTickHandler();
}
