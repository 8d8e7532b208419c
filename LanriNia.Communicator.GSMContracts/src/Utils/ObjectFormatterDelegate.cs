namespace LanriNia.Communicator.GSMContracts.Utils
{
    // Delegate for converting a custom object to its string representation
    public delegate string ObjectFormatterDelegate<T>(T obj);
}
