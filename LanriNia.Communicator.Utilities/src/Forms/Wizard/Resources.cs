using LanriNia.Communicator.Utilities.Properties;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    /// <summary>
    /// The wizard's button texts, kept in UtilRes.resx.
    /// </summary>
    internal static class Resources
    {
        internal static string WizardNextButtonText => UtilRes.ResourceManager.GetString("WizardNextButtonText", UtilRes.Culture);

        internal static string WizardBackButtonText => UtilRes.ResourceManager.GetString("WizardBackButtonText", UtilRes.Culture);

        internal static string WizardCancelButtonText => UtilRes.ResourceManager.GetString("WizardCancelButtonText", UtilRes.Culture);

        internal static string WizardFinishButtonText => UtilRes.ResourceManager.GetString("WizardFinishButtonText", UtilRes.Culture);
    }
}
