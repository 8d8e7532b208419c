/*
 * Adapts the core licensing validator to the COM-visible validator interface. Most checks go
 * through ExecuteValidationAction, which subscribes to the core validator's
 * RaiseLicenseStatusEvent, runs the call and returns the last status event raised during it.
 * Boolean results are true only when that status is LicenseOk. ShowLicenseDialog switches the
 * resource culture for the dialog's duration and passes forced shutdowns on to the caller's
 * observer.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Tobii.Licensing.Properties;
using Tobii.Licensing.UI;
using Tobii.Licensing.UI.ViewModel;

namespace Tobii.Licensing.Com.Implementation
{
    internal class LicenseValidator : ILicenseValidator, IDisposable
    {
        private readonly Licensing.ILicenseValidator _validator;
        private readonly ILicenseLogger _logger;

        public LicenseValidator(Licensing.ILicenseValidator validator, ILicenseLogger logger)
        {
            _validator = validator;
            _logger = logger;
        }

        public bool CheckKey(string activationKey)
        {
            return ExecuteValidationAction(() => _validator.CheckKey(activationKey)).Status == LicenseStatusEventArgs.LicenseStatus.LicenseOk;
        }

        public bool CheckKeys(string activationKey, string computerKey)
        {
            return ExecuteValidationAction(() => _validator.CheckKeys(activationKey, computerKey)).Status == LicenseStatusEventArgs.LicenseStatus.LicenseOk;
        }

        public bool ValidateStoredKeys()
        {
            return ExecuteValidationAction(() => _validator.ValidateStoredKeys()).Status == LicenseStatusEventArgs.LicenseStatus.LicenseOk;
        }

        public bool IsFeatureEnabled(int featureSet, int featureId)
        {
            // Stored keys are revalidated first. If the status is not LicenseOk, short-circuiting
            // means the core feature check is never called and the result is false.
            LicenseStatusEventArgs validation = ExecuteValidationAction(() => _validator.ValidateStoredKeys());
            return validation.Status == LicenseStatusEventArgs.LicenseStatus.LicenseOk && _validator.IsFeatureEnabled(featureSet, featureId);
        }

        public void ReadStoredKeys()
        {
            _validator.ReadStoredKeys();
        }

        public void ReleaseLicense()
        {
            _validator.ReleaseLicense();
        }

        public string GetStoredKey()
        {
            // Revalidates and reads the key from the captured event; when no event is raised, the
            // default result carries string.Empty.
            return ExecuteValidationAction(() => _validator.ValidateStoredKeys()).ActivationKey;
        }

        public void ShowLicenseDialog(IntPtr parentWindow, string productDescription, ILicenseDialogObserver dialogObserver, string culture = "")
        {
            var cultureHasChanged = false;
            // This is saved so the culture can be put back after the dialog when a different one
            // was applied.
            var currentUICulture = Tobii.Licensing.Properties.Resources.Culture;
            if (!string.IsNullOrEmpty(culture))
            {
                // An unknown culture name throws here, before any culture or window state has been
                // changed.
                var newCulture = new System.Globalization.CultureInfo(culture);
                if (!newCulture.Equals(currentUICulture))
                {
                    Tobii.Licensing.Properties.Resources.Culture = newCulture;
                    cultureHasChanged = true;
                }
            }

            var licensingWindow = new LicensingWindow();
            var wih = new WindowInteropHelper(licensingWindow);
            // Makes the WPF window owned by the caller's native window handle.
            wih.Owner = parentWindow;
            
            var licensingViewModel = new LicensingViewModel(licensingWindow, _validator)
                                         {ProductDescription = productDescription};

            // Closes the dialog before notifying the observer; a null observer only skips the
            // notification.
            EventHandler forceCloseHandler = (sender, args) =>
                                                 {
                                                     licensingViewModel.Close.Execute(null);

                                                     if (dialogObserver != null)
                                                     {
                                                         dialogObserver.ApplicationShutdownRequested();
                                                     }
                                                 };

            // Runs a stored-key validation on the core validator before the dialog opens; the
            // result is not used here.
            _validator.ValidateStoredKeys();
            licensingViewModel.ShutdownRequested += forceCloseHandler;
            licensingViewModel.Show();
            // The handler is detached once Show returns, so the observer is only notified while
            // Show is running.
            licensingViewModel.ShutdownRequested -= forceCloseHandler;

            // Restore culture - if changed
            if (cultureHasChanged)
            {
                Tobii.Licensing.Properties.Resources.Culture = currentUICulture;
            }
        }

        public void Dispose()
        {
            _validator.Dispose();
        }

        private LicenseStatusEventArgs ExecuteValidationAction(Action action)
        {
            // This is the fallback result, with Unknown status, empty strings, today's date and 0,
            // returned when the action raises no status event.
            var validationResult =
                new LicenseStatusEventArgs(string.Empty, string.Empty, string.Empty, LicenseStatusEventArgs.LicenseStatus.Unknown, DateTime.Today, 0);
            LicenseStatusEventArgs handlerLicenseStatusEventArgs = null;

            EventHandler<LicenseStatusEventArgs> handler = (sender, args) =>
                {
                    // If the action raises several events, the last one overwrites earlier ones
                    // and is the one returned.
                    handlerLicenseStatusEventArgs = args;
                };

            // The subscription lasts only for this call, so status events raised outside
            // validation calls are not captured.
            _validator.RaiseLicenseStatusEvent += handler;

            action.Invoke();

            if (handlerLicenseStatusEventArgs != null)
            {
                validationResult = handlerLicenseStatusEventArgs;
                handlerLicenseStatusEventArgs = null;
            }
            else
            {
                // Logs a warning but still returns the Unknown fallback, which callers read as not
                // validated.
                _logger.Warning("ExecuteValidationAction: failed to get validation action response.");
            }

            _validator.RaiseLicenseStatusEvent -= handler;

            return validationResult;
        }
    }
}
