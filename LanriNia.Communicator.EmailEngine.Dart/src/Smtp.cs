using System;
using System.Security;
using Dart.PowerTCP.Mail;

namespace LanriNia.Communicator.EmailEngine.Dart
{
	/// <summary>Provides operations to connect to a Simple Mail Transport Protocol (SMTP) server and send email. </summary>
	public class Smtp : IDisposable
	{
		private global::Dart.PowerTCP.Mail.Smtp _smtp;

		private bool _disposed;

		/// <summary>
		/// Changed only with Interlocked.CompareExchange in the Trace accessors, so concurrent
		/// subscribers cannot lose each other's handlers.
		/// </summary>
		private SmtpTraceEventHandler _TraceEvent;

		private SmtpProgressEventHandler _ProgressEvent;

		/// <summary>Raised on each SMTP trace event.</summary>
		public event SmtpTraceEventHandler Trace
		{
			add
			{
				SmtpTraceEventHandler traceHandler;
				// Lock-free update: retry until no other thread replaced the delegate between the
				// read and the exchange.
				var current = _TraceEvent;
				do
				{
					traceHandler = current;
					var combined = (SmtpTraceEventHandler)Delegate.Combine(traceHandler, value);
					// CompareExchange returns the value that was in the field; when it differs
					// from traceHandler, another thread won the race and the loop runs again on
					// the new value.
					current = System.Threading.Interlocked.CompareExchange(ref _TraceEvent, combined, traceHandler);
				} while (current != traceHandler);
			}
			remove
			{
				SmtpTraceEventHandler traceHandler;
				var current = _TraceEvent;
				do
				{
					traceHandler = current;
					var removed = (SmtpTraceEventHandler)Delegate.Remove(traceHandler, value);
					// Removing a handler that was never added leaves the delegate unchanged and
					// the loop ends after one pass.
					current = System.Threading.Interlocked.CompareExchange(ref _TraceEvent, removed, traceHandler);
				} while (current != traceHandler);
			}
		}

