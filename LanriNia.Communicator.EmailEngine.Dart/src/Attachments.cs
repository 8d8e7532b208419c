using System.Collections;
using System.Linq;
using Dart.PowerTCP.Mail;
using ProtocolException = LanriNia.Communicator.EmailEngine.Dart.ProtocolException;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Represents the attachments in a multipart document </summary>
	public class Attachments : IEnumerable
	{
		/// <summary>
		/// Always the live component collection, so Add changes the message it belongs to.
		/// </summary>
		private readonly global::Dart.PowerTCP.Mail.Attachments _inner;

		internal static global::Dart.PowerTCP.Mail.Attachments Unwrap(Attachments attachments)
		{
			return attachments != null ? attachments._inner : null;
		}

		internal static Attachments Wrap(global::Dart.PowerTCP.Mail.Attachments attachments)
		{
			return attachments != null ? new Attachments(attachments) : null;
		}

		private Attachments(global::Dart.PowerTCP.Mail.Attachments inner)
		{
			_inner = inner;
		}

		/// <summary>Adds an attachment to the collection of attached documents, the Attachment try to guess the <see cref="AttachmentStream.FileName"/>.ContentType</summary>
		/// <param name="path">The path of the file to add to the collection.</param>
		/// <returns>The number of items in the collection after the new attachment was appended.</returns>
		/// <exception cref="System.IO.FileNotFoundException">The file path and name was not found.</exception>
		/// <exception cref="UnauthorizedAccessException"><paramref name="path"/> specified a directory, or the caller does not have the required permissions.</exception>
		/// <exception cref="DirectoryNotFoundException">The path specified was a directory.</exception>
		/// <exception cref="IOException">An I/O error, such as specifying FileMode.CreateNew when the file specified by path already exists, occurred. -or-The system is running Windows 98 or Windows 98 Second Edition and <see cref="global::Dart.PowerTCP.Mail.FileAccess"/> is set to <see cref="FileAccess.WriteOnly"/>.-or-The stream has been closed. </exception>
		/// <exception cref="ArgumentException"><paramref name="path"/> is <see langword="null" />, a zero-length string (""), or contains invalid characters such as ", &lt;, (greater than), a tab, and |.</exception>
		/// <exception cref="NotSupportedException"><paramref name="path"/> is not specified as an absolute path, for example, the path does not include a drive letter.</exception>
		public int Add(string path)
		{
			// The file is read by the component; file system exceptions are not converted.
			try { return _inner.Add(path); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Gets an enumerator for the <see cref="Attachments"/> type. </summary>
		/// <returns>A <see cref="IEnumerator"/> object that enumerates the elements of this type.</returns>
		public IEnumerator GetEnumerator()
		{
			// Each item is wrapped as it is enumerated; a ProtocolException thrown during MoveNext
			// is not converted.
			try { return _inner.Cast<object>().Select(o => AttachmentStream.Wrap((global::Dart.PowerTCP.Mail.AttachmentStream)o)).GetEnumerator(); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}
	}
}
