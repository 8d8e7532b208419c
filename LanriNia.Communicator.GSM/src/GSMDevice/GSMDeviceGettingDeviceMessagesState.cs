/*
 * A one-shot device state that reads received messages from the device's storage and then returns
 * to idle. The constructor registers a timer. The first tick unregisters it, collects messages
 * through DoGetDeviceMessages, counts messages across all first-storage memories, switches the
 * context to GSMDeviceIdleState and raises the got-messages event with the request id. Reading
 * uses the combined MT memory when allowed, otherwise ME and then SM. Every read selects its
 * memory first, because listing works on the currently selected first storage.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.GSM.ATLib;
using LanriNia.Communicator.GSM.PDU;
using LanriNia.Communicator.GSM.Terminal;
using LanriNia.Communicator.GSMContracts;
using LanriNia.Communicator.GSMContracts.Utils;


namespace LanriNia.Communicator.GSM.GSMDevice
{
    /// <summary>
    /// State for getting Messages from the device
    /// </summary>
    internal class GSMDeviceGettingDeviceMessagesState : GSMDeviceState
    {
        int _id;

        /// <summary>
        /// Holds the handle returned by Register; both Cleanup and the first tick unregister it.
        /// </summary>
        private int _timerID = -1;
        private const int PrimaryInterval = 1;
        
        internal GSMDeviceGettingDeviceMessagesState(IGSMDeviceContext context, int id)
            : base(context)
        {
            _id = id;

            // A 1 ms interval starts the work almost at once, from the timer rather than inside
            // the constructor.
            _timerID = TimerFactory.Instance.MultiTimer.Register(new OnTickHandler(_doOperation_OnTick), TimeSpan.FromMilliseconds(PrimaryInterval));

        }
        ~GSMDeviceGettingDeviceMessagesState()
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
                return GSMDeviceStateType.GettingMessages;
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

        
        private void _doOperation_OnTick()
        {
            // A NullReferenceException anywhere in this block is swallowed, and then neither the
            // state change nor the event happens.
            try
            {
                // Unregistering first makes the tick run only once, even though the reads below
                // take many device round trips.
                TimerFactory.Instance.MultiTimer.Unregister(_timerID);


                var deviceMessages = DoGetDeviceMessages();
                
                // An empty array makes the count cover every memory the device supports for the
                // first storage, not only those read above.
                int messagesInMemory = Context.GSMDeviceMemories
                    .GetMessageCountInMemory1Memories(Context.Terminal, new string[0]);

                // transit to idle state
                IGSMDeviceContext context = Context;
                context.ChangeGSMDeviceState(this, new GSMDeviceIdleState(context));

                // now raise event (which will in a receiver start another state)
                context.RaiseGotMessagesEvent(_id, deviceMessages, messagesInMemory);
            }
            catch (NullReferenceException)
            {
            }
        }

        internal List<SMSMessagePart> DoGetDeviceMessages()
        {
            List<SMSMessagePart> list = new List<SMSMessagePart>();

            try
            {
                // For these Sierra models, messages are read through ME and SM even when MT is
                // listed.
                bool mtMemoryIsblacklisted = IsSierraCardWithNoMTMemory();

                if (Context.GSMDeviceMemories.SupportsMemory1(GSMDeviceMemories.MemoryMT) && !mtMemoryIsblacklisted)
                {
                    // if storage supports MT (a concatenated memory of ME and SM) use this storage
                    Context.GSMDeviceMemories.SetAndUpdateMemory1(Context.Terminal, GSMDeviceMemories.MemoryMT);
                    // The memory must be selected before listing, because the list commands read
                    // whichever first storage is current.
                    list.AddRange(GetDeviceMessagesInCurrentMemory());

                    foreach (SMSMessagePart part in list)
                    {
                        // Each part is tagged with the device serial number and the memory it was
                        // read from.
                        part.DeviceID = Context.GSMDeviceInfo.SerialNumber;
                        part.Memory = GSMDeviceMemories.MemoryMT;
                    }
                }
                else
                {
                    // if storage is not MT, get SMSMessageParts from ME..
                    if (Context.GSMDeviceMemories.SupportsMemory1(GSMDeviceMemories.MemoryME))
                    {
                        Context.GSMDeviceMemories.SetAndUpdateMemory1(Context.Terminal, GSMDeviceMemories.MemoryME);
                        var meMessages = GetDeviceMessagesInCurrentMemory();

                        foreach (SMSMessagePart part in meMessages)
                        {
                            part.DeviceID = Context.GSMDeviceInfo.SerialNumber;
                            part.Memory = GSMDeviceMemories.MemoryME;
                        }
                        list.AddRange(meMessages);
                    }
                    // ..and SM
                    if (Context.GSMDeviceMemories.SupportsMemory1(GSMDeviceMemories.MemorySM))
                    {
                        Context.GSMDeviceMemories.SetAndUpdateMemory1(Context.Terminal, GSMDeviceMemories.MemorySM);
                        var smMessages = GetDeviceMessagesInCurrentMemory();

                        foreach (SMSMessagePart part in smMessages)
                        {
                            part.DeviceID = Context.GSMDeviceInfo.SerialNumber;
                            part.Memory = GSMDeviceMemories.MemorySM;
                        }
                        list.AddRange(smMessages);
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            // If a NullReferenceException stops the reads, the messages collected up to that point
            // are still returned.
            return list;
        }

        private bool IsSierraCardWithNoMTMemory()
        {
            // Matching ignores case and works by prefix, so manufacturer "Sierra Wireless" with
            // model "MC8790V" returns true.
            if (Context.GSMDeviceInfo.Manufacturer.ToLower().StartsWith("sierra"))
            {
                if (Context.GSMDeviceInfo.Model.ToLower().StartsWith("aircard 319u"))
                {
                    return true;
                }
                if (Context.GSMDeviceInfo.Model.ToLower().StartsWith("mc8790"))
                {
                    return true;
                }
            }
            return false;
        }

        private List<SMSMessagePart> GetDeviceMessagesInCurrentMemory()
        {
            List<SMSMessagePart> list = new List<SMSMessagePart>();

            try
            {
                GetSupportedListMessagesFiltersCommand cmd = new GetSupportedListMessagesFiltersCommand();

                var result = cmd.Execute(Context.Terminal);

                // When the device supports both received filters, it makes two listings, one per
                // filter, and only received read and received unread parts come back.
                if (result.Response.Supports(MessageStatus.RecRead) && 
                    result.Response.Supports(MessageStatus.RecUnread))
                {
                    ListMessagesCommand cmd2 = new ListMessagesCommand();
                    cmd2.Filter = MessageStatus.RecRead;

                    var res2 = cmd2.Execute(Context.Terminal);
                    list.AddRange(res2.Response.Messages);

                    cmd2.Filter = MessageStatus.RecUnread;
                    var res3 = cmd2.Execute(Context.Terminal);
                    list.AddRange(res3.Response.Messages);
                }
                else
                {
                    // Otherwise one listing of all messages is made and filtered here, which drops
                    // parts with any other status.
                    ListMessagesCommand cmd2 = new ListMessagesCommand();
                    cmd2.Filter = MessageStatus.All;

                    var res2 = cmd2.Execute(Context.Terminal);
                    foreach (SMSMessagePart part in res2.Response.Messages)
                    {
                        if (part.MemoryMessageStatus == MessageStatus.RecRead || part.MemoryMessageStatus == MessageStatus.RecUnread)
                        {
                            list.Add(part);
                        }
                    }
                }
            }
            catch (NullReferenceException)
            {
            }

            // A NullReferenceException returns whatever was collected before it was thrown.
            return list;
        }

        public override string ToString()
        {
            return ("Getting Device Messages");
        }
    }
}
