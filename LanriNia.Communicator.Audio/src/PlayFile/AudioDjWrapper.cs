/*
 * Helper types for AudioDjStudio playback. AudioDjPlayerSet names either a single mono player or a
 * flag set of standard players. AudioDjWrapperEventArgs carries the number of the player an event
 * concerns. PlayerRequestItem pairs a player number with the request id currently using it, where
 * 0 means the player is free.
 */
using System;
using AudioDjStudio;
using LanriNia.Communicator.Audio.AudioLogging;
using LanriNia.Communicator.Audio.PcmFormatConverter;

namespace LanriNia.Communicator.Audio.PlayFile
{
  /// <summary>
  /// The mono constructor sets StandardPlayers to None, and the flags constructor sets MonoPlayer
  /// to -1, so IsMono tells which constructor built the set.
  /// </summary>
  public class AudioDjPlayerSet
  {
    private readonly AudioDjPlayers _standardPlayers;
    private readonly short _monoPlayer;

    public AudioDjPlayerSet(AudioDjPlayers players)
    {
      _standardPlayers = players;
      _monoPlayer = -1;
    }

    public AudioDjPlayerSet(short monoPlayer)
    {
      _standardPlayers = AudioDjPlayers.None;
      _monoPlayer = monoPlayer;
    }

    internal bool IsMono
    {
      get { return (_monoPlayer!= -1); }
    }

    internal AudioDjPlayers StandardPlayers 
    {
      get { return _standardPlayers; }
    }

    internal short MonoPlayer
    {
      get { return _monoPlayer; }
    }
  }

  public class AudioDjWrapperEventArgs : EventArgs
  {
    public AudioDjWrapperEventArgs( short playerNumber )
    {
      PlayerNumber = playerNumber;
    }

    public short PlayerNumber { get; private set; }
  }

  internal class PlayerRequestItem
  {
    internal const int NoPlayerRequest = 0;

    internal PlayerRequestItem( short playerNumber, long requestId )
    {
      PlayRequestId = requestId;
      PlayerNumber = playerNumber;
    }

    internal PlayerRequestItem( short playerNumber )
    {
      PlayerNumber = playerNumber;
      PlayRequestId = 0;
    }

    internal long PlayRequestId{ get; set; }

    internal short PlayerNumber { get; set; }
  }
}
