namespace Briteza.HardwareLicensing.Client
{
    /// <summary>
    /// Where a licensing service client stands with the licensing service.
    /// </summary>
    public enum LicensingServiceState
    {
        /// <summary>Not connected yet; TryConnect may be called.</summary>
        New,
        /// <summary>The licensing service is not installed on this machine.</summary>
        NotInstalled,
        /// <summary>The licensing service cannot be reached.</summary>
        Unavailable,
        /// <summary>Connected: the licence can be read.</summary>
        Connected
    }
}
