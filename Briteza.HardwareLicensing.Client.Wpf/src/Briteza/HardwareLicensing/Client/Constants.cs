namespace Briteza.HardwareLicensing.Client
{
    internal static class Constants
    {
        /// <summary>
        /// Name of the Windows service that hosts the hardware licensing service (the one its pipe,
        /// net.pipe://localhost/ZalreRia.HardwareLicensing.Service/, is named after).
        /// </summary>
        public const string ServiceName = "ZalreRia.HardwareLicensing.Service";
    }
}
