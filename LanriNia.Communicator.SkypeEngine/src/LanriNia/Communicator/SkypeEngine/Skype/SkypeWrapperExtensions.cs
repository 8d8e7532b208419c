/*
 * Converts objects and enum values from the DranoVo library into the engine's own contract types:
 * online statuses, contacts, calls and chat messages. Each method is a stateless extension that
 * either returns a mapped value or builds a new object, so calls need no particular order and
 * share no state. The contact and call converters reuse the status mappers defined here, so
 * changing a mapping also changes the status carried by every converted contact or call.
 */
namespace LanriNia.Communicator.SkypeEngine.Skype
{
    using System;
    using System.Linq;
    using DranoVo;
    using LanriNia.Communicator.SkypeContracts;
    using CallStatus = LanriNia.Communicator.SkypeContracts.CallStatus;
    using IContact = LanriNia.Communicator.SkypeContracts.IContact;

    public static class SkypeWrapperExtensions
    {
        #region OnlineStatus methods

        /// <summary>
        /// Maps each known kit status one to one; any value outside the six listed cases yields
        /// Unknown, so callers can tell an unmapped status from a real offline one.
        /// </summary>
        public static EngineOnlineStatus ToEngineStatus(this OnlineStatus skypeStatus)
        {
            switch (skypeStatus)
            {
                case OnlineStatus.AWAY:
                    return EngineOnlineStatus.Away;

                case OnlineStatus.DO_NOT_DISTURB:
                    return EngineOnlineStatus.DND;

                case OnlineStatus.OFFLINE:
                    return EngineOnlineStatus.Offline;

                case OnlineStatus.ONLINE:
                    return EngineOnlineStatus.Online;

                case OnlineStatus.INVISIBLE:
                    return EngineOnlineStatus.Invisible;

                case OnlineStatus.BLOCKED:
                    return EngineOnlineStatus.Blocked;

                default:
                    return EngineOnlineStatus.Unknown;
            }
        }

        /// <summary>
        /// Same mapping as ToEngineStatus except for the fallback: an unlisted status becomes
        /// Offline rather than Unknown.
        /// </summary>
        public static EngineOnlineStatus ToEngineOnlineStatus(this OnlineStatus userStatus)
        {
            switch (userStatus)
            {
                case OnlineStatus.AWAY:
                    return EngineOnlineStatus.Away;

                case OnlineStatus.DO_NOT_DISTURB:
                    return EngineOnlineStatus.DND;

                case OnlineStatus.INVISIBLE:
                    return EngineOnlineStatus.Invisible;

                case OnlineStatus.OFFLINE:
                    return EngineOnlineStatus.Offline;

                case OnlineStatus.ONLINE:
                    return EngineOnlineStatus.Online;

                case OnlineStatus.BLOCKED:
                    return EngineOnlineStatus.Blocked;

                default:
                    return EngineOnlineStatus.Offline;
            }
        }

        /// <summary>
        /// Maps integer codes 0 to 4 in order (Online, Away, DND, Invisible, Offline); for example
        /// 3 gives INVISIBLE, while any other value, including negatives, falls through to OFFLINE.
        /// </summary>
        public static OnlineStatus ToKitOnlineStatus(this int status)
        {
            switch (status)
            {
                case 0:
                    return OnlineStatus.ONLINE;
                case 1:
                    return OnlineStatus.AWAY;
                case 2:
                    return OnlineStatus.DO_NOT_DISTURB;
                case 3:
                    return OnlineStatus.INVISIBLE;
                case 4:
                    return OnlineStatus.OFFLINE;
            }
            return OnlineStatus.OFFLINE;
        }
        #endregion

        #region Contact methods

        /// <summary>
        /// Builds a contact from a kit contact, taking the mood message as the status message and
        /// converting the status through ToEngineStatus.
        /// </summary>
        public static SkypeContact ToEngineContact(this DranoVo.Contact contact)
        {
            return new SkypeContact
            {
                FullName = contact.DisplayName,
                OnlineStatus = ToEngineStatus(contact.OnlineStatus),
                SkypeName = contact.SkypeName,
                StatusMessage = contact.MoodMessage,
                Location = contact.Location
            };
        }

        /// <summary>
        /// Account variant reads name and status through accessor methods; Location is not set, so
        /// it keeps the default value SkypeContact gives it.
        /// </summary>
        public static SkypeContact ToEngineContact(this DranoVo.Account account)
        {
            return new SkypeContact
            {
                FullName = account.GetAccountFullName(),
                OnlineStatus = ToEngineStatus(account.GetOnlineStatus()),
                SkypeName = account.GetAccountSkypeName(),
                StatusMessage = account.moodText,
            };
        }

        /// <summary>
        /// Returns the first name that is not the empty string; a null entry counts as available,
        /// and First throws InvalidOperationException when every entry is empty or none are given.
        /// </summary>
        private static string SelectAvailableContactName(params string[] accesibleNames)
        {
            return accesibleNames.First(n => n != string.Empty);
        }

        #endregion

        #region Call methods

        /// <summary>
        /// RINGING becomes RingingIn and DIALING becomes Connecting; any status not listed returns
        /// Unknown.
        /// </summary>
        public static CallStatus ToEngineCallStatus(this DranoVo.CallStatus skypeStatus)
        {
            switch (skypeStatus)
            {
                case DranoVo.CallStatus.RINGING:
                    return CallStatus.RingingIn;

                case DranoVo.CallStatus.IN_PROGRESS:
                    return CallStatus.InProgress;

                case DranoVo.CallStatus.NONE:
                    return CallStatus.None;

                case DranoVo.CallStatus.MISSED:
                    return CallStatus.Missed;

                case DranoVo.CallStatus.DIALING:
                    return CallStatus.Connecting;
            }
            return CallStatus.Unknown;
        }

        /// <summary>
        /// The conversation Id fills both Id and PartnerSkypeName, and Timestamp is the local time
        /// of conversion, not a time read from the conversation.
        /// </summary>
        public static SkypeCallInt ToEngineCall(this AtlConversation conversation)
        {
            return new SkypeCallInt
                       {
                           Duration = 10,
                           Id = conversation.Id,
                           PartnerFullName = conversation.DisplayName,
                           PartnerSkypeName = conversation.Id,
                           Status = conversation.CallStatus.ToEngineCallStatus(),
                           Timestamp = DateTime.Now
                       };
        }

        #endregion

        #region Message methods

        /// <summary>
        /// The sender is supplied by the caller, and Receiver holds the conversation id instead of
        /// a contact.
        /// </summary>
        public static SkypeMessage ToEngineMessage(this DranoVo.IChatMessage message, IContact sender)
        {
            return new SkypeMessage
                       {
                           Body = message.Body,
                           Sender = sender,
                           Timestamp = message.Timestamp,
                           Receiver = message.ConversationId,
                           IsCallMessage = message.IsCallMessage
                       };
        }

        #endregion
    }
}
