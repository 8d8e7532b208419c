using System.Management;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.DeviceAccess.Util
{
    internal class HardwareInformation
    {
        internal static string GetNameOfFirstCpu()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("select name from Win32_Processor"))
            {
                try
                {
                    foreach (ManagementObject share in searcher.Get())
                    {
                        //remove multiple spaces in the string, the cpu name has many blank spaces
                        return Regex.Replace(share["name"].ToString(), " {2,}", " ");
                    }
                }
                catch (System.NotImplementedException)
                {
                    // A machine without WMI (Mono's System.Management) names no CPU.
                }
            }
            return string.Empty;
        }
    }
}
