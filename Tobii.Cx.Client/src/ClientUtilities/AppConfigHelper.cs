/*
 * Opens .NET Configuration objects, either the running executable's own config file or any named
 * file mapped as if it were one, as LicensingApi.Connect does for the service settings.
 */
using System.Configuration;

namespace Tobii.Cx.Client.ClientUtilities
{
    public static class AppConfigHelper
    {
        public static Configuration GetCurrentAppConfig()
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        }

        public static Configuration GetAppConfigFromFile(string filename)
        {
            ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = filename };
            return ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        }
    }
}
