/*
 * Wraps the Dart PowerTCP Mail POP component behind this assembly's own types, so that callers
 * never handle the library's classes or exceptions directly. Every Pop property and method
 * forwards to the single inner _pop instance and rethrows the library's ProtocolException as this
 * namespace's ProtocolException. The local enums are converted to the library's enums by plain
 * numeric casts. The library's Progress and, optionally, Trace events are re-raised through the
 * wrapper's own events. Dispose releases the inner component and sets it to null, so no member may
 * be used afterwards.
 */
namespace LanriNia.Communicator.EmailEngine.Dart
{
	using System;
	using System.Linq;
	using System.Security;
	using global::Dart.PowerTCP.Mail;

	/// <summary>
	/// The Security property casts these values to the library's SecurityMode by number. Ssl and
	/// Tls share the values of Implicit and Explicit, so a value read back cannot tell an alias
	/// from its name.
	/// </summary>
	public enum Security
	{
		None = 0,
		Implicit = 1,
		Explicit = 2,
		ExplicitOptional = 3,
		Ssl = Implicit,
		Tls = Explicit,
	}
	/// <summary>
	/// The AutoGet property casts these values to the library's SectionFetch by number, so each
	/// number here must match the library's value for that section.
	/// </summary>
	public enum MessageSection
	{
		None = 0,	
		Header = 1,
		Complete = 2
	}
	public delegate void PopProgressEventHandler(object sender, PopProgressEventArgs e);
	public delegate void PopTraceEventHandler(object sender, PopTraceEventArgs e);
	/// <summary>
	/// Presents the library's stream collection as a non-generic sequence of wrapped MessageStream
	/// objects.
	/// </summary>
	public class MessageStreams : System.Collections.IEnumerable
	{
		private readonly global::Dart.PowerTCP.Mail.MessageStreams _inner;

		internal static MessageStreams Wrap(global::Dart.PowerTCP.Mail.MessageStreams ms)
		{
			// A null library collection yields null rather than an empty wrapper.
			return ms != null ? new MessageStreams(ms) : null;
		}

		internal static global::Dart.PowerTCP.Mail.MessageStreams Unwrap(MessageStreams ms)
		{
			return ms != null ? ms._inner : null;
		}

		private MessageStreams(global::Dart.PowerTCP.Mail.MessageStreams inner)
		{
			_inner = inner;
		}

		public System.Collections.IEnumerator GetEnumerator()
		{
			try
			{
				// The query is lazy, so the cast and MessageStream.Wrap run as the caller
				// iterates, after this method has returned and outside this try block.
				return (
					from object o in _inner
						select MessageStream.Wrap((global::Dart.PowerTCP.Mail.MessageStream)o)).GetEnumerator();
			}
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			{
				throw new ProtocolException(ex);
			}
		}
	}


    public class Pop: IDisposable
    {
	    private global::Dart.PowerTCP.Mail.Pop _pop;

	    public event PopProgressEventHandler Progress;
	    public event PopTraceEventHandler Trace;

	    /// <summary>
	    /// Subscribes to Progress and certificate checks only; Trace is never forwarded from an
	    /// instance made this way.
	    /// </summary>
	    public Pop()
	    {
		    _pop = new global::Dart.PowerTCP.Mail.Pop();
		    // The sender passed on is the library component, not this wrapper, and each library
		    // args object is wrapped anew.
		    _pop.Progress += (s, e) => FireProgress(s, new PopProgressEventArgs(e));
		    _pop.CertificateReceived += PopCertificateReceived;
	    }

	    public Pop(bool enableLogging)
	    {
		    _pop = new global::Dart.PowerTCP.Mail.Pop();
		    _pop.Progress += (s, e) => FireProgress(s, new PopProgressEventArgs(e));
		    _pop.CertificateReceived += PopCertificateReceived;
		    // Trace forwarding is fixed at construction; no member here subscribes to it later.
		    if(enableLogging)
			    _pop.Trace += (s, e) => FireTrace(s, new PopTraceEventArgs(e));
	    }

