using System;
using System.IO;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Contains information and provides operations for managing mail attachments.</summary>
	public class AttachmentStream
	{
		/// <summary>
		/// Always non-null, because the only way to build an instance is through Wrap.
		/// </summary>
		private readonly global::Dart.PowerTCP.Mail.AttachmentStream _inner;

		internal static AttachmentStream Wrap(global::Dart.PowerTCP.Mail.AttachmentStream a)
		{
			return a != null ? new AttachmentStream(a) : null;
		}

		/// <summary>Unwraps the value from an instance of <see cref="AttachmentStream"/>, if possible. </summary>
		/// <returns>An instance of <see cref="Dart.PowerTCP.Mail.AttachmentStream"/> if possible, otherwise, <see langword="null"/>. </returns>
		internal static global::Dart.PowerTCP.Mail.AttachmentStream Unwrap(AttachmentStream ms)
		{
			// Returns null for a null argument, so callers can pass the result straight to the
			// component.
			return ms != null ? ms._inner : null;
		}

		private AttachmentStream(global::Dart.PowerTCP.Mail.AttachmentStream inner)
		{
			_inner = inner;
		}

		/// <summary>Gets the name of the file associated with the attachment.</summary>
		/// <returns>The file name associated with the attachment.</returns>
		public string FileName
		{
			get
			{
				try { return _inner.FileName; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Saves the attachment to a file. </summary>
		/// <param name="filename">The path of the file to save the attachment to. The path must not exceed the size permitted by the file system, must not be a reserved device name, and must not be .exe, .pif, .scr, .rnd, .vxd, .bat or .cmd for security reasons.</param>
		/// <param name="overwrite">Determines whether files may be overwritten.</param>
		/// <exception cref="UnauthorizedAccessException"><paramref name="overwrite"/> is <see langword="false" /> and the file does not exist.</exception>
		/// <exception cref="ArgumentException"><paramref name="filename"/> is <see langword="null" />, an empty string, or contains invalid characters, or the file name is invalid (e.g., it contains a colon (:) or it has an invalid extension), or is too long. Ensure that the all the components of the path exist and that the combined path and file name string lengths do not exceed 260 characters.</exception>
		/// <exception cref="NotSupportedException"><paramref name="filename"/> is not specified as an absolute path, for example, the path does not include a drive letter.</exception>
		/// <exception cref="IOException">The underlying file system signaled an error, which usually means that <paramref name="filename"/> is invalid.</exception>
		/// <exception cref="ApplicationException">The attachment has not been saved because <paramref name="overwrite"/> is <see langword="false" /> and the file already exists, or was not saved for some other reason.</exception>
		public void Save(string filename, bool overwrite)
		{
			// Only component protocol errors are converted; the file system exceptions listed
			// above pass through unchanged.
			try { _inner.Save(filename, overwrite); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}
	}
}
