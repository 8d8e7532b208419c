/*
 * Decides whether the machine is C-Series hardware, and logs how long the check took. Two tests
 * must both pass: the name of the first CPU must equal a fixed string, ignoring case, and the OEM
 * registry values must pass CSeriesManager.HasCorrectRegistryValues.
 */
using System;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.CSeries
{
    internal static class CSeriesIdentifier
    {
        private const string CSeriesCpuName = "Intel(R) Core(TM) Duo CPU U2500 @ 1.20GHz";

        internal static bool IdentifyDevice()
        {
            Logger.Instance.Info("Identifying C-Serie hardware.");

            var totalElapsedTime = System.Diagnostics.Stopwatch.StartNew();

            var firstCpuName = HardwareInformation.GetNameOfFirstCpu();
            Logger.Instance.Info("Found CPU with name " + firstCpuName + ". Took " + totalElapsedTime.ElapsedMilliseconds + "ms");
            var hasCorrectCpu = firstCpuName.ToLower() == CSeriesCpuName.ToLower();

            // Despite its name, isC12 is true for any model that HasCorrectRegistryValues accepts,
            // so C15 and C18 also count when the CPU name matches.
            bool isC12 = CSeriesManager.HasCorrectRegistryValues(new CSeriesRegistryInformation()) & hasCorrectCpu;
            totalElapsedTime.Stop();
            Logger.Instance.Info("C-Series hardware " + (isC12 ? " identified." : " not identified.") +
                                 "(took " + totalElapsedTime.ElapsedMilliseconds + "ms)");
            return isC12;
        }
    }
}