	    public MessageSection AutoGet
	    {
		    get
		    {
			    try
			    {
				    return (MessageSection)_pop.AutoGet;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    // A numeric cast: Header (1) becomes the SectionFetch member whose value is 1,
				    // whatever that member is named.
				    _pop.AutoGet = (SectionFetch)value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool UseAuthentication
	    {
		    get
		    {
			    try
			    {
				    return _pop.UseAuthentication;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.UseAuthentication = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool AutoSize
	    {
		    get
		    {
			    try
			    {
				    return _pop.AutoSize;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.AutoSize = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool AutoUid
	    {
		    get
		    {
			    try
			    {
				    return _pop.AutoUid;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.AutoUid = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool DoEvents
	    {
		    get
		    {
			    try
			    {
				    return _pop.DoEvents;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.DoEvents = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public int Timeout
	    {
		    get
		    {
			    try
			    {
				    return _pop.Timeout;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.Timeout = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool AutoLogout
	    {
		    get
		    {
			    try
			    {
				    return _pop.AutoLogout;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.AutoLogout = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public bool AutoDelete
	    {
		    get
		    {
			    try
			    {
				    return _pop.AutoDelete;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.AutoDelete = value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    public Security Security
	    {
		    get
		    {
			    try
			    {
				    return (Security)_pop.Security;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
		    set
		    {
			    try
			    {
				    _pop.Security = (SecurityMode)value;
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }

	    #region Methods

	    /// <summary>
	    /// Forwards directly to the component, which performs both the connect and the
	    /// authentication in this one call.
	    /// </summary>
	    public void Login(string server, int serverPort, string client, int clientPort, string username, string password)
	    {
		    try
		    {
			    _pop.Login(server, serverPort, client, clientPort, username, password);
		    }
		    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
		    {
				throw new ProtocolException(ex);
		    }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Rethrows the innermost exception, so callers see the underlying error rather
                // than the reflection wrapper.
                throw ex.GetBaseException();
            }
	    }

	    public void Logout()
	    {
		    try
		    {
                // The shortened timeout stays on the component after this call, so Timeout reads
                // 1000 afterwards unless it is set again.
                _pop.Timeout = 1000;
			    _pop.Logout();
		    }
		    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
		    {
				throw new ProtocolException(ex);
		    }
            catch (Exception)
            {
                _pop.Connection.Close();
            }
	    }

	    public PopMessage[] Messages
	    {
		    get
		    {
			    try
			    {
				    // Each read builds a new array of new wrappers, so repeated reads re-query the
				    // component and are not reference-equal.
				    return _pop.Messages.Select<global::Dart.PowerTCP.Mail.PopMessage, PopMessage>(PopMessage.Wrap).ToArray<PopMessage>();
			    }
			    catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			    {
					throw new ProtocolException(ex);
			    }
		    }
	    }



	    #endregion

	    #region Events

	    private void FireProgress(object s, PopProgressEventArgs e)
	    {
		    // With no subscribers, library progress notifications are dropped silently.
		    if(Progress != null)
			    Progress(s, e);
	    }

	    private void FireTrace(object s, PopTraceEventArgs e)
	    {
		    if(Trace != null)
			    Trace(s, e);
	    }

	    #endregion

	    #region Certificate Handling

	    /// <summary>
	    /// A certificate the component already rejected is never accepted; login fails with a
	    /// SecurityException.
	    /// </summary>
	    private void PopCertificateReceived(object sender, global::Dart.PowerTCP.Mail.CertificateReceivedEventArgs e)
	    {
		    // The handler only turns a rejection into an exception and never sets Accept itself,
		    // so the component's own decision stands.
		    if (!e.Accept)
		    {
			    throw new System.Security.SecurityException("Certificate is not valid");
		    }
	    }

	    #endregion

	    #region Dispose

	    private bool disposed;

	    /// <summary>
	    /// The disposed flag makes repeated calls no-ops. When disposing is false, only the flag is
	    /// set and the inner component is left untouched.
	    /// </summary>
	    private void Dispose(bool disposing)
	    {
		    if (!this.disposed)
		    {
			    if (disposing)
			    {
				    if (_pop != null)
				    {
					    // Only Progress subscribers are cleared; Trace subscribers stay attached
					    // to the wrapper.
					    Progress = null;
					    _pop.Dispose();
				    }
                    _pop = null;
			    }
			    disposed = true;
		    }
	    }
	    public void Dispose()
	    {
		    Dispose(true);
		    GC.SuppressFinalize(this);
	    }
	    #endregion
    }
}
