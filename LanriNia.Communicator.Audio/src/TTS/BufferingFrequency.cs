/*
 * Three buffering rates, 22, 16 and 11 kHz, in that order.
 */
namespace LanriNia.Communicator.Audio.TTS
{
	internal enum BufferingFrequency
	{
		Khz22,
		Khz16,
		Khz11
	}
}
