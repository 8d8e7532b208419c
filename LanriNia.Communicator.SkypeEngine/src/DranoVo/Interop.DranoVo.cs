/*
 * Declares the COM interop types used by the event delegates and the wrapper: two late-bound
 * interfaces for a chat message and a contact, and three enums. `[ComImport]` with `[Guid]` binds
 * each interface to an existing COM interface. `[TypeIdentifier]` marks the types for type
 * equivalence with an embedded interop assembly. Each member carries a `DispId` that selects the
 * member at call time, and strings cross the boundary as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace DranoVo
{
    /// <summary>
    /// Every member here is a read-only property. Changing a `DispId` would make a getter read a
    /// different member of the COM object.
    /// </summary>
    [ComImport]
    [Guid("03E24C71-A5F2-498A-B2E0-D8EFBD134D51")]
    [TypeIdentifier]
    public interface IChatMessage
    {
        string Body { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        string SenderSkypeName { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        string SenderDisplayName { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        DateTime Timestamp { [DispId(4)] get; }

        string ConversationId { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        bool IsCallMessage { [DispId(6)] get; }
    }

    /// <summary>
    /// Values start at 1, so `default(CallStatus)` is 0, which names no member; an uninitialized
    /// field reads as 0, not `NONE`.
    /// </summary>
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo.CallStatus")]
    public enum CallStatus
    {
        NONE = 1,
        RINGING = 2,
        IN_PROGRESS = 3,
        MISSED = 4,
        DIALING = 5,
    }

    /// <summary>
    /// Numbering is fixed by the COM side, so these values must not be renumbered or reordered.
    /// </summary>
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo.ContactGroupType")]
    public enum ContactGroupType
    {
        ALL_KNOWN_CONTACTS = 1,
        ALL_BUDDIES = 2,
        SKYPE_BUDDIES = 3,
        SKYPEOUT_BUDDIES = 4,
        ONLINE_BUDDIES = 5,
        UNKNOWN_OR_PENDINGAUTH_BUDDIES = 6,
        RECENTLY_CONTACTED_CONTACTS = 7,
        CONTACTS_WAITING_MY_AUTHORIZATION = 8,
        CONTACTS_AUTHORIZED_BY_ME = 9,
        CONTACTS_BLOCKED_BY_ME = 10,
        UNGROUPED_BUDDIES = 11,
        CUSTOM_GROUP = 12,
        PROPOSED_SHARED_GROUP = 13,
        SHARED_GROUP = 14,
        EXTERNAL_CONTACTS = 15,
    }

    [ComImport]
    [Guid("A80A0902-3BB2-4BFE-9B01-E553997E975C")]
    [TypeIdentifier]
    public interface IContact
    {
        string DisplayName { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        string SkypeName { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        string MoodMessage { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        OnlineStatus OnlineStatus { [DispId(4)] get; }

        /// <summary>
        /// The target file path is passed in as a BSTR and nothing is returned; any failure
        /// surfaces as a COM exception.
        /// </summary>
        [DispId(5)]
        void SaveAvatarPicture([In, MarshalAs(UnmanagedType.BStr)] string picturePath);

        string Location { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(7)]
        void SendAuthRequest([In, MarshalAs(UnmanagedType.BStr)] string message);

        [DispId(8)]
        void Block();

        [DispId(9)]
        void Unblock();

        [DispId(10)]
        void Remove();

        [DispId(11)]
        void Authorize();

        /// <summary>
        /// This is a method rather than a property, so callers fetch the message with an explicit
        /// call.
        /// </summary>
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAuthorizationMessage();
    }

    /// <summary>
    /// `ISkypeWrapper.SetOnlineStatus` documents the same 1 to 5 numbering for its int argument;
    /// `BLOCKED` (6) is outside that list.
    /// </summary>
    [TypeIdentifier("162f726e-dbb3-4259-a84f-0d9cdd867067", "DranoVo.OnlineStatus")]
    public enum OnlineStatus
    {
        OFFLINE = 1,
        ONLINE = 2,
        AWAY = 3,
        DO_NOT_DISTURB = 4,
        INVISIBLE = 5,
        BLOCKED = 6
    }
}
