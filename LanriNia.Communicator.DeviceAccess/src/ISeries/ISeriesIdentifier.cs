/*
 * Decides whether this is an I-Series machine by whether a service client could be created,
 * logging the outcome and how long the check took.
 */
using System;
using System.Diagnostics;
using LanriNia.Communicator.DeviceAccess.Util;

namespace LanriNia.Communicator.DeviceAccess.ISeries
{
	internal class ISeriesIdentifier
	{
		internal static bool IdentifyDevice()
		{
			try
			{
				Logger.Instance.Info("Identifying I-Serie hardware.");

				var stopWatch = Stopwatch.StartNew();
				// The first access creates the cached client, so the measured time reflects
				// creation only on that first call.
				var isISeriesDevice = ISeriesManager.Instance != null;
				stopWatch.Stop();

				Logger.Instance.Info($@"I-Series hardware {(isISeriesDevice ? " identified." : " not identified.")}(took {stopWatch.ElapsedMilliseconds}ms)");

				return isISeriesDevice;
			}
			catch (Exception ex)
			{
                Logger.Instance.Error("Exception caugth while checking whether we are running on an I-Series device: " + ex.Message);

				return false;
			}
		}
	}
}
