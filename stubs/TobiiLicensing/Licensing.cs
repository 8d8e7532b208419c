// Stand-in for the licensing core (licence service not rebuilt): every check is refused, no key is accepted or made.
using System;
using System.IO;

namespace Tobii.Licensing
{
    /// <summary>
    /// The core's logger hook.
    /// </summary>
    public interface ILicenseLogger
    {
        void Debug(string message);
        void Info(string message);
        void Warning(string message);
        void Error(string message);
    }

    /// <summary>
    /// The core's validator: results are reported through RaiseLicenseStatusEvent.
    /// </summary>
    public interface ILicenseValidator : IDisposable
    {
        event EventHandler<LicenseStatusEventArgs> RaiseLicenseStatusEvent;
        void CheckKey(string activationKey);
        void CheckKeys(string activationKey, string computerKey);
        void ValidateStoredKeys();
        bool IsFeatureEnabled(int featureSet, int featureId);
        void ReadStoredKeys();
        void ReleaseLicense();
    }

    public class LicenseStatusEventArgs : EventArgs
    {
        public enum LicenseStatus
        {
            Unknown,
            LicenseOk,
            NotLicensed
        }

        public LicenseStatusEventArgs(string activationKey, string computerKey, string message, LicenseStatus status, DateTime date, int daysLeft)
        {
            ActivationKey = activationKey;
            Status = status;
        }

        public string ActivationKey { get; private set; }

        public LicenseStatus Status { get; private set; }
    }

    /// <summary>
    /// The product's licence data, from a file, from given values or empty.
    /// </summary>
    public class LicenseBlob
    {
        public LicenseBlob()
        {
        }

        public LicenseBlob(string licenseFilePath)
        {
            Data = File.ReadAllBytes(licenseFilePath);
        }

        public LicenseBlob(int productId, string productName, string persistenceKey, string publicKey, string encryptionKey,
                           string version, string vendor, bool live, string storage)
        {
        }

        public byte[] Data { get; private set; }
    }

    public class LicenseObjectWrapper
    {
        public LicenseObjectWrapper(LicenseBlob blob)
        {
            Blob = blob;
        }

        public LicenseBlob Blob { get; private set; }
    }

    public static class LicenseFactory
    {
        public static LicenseObjectWrapper CreateLicenseObjectWrapper(LicenseBlob licenseBlob)
        {
            return new LicenseObjectWrapper(licenseBlob);
        }

        public static ILicenseValidator CreateLicenseValidator(LicenseObjectWrapper licenseObject, ILicenseLogger logger)
        {
            return new RefusingLicenseValidator(logger);
        }
    }

    /// <summary>
    /// No licence service is reached: every check answers NotLicensed and no feature is enabled.
    /// </summary>
    internal class RefusingLicenseValidator : ILicenseValidator
    {
        private readonly ILicenseLogger _logger;

        public RefusingLicenseValidator(ILicenseLogger logger)
        {
            _logger = logger;
        }

        public event EventHandler<LicenseStatusEventArgs> RaiseLicenseStatusEvent;

        private void Refuse()
        {
            if (_logger != null)
            {
                _logger.Warning("No licensing service: licence refused.");
            }
            var handler = RaiseLicenseStatusEvent;
            if (handler != null)
            {
                handler(this, new LicenseStatusEventArgs(string.Empty, string.Empty, "Not licensed",
                    LicenseStatusEventArgs.LicenseStatus.NotLicensed, DateTime.Today, 0));
            }
        }

        public void CheckKey(string activationKey) { Refuse(); }
        public void CheckKeys(string activationKey, string computerKey) { Refuse(); }
        public void ValidateStoredKeys() { Refuse(); }
        public bool IsFeatureEnabled(int featureSet, int featureId) { return false; }
        public void ReadStoredKeys() { }
        public void ReleaseLicense() { }
        public void Dispose() { }
    }
}
