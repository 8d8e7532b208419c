/*
 * Declares the data shapes that the client callbacks hand over: albums, pictures, events,
 * notifications, posts and users, each identified by a string id. Picture addresses come as string
 * arrays. Times come as long values, except the DateTime on pictures. Almost every member is a
 * getter, so a receiver reads these objects but does not build them.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    public interface IGlueAlbum
    {
        string AlbumId { get; }
        string Name { get; }
        string Description { get; }
        string Owner { get; }

        string[] PictureUrls { get; }
    }

    public interface IGlueAlbumPicture
    {
        string PictureId { get; }
        string Owner { get; }
        string Description { get; }
        DateTime Created { get; }

        string[] PictureUrls { get; }
    }

    public interface IGlueEvent
    {
        string Creator { get; }
        string Description { get; }
        string Location { get; }
        string Name { get; }
        /// <summary>
        /// These are long values, unlike the DateTime in IGlueAlbumPicture.Created; this interface
        /// does not fix their unit.
        /// </summary>
        long StartTime { get; }
        long EndTime { get; }

        string Id { get; }
        List<string> Attending { get; }
        string RsvpStatus { get; }
        string PictureUrl { get; }
    }

    public interface IGlueNotification
    {
        string NotificationText { get; }
        string Id { get; }
        long Timestamp { get; }
        bool Unread { get; }
    }

    public interface IGluePost
    {
        string PostId { get; }
        string ParentId { get; }
        string UserId { get; }
        string TargetId { get; }

        long Timestamp { get; }
        string Message { get; }
        string AttachmentText { get; }
        int NumComments { get; }
        bool IsComment { get; }

        /// <summary>
        /// These three are the only settable members in these interfaces, so implementations must
        /// accept writes on a post they already hold.
        /// </summary>
        bool UserLikes { get; set; }
        string AttachmentType { get; set; }
        string AttachmentValue { get; set; }
    }

    public interface IGlueUser
    {
        string UserId { get; }
        string Name { get; }
        bool IsPage { get; }
        bool IsComplete { get; }

        string Info { get; }
        string Status { get; }

        string[] PictureUrls { get; }
    }
}
