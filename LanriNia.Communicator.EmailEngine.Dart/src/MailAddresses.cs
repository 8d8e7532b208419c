using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>For internal use only. </summary>
	/// <remarks><c>MailAddress</c>'s are maintained in the <see cref="MailAddresses"/> list, which is exposed through the <c>From</c>, <c>To</c>, <c>ReplyTo</c>, <c>CC</c>, <c>BCC</c> and <c>ResentTo</c> properties of a <see cref="MessageStream"/>. Most users will not use the <c>MailAddress</c> class, and can perform all the necessary operations on mail addresses by using techniques that are described under <see cref="MailAddresses"/>. </remarks>
	public class MailAddresses : IEnumerable
	{
		/// <summary>
		/// When the string constructor runs, the parameterless constructor first creates an empty
		/// list and then this field is replaced.
		/// </summary>
		private readonly global::Dart.PowerTCP.Mail.MailAddresses _inner;

		internal static MailAddresses Wrap(global::Dart.PowerTCP.Mail.MailAddresses ma)
		{
			return ma != null ? new MailAddresses(ma) : null;
		}

		internal static global::Dart.PowerTCP.Mail.MailAddresses Unwrap(MailAddresses ma)
		{
			return ma != null ? ma._inner : null;
		}

		private MailAddresses(global::Dart.PowerTCP.Mail.MailAddresses ma)
		{
			_inner = ma;
		}

		/// <summary>Creates an object with a list of <see cref="MailAddress"/> objects. </summary>
		/// <param name="addresses"> A string containing one or more email addresses.</param>
		/// <exception cref="ProtocolException"> addresses is a malformed string.</exception>
		public MailAddresses(string addresses)
			: this()
		{
			// Replaces the empty list made by this(); the addresses are parsed here.
			try { _inner = new global::Dart.PowerTCP.Mail.MailAddresses(addresses); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Initializes a new instance of the <see cref="MailAddresses"/> class. </summary>
		public MailAddresses()
		{
			try { _inner = new global::Dart.PowerTCP.Mail.MailAddresses(); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Gets an enumerator for the <see cref="MailAddresses"/> type. </summary>
		/// <returns>A <see cref="IEnumerator"/> object that enumerates the elements of this type.</returns>
		public IEnumerator GetEnumerator()
		{
			// Addresses come back with no encoder, so Friendly set through them is stored
			// unencoded.
			try{ return _inner.Cast<object>().Select(o => MailAddress.Wrap((global::Dart.PowerTCP.Mail.MailAddress) o)).GetEnumerator(); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>
		/// Adds the specified address to the <see cref="MailAddresses"/>.
		/// </summary>
		/// <param name="a">A <see cref="MailAddress"/> instance that encapsulates a mail address.</param>
		/// <exception cref="ProtocolException"> The string is an invalid value or is null.</exception>
		public void Add([SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", Justification = "Intended behaviour")] MailAddress a)
		{
			// A null argument unwraps to null and the component decides how to reject it.
			try { _inner.Add(MailAddress.Unwrap(a)); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}
	}
}
