/*
 * Creates a new TecSettingsHost on each call and returns it typed as IHost.
 */
using ZalreRia.FrameworkAbstraction.Client.Proxies;

namespace ZalreRia.Redbox.FrameworkAbstraction.SettingsHost
{
  internal static class TecSettingsHostCreator
  {
    internal static IHost GetTecSettingsHost()
    {
      return (IHost) new TecSettingsHost();
    }
  }
}