		/// <summary>Initializes a new instance of the <see cref="Smtp"/> class. </summary>
		/// <param name="enableLogging"><see langword="true"/> to enable logging, otherwise <see langword="false"/>. </param>
		public Smtp(bool enableLogging)
		{
			try
			{
				_smtp = new global::Dart.PowerTCP.Mail.Smtp();
				// Progress is always forwarded, while Trace is forwarded only when logging is
				// enabled.
				_smtp.Progress += (s, e) => FireProgress(s, new ProgressEventArgs(e));
				_smtp.CertificateReceived += OnCertificateReceived;

				// With logging off, Trace subscribers are kept but never called.
				if (enableLogging)
					_smtp.Trace += (s, e) => FireTrace(s, new SmtpTraceEventArgs(e));
			}
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>
		/// A certificate the component already accepted is left alone; any other is refused.
		/// </summary>
		void OnCertificateReceived(object sender, CertificateReceivedEventArgs e)
		{
			if (e.Accept)
				return;
			
			// Throwing from the handler aborts the handshake with SecurityException, which is not
			// converted to ProtocolException.
			throw new SecurityException("Certificate is not valid");
		}

		void FireTrace(object s, SmtpTraceEventArgs e)
		{
			// The field is read twice; a handler removed between the check and the call can leave
			// it null.
			if (_TraceEvent != null)
				_TraceEvent.Invoke(s, e);
		}

		void FireProgress(object s, ProgressEventArgs e)
		{
			if (_ProgressEvent != null)
				_ProgressEvent.Invoke(s, e);
		}

		/// <summary>Gets or sets a value indicating how long to wait for a DNS server to respond. The lower this value is, the quicker email sends will fail when there is a problem with a DNS server. Conversely, the higher this value is, the greater the likelihood that email sends will succeed overall. However, the downside to setting this value too high is that individual user experience (wait time before failure) will tend to suffer as a result, and may also affect the performance of websites if a websites and email are hosted together. </summary>
		/// <returns>The time, in milliseconds, to wait for a response from a DNS server before failing and attempting to move on.</returns>
		public int DnsServerTimeout
		{
			get 
			{
				try { return _smtp.DnsServerTimeout; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.DnsServerTimeout = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the server on which smtp is to connect to. </summary>
		/// <returns>The SMTP server on which smtp is to connect to.</returns>
		public string Server
		{
			get
			{
				try { return _smtp.Server; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.Server = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the port on which to connect. </summary>
		/// <returns>The port on which to connect; the default value is 25.</returns>
		public int ServerPort
		{
			get
			{
				try { return _smtp.ServerPort; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.ServerPort = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the username to use to log in to the SMTP server. </summary>
		/// <returns>The username to use to log in to the SMTP server.</returns>
		public string Username
		{
			get
			{
				try { return _smtp.Username; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.Username = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the name different from the host name to use as the identification string to give to the SMTP server during the connection dialogue. </summary>
		/// <returns>The name different from the host name to use as the identification string to give to the SMTP server during the connection dialogue.</returns>
		/// <exception cref="InvalidOperationException">HelloName was set while a connection was still open.</exception>
		public string HelloName
		{
			get
			{
				try { return _smtp.HelloName; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.HelloName = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets a length of time in milliseconds after which a synchronous <see cref="Send(MessageStream)"/> attempt should terminate if it has not returned. This value overrides the socket's <see cref="ConnectionBase.Timeout"/>, if any.</summary>
		/// <returns>The time-out value, in milliseconds. The default value is 0, which indicates an infinite time-out period.</returns>
		public int Timeout
		{
			get
			{
				try { return _smtp.Timeout; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.Timeout = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the specified security level and algorithm to use for communication with the <see cref="Smtp"/> server.</summary>
		/// <returns>Use one of the <seealso cref="Security"/> member values to set the type of SSL security to be used. The default value is <see cref="Security.None"/>, which means to use no SSL security.</returns>
		public Security Security
		{
			get
			{
				try { return (Security)_smtp.Security; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.Security = (SecurityMode)value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets a value indicating whether to use authentication when logging into the SMTP server. </summary>
		/// <returns><see langword="true"/> if username and password should be sent to the server; otherwise, <see langword="false"/>. </returns>
		public bool UseAuthentication
		{
			get
			{
				try { return _smtp.UseAuthentication; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.UseAuthentication = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Gets or sets the password of the user name to use to log in into the SMTP server.</summary>
		/// <returns>The password to use to log in into the SMTP server.</returns>
		public string Password
		{
			get
			{
				try { return _smtp.Password; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
			set
			{
				try { _smtp.Password = value; }
				catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
			}
		}

		/// <summary>Raised periodically during an <see cref="Send(MessageStream)"/>, indicating data send progress.</summary>
		public event SmtpProgressEventHandler Progress
		{
			add
			{
				SmtpProgressEventHandler progressHandler;
				// Same lock-free retry loop as Trace, on the progress delegate.
				var current = _ProgressEvent;
				do
				{
					progressHandler = current;
					var combined = (SmtpProgressEventHandler)Delegate.Combine(progressHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _ProgressEvent, combined, progressHandler);
				} while (current != progressHandler);
			}
			remove
			{
				SmtpProgressEventHandler progressHandler;
				var current = _ProgressEvent;
				do
				{
					progressHandler = current;
					var removed = (SmtpProgressEventHandler)Delegate.Remove(progressHandler, value);
					current = System.Threading.Interlocked.CompareExchange(ref _ProgressEvent, removed, progressHandler);
				} while (current != progressHandler);
			}
		}

		/// <summary>Sends a message and returns a <see cref="SmtpResult"/> status code upon completion. </summary>
		/// <param name="ms">The <see cref="MessageStream"/> to send.</param>
		public SmtpResult Send(MessageStream ms)
		{
			// A null message unwraps to null and is passed to the component.
			try { return SmtpResult.Wrap(_smtp.Send(MessageStream.Unwrap(ms))); }
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex) { throw new ProtocolException(ex); }
		}

		/// <summary>Closes the connection and releases resources associated with this instance.</summary>
		public void Close()
		{
			try
			{
				// Bounds the wait for the closing exchange to one second, and stays set if the
				// instance is reused.
				_smtp.Timeout = 1000;
				_smtp.Close();
			}
			catch (global::Dart.PowerTCP.Mail.ProtocolException ex)
			{
				throw new ProtocolException(ex);
			}
			catch (Exception)
			{
				// Any other error falls back to closing the raw connection, so Close does not
				// throw for it.
				_smtp.Connection.Close();
			}
		}

		void Dispose(bool disposing)
		{
			if (!_disposed)
			{
				if (disposing)
				{
					if (_smtp != null)
					{
						// Progress handlers are dropped before closing so none run during
						// shutdown; Trace handlers are kept.
						_ProgressEvent = null;
						// A ProtocolException from Close escapes Dispose, and then _disposed stays
						// false and the component is not disposed.
						Close();
						_smtp.Dispose();
					}

					// After disposal every member throws NullReferenceException, because _smtp is
					// null.
					_smtp = null;
				}
				_disposed = true;
			}
		}

		/// <summary>
		/// Close the connection and release resources associated with this instance.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			// The class has no finalizer, so this call has no effect here.
			GC.SuppressFinalize(this);
		}
	}
}
