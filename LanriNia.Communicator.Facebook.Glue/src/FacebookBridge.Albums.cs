/*
 * Fetches a user's Facebook albums and reports them to the registered client callbacks. It first
 * lists the album ids under the user's albums edge, then fetches those albums in one batched ids
 * query. Each cover picture link is added to its album, and GlueAlbum objects are built through
 * AlbumFactory. Results go out under _callbackLock, with a null album list meaning failure.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Facebook;
using LanriNia.Communicator.Facebook.Contracts.Interfaces;

namespace LanriNia.Communicator.Facebook.Glue
{
  /// <summary>
  /// FacebookBridge
  /// </summary>
  public partial class FacebookBridge : IFacebookBridge
  {
    /// <summary>
    /// Requests albums async
    /// </summary>
    /// <param name="parameter">userId as parameter</param>
    private void RequestAlbumsAsync(object parameter)
    {
      var userId = (string)parameter;
      // Stays null if any step throws, which later reports failure with a null id list.
      List<GlueAlbum> glueAlbums = null;
      _logger.BeginRequest(@"Albums");
      try
      {
        var queryParam = new Dictionary<string, object>();
        dynamic albumsResult = _facebookClient.Get(userId + @"/albums");
        var builder = new StringBuilder();
        foreach (var item in albumsResult.data)
        {
          builder.Append(item.id + ",");
        }

        // Drops the trailing separator, e.g. ids 1 and 2 give "1,2," then "1,2"; no albums gives
        // an empty string.
        var allIds = builder.ToString().TrimEnd(',');

        if (!string.IsNullOrEmpty(allIds))
        {
          queryParam[@"ids"] = allIds;
          queryParam[@"fields"] = @"id,from,name,description,cover_photo";
          queryParam[@"limit"] = @"1000";

          dynamic result = _facebookClient.Get(queryParam);

          // Runs before AlbumFactory.Create so the built albums see the added picture fields.
          FixAlbumCoverLinks(result);

          glueAlbums = AlbumFactory.Create(result);
        }
        else
        {
          // A user with no albums still counts as success, reported with an empty id list.
          glueAlbums = new List<GlueAlbum>();
        }
      }
      catch (Exception exception)
      {
        HandleException(exception);
      }

      _logger.EndRequest();

      lock (_callbackLock)
      {
        // If the callbacks were cleared meanwhile, the result is dropped and no callback fires.
        if(null == _clientCallbacks)
        {
          return;
        }

        if (null != glueAlbums)
        {
          var albumIdList = new List<string>();
          foreach (var album in glueAlbums)
          {
            var picture = album.GetAlbumCover();
            // Albums without a cover picture are neither reported nor put in the id list.
            if (picture != null && album != null)
            {
              _clientCallbacks.UpdatePictureCallback(picture);
              _clientCallbacks.UpdateAlbumCallback(album);
              albumIdList.Add(album.AlbumId);
            }
          }
          _clientCallbacks.RequestAlbumsCallback(true, userId, albumIdList);
        }
        else
        {
          _clientCallbacks.RequestAlbumsCallback(false, userId, null);
        }
      }
    }

    /// <summary>
    /// Fix albums cover links
    /// </summary>
    /// <param name="albums">list of albums</param>
    private void FixAlbumCoverLinks(dynamic albums)
    {
      // Entries are keyed by album id, so Value holds the album; each album with a cover costs one
      // more request.
      foreach (var album in albums)
      {
        var coverPhotoId = album.Value.cover_photo;
        if (coverPhotoId != null)
        {
          var queryParam = new Dictionary<string, object>();
          queryParam[@"ids"] = coverPhotoId;
          queryParam[@"fields"] = @"id,picture";
          queryParam[@"limit"] = @"1000";
          var coverPhotoLink = _facebookClient.Get(queryParam);

          var jsonObject = coverPhotoLink as JsonObject;
          // The picture is set only when the response holds an entry keyed by that cover id.
          if (null != jsonObject && jsonObject.ContainsKey(coverPhotoId))
          {
            album.Value.picture = jsonObject[coverPhotoId].picture;
          }
        }
      }
    }
  }
}
