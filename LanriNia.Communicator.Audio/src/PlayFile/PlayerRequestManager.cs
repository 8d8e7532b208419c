/*
 * Hands out players from a fixed pool numbered 0 to numberOfPlayers - 1. A player is claimed by
 * stamping it with a request id taken from the current clock ticks, and released by setting its id
 * back to 0. Callers keep the returned id and use it later to find the player again.
 */
using System;
using System.Linq;

namespace LanriNia.Communicator.Audio.PlayFile
{
  internal class PlayerRequestManager
  {
    private readonly PlayerRequestItem[] _playerList;

    internal PlayerRequestManager( short numberOfPlayers )
    {
      _playerList = new PlayerRequestItem[numberOfPlayers];
      for ( int i = 0; i < _playerList.Count(); ++i )
        _playerList[i] = new PlayerRequestItem( (short) i );
    }

    /// <summary>
    /// Returns the lowest-numbered free player, already marked as used, or null when every player
    /// is busy.
    /// </summary>
    internal PlayerRequestItem GetAvailablePlayerAndSetAsUsed()
    {
      for ( int i = 0; i < _playerList.Count(); ++i )
      {
        PlayerRequestItem player = _playerList[i];
        if ( player.PlayRequestId == PlayerRequestItem.NoPlayerRequest )
        {
          SetPlayerAsUsed( player );
          return player;
        }
      }

      return null;
    }

    /// <summary>
    /// Returns null for 0, so free players are never returned as a match.
    /// </summary>
    internal PlayerRequestItem GetPlayerByRequestId( long requestId )
    {
      if ( requestId == PlayerRequestItem.NoPlayerRequest )
        return null;

      foreach ( PlayerRequestItem playerRequestItem in _playerList )
      {
        if ( playerRequestItem.PlayRequestId == requestId )
          return playerRequestItem;
      }

      return null;
    }

    internal PlayerRequestItem GetPlayerByPlayerNumber( short playerNumber )
    {
      foreach ( PlayerRequestItem playerRequestItem in _playerList )
      {
        if ( playerRequestItem.PlayerNumber == playerNumber )
          return playerRequestItem;
      }

      return null;
    }

    internal void SetPlayerAsUnused( PlayerRequestItem player )
    {
      if ( player != null )
        player.PlayRequestId = PlayerRequestItem.NoPlayerRequest;
    }

    internal void SetPlayerAsUsed( PlayerRequestItem player )
    {
      if ( player != null )
        player.PlayRequestId = GetTimeStamp();
    }
    
    /// <summary>
    /// Loops until the clock ticks differ from every id already in use. A second claim within the
    /// same tick therefore spins until the clock moves on, which keeps ids unique within the pool.
    /// </summary>
    private long GetTimeStamp()
    {
      long timeStamp;
      do
      {
        timeStamp = DateTime.Now.Ticks;
      } while ( IsTimeStampInUse( timeStamp ) );

      return timeStamp;
    }

    private bool IsTimeStampInUse( long timestamp )
    {
      foreach ( PlayerRequestItem playerRequestItem in _playerList )
      {
        if ( playerRequestItem.PlayRequestId == timestamp )
          return true;
      }
      return false;
    }
  }
}
