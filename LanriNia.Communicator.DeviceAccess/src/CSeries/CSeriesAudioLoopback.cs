/*
 * Forwards the loopback flag to the API from CSeriesManager.GetApi, which is fetched again on each
 * access; with no API it reads false and ignores writes.
 */
namespace LanriNia.Communicator.DeviceAccess.CSeries
{
	internal class CSeriesAudioLoopback : IAudioLoopback
	{
		public bool Active
		{
			get
			{
				var api = CSeriesManager.GetApi();
				return api != null && api.AudioLoopbackActive;
			}
			set
			{
				var api = CSeriesManager.GetApi();
				if (api != null)
				{
					api.AudioLoopbackActive = value;
				}
			}
		}
	}
}
