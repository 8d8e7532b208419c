/*
 * Contract for adding byte buffers, then playing them in a stated sample format.
 */
namespace LanriNia.Communicator.Audio
{
	interface IAudioBufferPlayer
	{
        void AddBuffer(byte[] p);


        bool IsPlaying();

		void StopPlayingAllPlayers();

        void PlaySyncBuffers( int frequency, short channels, short bitsPerSample);

	}
}
