/*
 * A one-shot device state that sends a batch of outgoing SMS messages and then returns to idle.
 * The constructor copies the messages and registers a timer. The first tick unregisters it, runs
 * DoSend and raises the send-result event with one success flag per message, then switches to
 * GSMDeviceIdleState in finally. DoSend chooses single-part or multi-part sending for each
 * message, and both compose PDUs for SendPDU. SendPDU runs the two send command steps and waits
 * five seconds when told more sending follows.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.PDU;
using LanriNia.Communicator.GSM.Properties;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;


namespace LanriNia.Communicator.GSM.GSMDevice
{
	/// <summary>
	/// State where messages are sent
	/// </summary>
	internal class GSMDeviceSendingMessagesState : GSMDeviceState
	{
        /// <summary>
        /// This id is passed back unchanged with the send-result event.
        /// </summary>
        private readonly int _id = -1;

        private readonly List<UserOriginatedSMSMessage> _messagesToSend;
        private readonly int _timerID = -1;
        private const int PrimaryInterval = 1;
        
		internal GSMDeviceSendingMessagesState(IGSMDeviceContext context, int id, params UserOriginatedSMSMessage[] messages)
            : base(context)
        {

            _id = id;
            _messagesToSend = new List<UserOriginatedSMSMessage>();
            // The messages are copied into a new list, so later changes to the caller's array do
            // not alter the batch.
            _messagesToSend.AddRange(messages);
            
            _timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_doSend_OnTick), TimeSpan.FromMilliseconds(PrimaryInterval));


        }

        ~GSMDeviceSendingMessagesState()
        {
        }

        protected override void Cleanup()
        {
            TimerFactory.Instance.MultiTimer.Unregister(_timerID);
        }

		internal override GSMDeviceStateType StateType
        {
            get
            {
                return GSMDeviceStateType.SendingMessages;
            }
        }

		internal override bool Connected
		{
			get
			{
				return true;
			}
		}
        internal override bool Idle
        {
            get
            {
                return false;
            }
        }

        private void _doSend_OnTick()
        {
            IGSMDeviceContext context = Context;
            try
            {
                // Unregistering first makes this tick run only once.
                TimerFactory.Instance.MultiTimer.Unregister(_timerID);

                bool[] status = DoSend();
                
                context.RaiseSendResultEvent(_id, status);
            }
            catch (NullReferenceException)
            {
            }
            finally
            {
                // transit to idle state
                if (Context != null)
                {
                    // The move to idle sits in finally, so it also happens after a swallowed
                    // NullReferenceException or any other exception.
                    Context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(Context));
                }
            }

        }

        private bool SendPDU(string pdu, bool moreMessagesToSend)
        {
            try
            {
                // step 1
                var cmd1 = new SendMessageStep1Command
                {
                    Pdu = pdu
                };
                
                // Step 1's output is discarded; only step 2's result decides success.
                cmd1.Execute(Context.Terminal);

                // step 2
                var cmd2 = new SendMessageStep2Command();
                cmd2.PDU = pdu;
                var output = cmd2.Execute(Context.Terminal);

                if (moreMessagesToSend)
                {
                    // When more sending follows, the five second pause comes after this PDU has
                    // been sent.
                    FormTimerThreading.Delay(TimeSpan.FromMilliseconds(5000));
                }
                // Success means step 2 reported OK. A NullReferenceException returns false, and
                // other exceptions are logged and rethrown.
                return output.Result == ATCommandOutputResult.OK;
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception e)
            {
                LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.SendPDU",
                "Exception", e.Message, LogLevel.Error);
                throw e;
            }
            return false;
        }


        private bool SendMultiPartMessage(UserOriginatedSMSMessage message, bool moreMessagesToSend)
        {
            try
            {
                // All parts of this message share one reference, and the parts are numbered 1 to
                // partCount.
                byte messageConcatReference = Settings.Default.NewConcatenationID();
                // The cast to byte keeps only the low eight bits of the part count.
                byte partCount = (byte)message.SevenBitEncodedText.MessagePartCount;
                bool failure = false;

                for (byte i = 0; i < partCount; i++)
                {
                    moreMessagesToSend = moreMessagesToSend || (i < partCount - 1);

                    string pdu = PDUCreator.ComposePDUSubmit(
                        false, // TP-RP
                        message.SevenBitEncodedText, // TP-UD
                        false, // TP-SRR true = get status report
                        0x00, // TP-VP (data type)
                        message.PhoneNumber,
                        messageConcatReference,
                        partCount,
                        (byte)(i + 1));

                    // A failed part does not stop the loop; the remaining parts are still sent.
                    if (!SendPDU(pdu, moreMessagesToSend))
                    {
                        // Once failure is set it stays true, so the logged success for later parts
                        // and the return value report whether any part has failed so far.
                        failure = true;
                    }
                    // The logged part number is the zero-based i, while the PDU carries i + 1.
                    LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.SendMultiPartMessage",
                    "Message Part Sendt", 
                    string.Format("Message part {0} of {1} - success: {2}", i, partCount, !failure), 
                    LogLevel.Minor);
                }


                return !failure;
            }
            catch (Exception e)
            {
                LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.SendMultiPartMessage",
                    e.Message,
                    e.StackTrace,
                    LogLevel.Error);
            }
            return false;
        }
        private bool SendSinglePartMessage(UserOriginatedSMSMessage message, bool moreMessagesToSend)
        {
            try
            {
                // A single part is sent with reference 0, part count 1 and part number 1.
                string pdu = PDUCreator.ComposePDUSubmit(
                        false, // TP-RP
                        message.SevenBitEncodedText, // TP-UD,
                        false,
                        // TP-SRR true = get status report
                        // TP-VP (data type)
                        0x00,
                        message.PhoneNumber,
                        0,
                        1,
                        1);

                bool result = SendPDU(pdu, moreMessagesToSend);
                
                LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.DoSend",
    "Single Message Part Sendt", string.Format("success: {0}", result), LogLevel.Minor);

                return result;
            }
            catch (Exception e)
            {
                LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.SendSinglePartMessage",
                            e.Message,
                            e.StackTrace,
                            LogLevel.Error);
            }
            return false;
        }
        

		private bool[] DoSend()
        {
            
            // Each entry starts false, so a message never reached because of an exception stays
            // marked as failed.
            bool[] result = new bool[_messagesToSend.Count];
            for (int i = 0; i < _messagesToSend.Count; i++)
            {
                result[i] = false;
            }
            
            try
            {

                // send messages
                for (int i = 0; i < _messagesToSend.Count; i++)
                {
                    // This is true for every message but the last. It is passed down to decide
                    // whether SendPDU pauses after a PDU.
                    bool moreMessagesToSend = i < _messagesToSend.Count - 1;

                    // The timestamp is set as each message is about to be sent.
                    _messagesToSend[i].TimeStamp = DateTime.Now;

                    if (_messagesToSend[i].SevenBitEncodedText.MessagePartCount > 1)
                    {
                        result[i] = SendMultiPartMessage(_messagesToSend[i], moreMessagesToSend);
                    }
                    else
                    {
                        result[i] = SendSinglePartMessage(_messagesToSend[i], moreMessagesToSend);
                    }
                }

            }
            catch (Exception e)
            {
				LogFactory.RaiseLogEvent("GSMDeviceSendingMessagesState.DoSend", e.Message, e.StackTrace, LogLevel.Error);
            }
            return result;
        }

		public override string ToString()
		{
			return ("Sending Messages");
		}
	}
}
