/*
 * Sends mail through the Smtp client and lists, downloads and deletes mail through the Pop client,
 * opening a fresh connection for every call. It picks POP messages by UID. Both clients report
 * their progress and trace output back through this service, which raises its own events and
 * writes to loggers. Every failure is logged, counted in metrics and rethrown as UploadError or
 * DownloadError, with a numeric code chosen from the exception type. SetUp stores the settings
 * that every client factory reads, and the constructor calls it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.EmailEngine.Dart;
using LanriNia.Communicator.EmailEngine.MailStore;
using LanriNia.Communicator.EmailEngine.Utilities;
using LanriNia.Communicator.Logging;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.EmailEngine.MailService
{
	public class DartMailService : IMailService
	{
		/// <summary>
		/// Each event starts with an empty handler, so it can be raised without a null check even
		/// when nobody has subscribed.
		/// </summary>
		public event EventHandler<SendReceiveProgressEventArgs> SendReceiveProgressUpdated = (sender, e) => {};
		public event EventHandler<MessageProgressEventArgs> UploadMessageProgressUpdated = (sender, e) => {};
		public event EventHandler<MessageProgressEventArgs> DownloadMessageProgressUpdated = (sender, e) => {};
		public event EventHandler HeadersReceivingStarted = (sender, e) => {};
		private IMailServiceSettings _settings;
		/// <summary>
		/// Set only by CreateSmtp, which SendOneMessage calls before ToDartMessage reads this
		/// field.
		/// </summary>
		private string _messageEncoding;
		/// <summary>
		/// ReceiveAllWithIds resets this flag on entry and checks it after each server message, and
		/// CancelDownload sets it.
		/// </summary>
		private bool _cancelOperation = false;

		public DartMailService(IMailServiceSettings settings)
		{
			SetUp(settings);
		}

		public void SetUp(IMailServiceSettings settings)
		{
			_settings = settings;

			if (!string.IsNullOrEmpty(_settings.POP3Server))
				MetricsManager.LogEmailPopServer(_settings.POP3Server);

			using (new Pop())
			{
			}
		}

		private Smtp CreateSmtp(bool forceUseStartTls)
		{
			// forceUseStartTls overrides the setting: with SMTPUseSSL true and forceUseStartTls
			// true, useSsl is false and Security becomes Tls.
			bool useSsl = _settings.SMTPUseSSL && !forceUseStartTls;

			var result = new Smtp(Logger.Instance.LogEmail)
				{
					Security = useSsl ? Security.Ssl : Security.Tls,
					DnsServerTimeout = 3000,
					Server = _settings.SMTPServer,
					ServerPort = _settings.SMTPPort,
					Username = _settings.UserName,
					Timeout = 45000
				};
			_messageEncoding = _settings.UseShiftJisEncoding ? "Shift-JIS" : "UTF-8";

			if (_settings.SMTPDemandsLogin)
			{
				result.UseAuthentication = true;
				// If login is required, the SMTP credentials come either from the POP3 account or
				// from the SMTP account. If no login is required, only the Username set above
				// stays on the client.
				if (_settings.SMTPLoginUsingPOP3Information)
				{
					result.Username = _settings.POP3Account;
					result.Password = _settings.POP3Password;
				}
				else
				{
					result.Username = _settings.SMTPAccount;
					result.Password = _settings.SMTPPassword;
				}
			}

			// These handlers are attached to each new client, and each client is disposed by the
			// caller's using block.
			result.Progress += SmtpProgress;
			result.Trace += OnSmtpTrace;
			return result;
		}

		private Pop CreatePop()
		{
			var result = new Pop(Logger.Instance.LogEmail)
				{
					AutoGet = MessageSection.None,
					UseAuthentication = true,
					AutoSize = true,
					AutoUid = true,
					DoEvents = true,
					Timeout = 45000,
					AutoLogout = false,
					AutoDelete = !_settings.LeaveCopyOnServer
				};
			// Only SSL is set explicitly here; otherwise the Pop client keeps its own default
			// security.
			if (_settings.POP3UseSSL)
				result.Security = Security.Ssl;

			result.Progress += PopProgress;
			result.Trace += OnPopTrace;

			return result;
		}

		#region Send Messages

		public void SendMessage(Message message)
		{
			try
			{
				SendOneMessage(message);
			}
			catch (ProtocolException ex)
			{
				Logger.Instance.Error(string.Format("Error while sending a message. Exception message:{0}; Stack Trace:{1}", ex.Message, 
				                       ex.StackTrace));
				// The failure is wrapped as an SMTP send UploadError, with its code taken from
				// GetSendMessageErrorCode.
				throw new UploadError(UploadError.UL_ERROR_SOURCES.ERR_SMTP_SEND, GetSendMessageErrorCode(ex));
			}
		}

		/// <summary>
		/// Only the first SSL attempt can set retryWithStarttls. The retry builds its client with
		/// Tls, so it never retries again.
		/// </summary>
		private void SendOneMessage(Message message, bool forceUseStartTls = false)
		{
			bool retryWithStarttls = false;

			using (var smtp = CreateSmtp(forceUseStartTls))
			{
				try
				{
					Logger.Instance.Info(string.Format("Sending message to {0}:{1} with security: {2}", smtp.Server, smtp.ServerPort, smtp.Security));
					var dartMessage = EmailEngine.MailService.DartMailServiceExtensions.ToDartMessage(message, _settings.EmailAddress, _settings.UserName, _messageEncoding);
					smtp.Send(dartMessage);
					MetricsManager.LogEmailSentMessages();
					Logger.Instance.Info("Message sent.");
				}
				catch (InvalidOperationException ex)
				{
					// An InvalidOperationException during an SSL attempt means a StartTLS retry.
					// The same error under Tls is reported like any other failure.
					if (smtp.Security == Security.Ssl)
						retryWithStarttls = true;
					else
					{
						HandleSmtpSendException(ex);
					}
				}
				catch (Exception ex)
				{
					HandleSmtpSendException(ex);
				}
			}

			// The retry runs after the using block, so the first client has been disposed before
			// the second one connects.
			if (retryWithStarttls)
			{
				Logger.Instance.Info("Failed to connect with SSL, retrying with StartTLS.");
				SendOneMessage(message, forceUseStartTls: true);
			}
		}

		/// <summary>
		/// Always throws, so callers never continue past it. This path also records a failure in
		/// metrics.
		/// </summary>
		private static void HandleSmtpSendException(Exception ex)
		{
			int errorCode = GetSendMessageErrorCode(ex);
			Logger.Instance.Error(string.Format("Error while sending a message. Exception message:{0}; Stack Trace:{1}",
				ex.Message, ex.StackTrace));
			MetricsManager.LogEmailSentFailures();
			throw new UploadError(UploadError.UL_ERROR_SOURCES.ERR_SMTP_SEND, errorCode);
		}

		/// <summary>
		/// Messages are sent in order, and the first failure stops the loop, so messages sent
		/// before it stay sent.
		/// </summary>
		public void SendAll(List<Message> messages)
		{
			foreach (Message message in messages)
			{
				SendMessage(message);
			}
		}

		#endregion

		#region Receive Messages

		/// <summary>
		/// Walks every message on the server and fetches only those whose UID is in ids. Each one
		/// is passed to saveMessage before moving on, and the method returns them all. Any
		/// exception becomes a DownloadError, so the list is lost, but messages already given to
		/// saveMessage stay saved.
		/// </summary>
		public List<Message> ReceiveAllWithIds(List<string> ids, Action<Message> saveMessage)
		{
			List<Message> engineMessages = new List<Message>();
			_cancelOperation = false;
			try
			{
				using (Pop pop = CreatePop())
				{
					pop.Login(_settings.POP3Server, _settings.POP3Port, string.Empty, 0, _settings.POP3Account,
					_settings.POP3Password);

					int index = 1;
					foreach (PopMessage message in pop.Messages)
					{
						if (ids.Contains(message.Uid))
						{
							// Progress is counted against ids.Count and starts at 1. For example,
							// with 3 ids the first match reports (3, 1). UIDs that are missing
							// from the server mean the last value stays below the total.
							SendReceiveProgressUpdated(this, new SendReceiveProgressEventArgs(ids.Count, index));
							message.Get();

							var engineMessage = DartMailServiceExtensions.ToEngineMessage(message, _settings.POP3Account);
							engineMessages.Add(engineMessage);
							InvokeHelper.InvokeIfRequiredSynchronously(() => saveMessage(engineMessage));

							index += 1;
							MetricsManager.LogEmailReceivedMessages();
						}
						// Cancellation is checked after every server message, matching or not. A
						// break still reaches Logout and returns the messages received so far.
						if (_cancelOperation)
							break;
					}
					pop.Logout();
				}
			}
			catch (Exception ex)
			{
				int errorCode = GetPopErrorCode(ex);
				Logger.Instance.Error(string.Format("Error while receiving a message. Exception message:{0}; Stack Trace:{1}", ex.Message, 
				                                    ex.StackTrace));
				MetricsManager.LogEmailReceivedFailures();
				throw new DownloadError(DownloadError.DL_ERROR_SOURCES.ERR_POP3_RECEIVE, errorCode, ex);
			}
			return engineMessages;
		}

		/// <summary>
		/// Marks each message whose UID is in ids for deletion in one session. UIDs not on the
		/// server are ignored.
		/// </summary>
		public void RemoveMessagesFromServer(List<string> ids)
		{
			try
			{
				using (Pop pop = CreatePop())
				{
					pop.Login(_settings.POP3Server, _settings.POP3Port, string.Empty, 0, _settings.POP3Account, _settings.POP3Password);
					foreach (PopMessage message in pop.Messages)
					{
						if (ids.Contains(message.Uid))
						{
							message.Delete = true;
						}
					}
					// In POP3, marked deletions take effect when the session ends with QUIT, so
					// the logout must follow the marking loop.
					pop.Logout();
				}
			}
			catch (Exception ex)
			{
				int errorCode = GetPopErrorCode(ex);
				Logger.Instance.Error(string.Format("Error while removing a message. Exception message:{0}; Stack Trace:{1}", ex.Message,
				                                    ex.StackTrace));
				MetricsManager.LogEmailReceivedFailures();
				throw new DownloadError(DownloadError.DL_ERROR_SOURCES.ERR_POP3_DELETE, errorCode);
			}
		}

		private void PopProgress(object sender, PopProgressEventArgs e)
		{
			DownloadMessageProgressUpdated(this, new MessageProgressEventArgs((int) e.Length, (int) e.Position));
		}

		private void SmtpProgress(object sender, ProgressEventArgs e)
		{
			UploadMessageProgressUpdated(this, new MessageProgressEventArgs((int) e.Length, (int) e.Position));
		}
		#endregion

		/// <summary>
		/// HeadersReceivingStarted is raised before connecting, even if login later fails. The
		/// result holds the UIDs of all server messages in server order, and is empty for an empty
		/// mailbox.
		/// </summary>
		public List<string> GetMessageIdList()
		{
			HeadersReceivingStarted(this, EventArgs.Empty);
			var uidList = new List<string>();
			try
			{
				using (Pop pop = CreatePop())
				{
					pop.Login(_settings.POP3Server, _settings.POP3Port, string.Empty, 0, _settings.POP3Account, _settings.POP3Password);
					uidList = pop.Messages.Select(message => message.Uid).ToList();

					pop.Logout();
				}
			}
			catch (Exception ex)
			{
				int errorCode = GetPopErrorCode(ex);
				Logger.Instance.Error(string.Format("Error while downloading message headers. Exception message:{0}; Stack Trace:{1}", ex.Message, 
				                                    ex.StackTrace));
				MetricsManager.LogEmailReceivedFailures();
				throw new DownloadError(DownloadError.DL_ERROR_SOURCES.ERR_POP3_DOWNLOAD_HEADERS, errorCode, ex);
			}
			return uidList;
		}

		/// <summary>
		/// This only affects ReceiveAllWithIds while it is running, because that method clears the
		/// flag when it starts.
		/// </summary>
		public void CancelDownload()
		{
			_cancelOperation = true;
		}

		private void OnPopTrace(object sender, PopTraceEventArgs e)
		{
			PopLogger.Instance.Debug(e.TraceMessage);
		}

		private void OnSmtpTrace(object sender, SmtpTraceEventArgs e)
		{
			SmtpLogger.Instance.Debug(e.TraceMessage);
		}

		/// <summary>
		/// The type checks run in order and the first match wins. ArgumentNullException, being an
		/// ArgumentException, maps to SMTP_MSG_READ_ERROR, and an InvalidOperationException from a
		/// Tls attempt falls through to OTHER_ERROR.
		/// </summary>
		private static int GetSendMessageErrorCode(Exception exception)
		{
			if (exception is ProtocolException)
				return (int) UploadError.UL_ERROR_CODES.SMTP_RESPONSE_PROTOCOL_ERROR;
			if (exception is System.Net.Sockets.SocketException)
				return (int) UploadError.UL_ERROR_CODES.SMTP_CONNECT_ERROR;
			if (exception is System.IO.IOException)
				return (int) UploadError.UL_ERROR_CODES.SMTP_RESPONSE_READ_WRITE_ERROR;
			if (exception is ArgumentException)
				return (int) UploadError.UL_ERROR_CODES.SMTP_MSG_READ_ERROR;
			else
				return (int) UploadError.UL_ERROR_CODES.OTHER_ERROR;
		}

		/// <summary>
		/// The same mapping for POP failures, except that SecurityException is tested first and
		/// gets its own code.
		/// </summary>
		public static int GetPopErrorCode(Exception exception)
		{
			if (exception is System.Security.SecurityException)
				return (int) DownloadError.DL_ERROR_CODES.POP3_SECURE_INFO_ERROR;
			else if (exception is ProtocolException)
				return (int)DownloadError.DL_ERROR_CODES.POP3_RESPONSE_PROTOCOL_ERROR;
			else if (exception is System.Net.Sockets.SocketException)
				return (int)DownloadError.DL_ERROR_CODES.POP3_CONNECT_ERROR;
			else if (exception is System.IO.IOException)
				return (int)DownloadError.DL_ERROR_CODES.POP3_RESPONSE_READ_WRITE_ERROR;
			else if (exception is ArgumentException)
				return (int)DownloadError.DL_ERROR_CODES.POP3_PASSWD_READ_ERROR;
			else
				return (int) DownloadError.DL_ERROR_CODES.OTHER_ERROR;
			
		}
	}
}
