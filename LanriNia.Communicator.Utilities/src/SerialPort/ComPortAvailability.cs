namespace LanriNia.Communicator.Utilities.SerialPort
{
    public enum ComPortAvailability
    {
        ///<summary>Not found.</summary>
        NotFound = 0,
        ///<summary>Port exists but is currently unavailable.</summary>
        FoundButUnavailable = 1,
        ///<summary>Port exists and is available for use.</summary>
        FoundAndAvailable = 2,
        ///<summary>Some sort of anomaly forbids further testing.</summary>
        UnknownUnaccessible = 3
    }
}
