using Tobii.Licensing;

namespace Tobii.Licensing.Com.Implementation
{
    /// <summary>
    /// This class acts as a go-between for our Com interface and our core library interface
    /// </summary>
    internal class LicenseLogger : Licensing.ILicenseLogger
    {
        private readonly ILicenseLogger _licenseLogger;

        /// <summary>
        /// LicenseLogger's constructor saves off a reference to the COM interface logging object
        /// </summary>
        /// <param name="licenseLogger">The COM interface logging object provided by the library consumer</param>
        public LicenseLogger(ILicenseLogger licenseLogger)
        {
            // No null check is made, so a caller that passes no logger gets a failure on the first
            // message logged, not here.
            _licenseLogger = licenseLogger;
        }

        /// <summary>
        /// Each level forwards one-to-one to the COM logger of the same name, so the caller's
        /// logger sees the same level the core library chose.
        /// </summary>
        public void Debug(string message)
        {
            _licenseLogger.Debug(message);
        }

        public void Info(string message)
        {
            _licenseLogger.Info(message);
        }

        public void Warning(string message)
        {
            _licenseLogger.Warning(message);
        }

        public void Error(string message)
        {
            _licenseLogger.Error(message);
        }
    }
}
