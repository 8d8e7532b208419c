/*
 * Holds a sound's name and full file path as mutable values; a caller can pass one into a dialog
 * and read SoundFullName back afterwards.
 */
namespace LanriNia.Communicator.MyRecordedSounds
{
	internal class RecordedSound
	{
		private string _soundName;
		private string _soundFullName;

		public RecordedSound(string soundName, string soundPath)
		{
			_soundName = soundName;
			_soundFullName = soundPath;
		}

		public string SoundName
		{
			get { return _soundName; }
			set { _soundName = value; }
		}
		public string SoundFullName
		{
			get { return _soundFullName; }
			set { _soundFullName = value; }
		}
	}
}
