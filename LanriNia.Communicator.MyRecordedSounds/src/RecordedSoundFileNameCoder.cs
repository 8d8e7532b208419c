/*
 * Turns a typed sound name into a file path in one folder and back. PathFromText trims the name,
 * replaces characters that Windows file names reject with entity-like codes and appends the
 * extension; TextFromPath strips folder and extension and undoes those replacements.
 */
using System;
using System.IO;

namespace LanriNia.Communicator.MyRecordedSounds
{
    internal class RecordedSoundFileNameCoder
	{
		private readonly string _folder;
		private readonly string _extension;

		internal RecordedSoundFileNameCoder(String folder, String extension)
		{
			_folder = folder;
			_extension = extension;
			// The extension is kept with a leading dot, so "wav" and ".wav" both give ".wav".
			if (_extension[0] != '.')
			{
				_extension = '.' + _extension;
			}
		}

		internal string PathFromText(string text)
		{
			string temporaryText = text;
			temporaryText = temporaryText.Trim();
			// The "&" itself is not escaped, so a name that already contains "&lt;" reads back as
			// "<".
			temporaryText = temporaryText.Replace("<", "&lt;");
			temporaryText = temporaryText.Replace(">", "&gt;");
			temporaryText = temporaryText.Replace("\"", "&quot;");
			temporaryText = temporaryText.Replace("/", "&sol;");
			temporaryText = temporaryText.Replace("\\", "&bsol;");
			temporaryText = temporaryText.Replace("|", "&verbar;");
			temporaryText = temporaryText.Replace(":", "&colon;");
			temporaryText = temporaryText.Replace("?", "&quest;");
			temporaryText = temporaryText.Replace("*", "&midast;");
			// For example, "a/b?" becomes the file "a&sol;b&quest;.wav" in the folder.
			return Path.Combine(_folder, temporaryText + _extension);
		}

		/// <summary>
		/// Reverses PathFromText: for example, the file "a&amp;sol;b&amp;quest;.wav" gives back
		/// "a/b?", with surrounding spaces trimmed as when encoding.
		/// </summary>
		internal string TextFromPath(string filePath)
		{
			string temporaryText = Path.GetFileNameWithoutExtension(filePath);
			temporaryText = temporaryText.Trim();
			temporaryText = temporaryText.Replace("&lt;", "<");
			temporaryText = temporaryText.Replace("&gt;", ">");
			temporaryText = temporaryText.Replace("&quot;", "\"");
			temporaryText = temporaryText.Replace("&sol;", "/");
			temporaryText = temporaryText.Replace("&bsol;", "\\");
			temporaryText = temporaryText.Replace("&verbar;", "|");
			temporaryText = temporaryText.Replace("&colon;", ":");
			temporaryText = temporaryText.Replace("&quest;", "?");
			temporaryText = temporaryText.Replace("&midast;", "*");
			return temporaryText;
		}
	}
}
