/*
 * Keeps the list of audio output devices reported by the AudioDjStudio engine. It routes players
 * to a chosen device and speaker side, and forwards volume and mute requests to a handler chosen
 * for the running Windows version. Device names and ids are read into two lists filled by the same
 * index, so a position in one list matches the same position in the other. A default or status
 * change reported by the OS handler restarts a 250 ms timer. The timer's tick resets the engine,
 * re-enumerates, and moves each registered dependent wrapper back onto its preferred device. Added
 * or removed devices only mark the list stale, so the next request for the volume list
 * re-enumerates first.
 */
using System;
using System.Collections.Generic;
using AudioDjStudio;
using LanriNia.Communicator.Audio.OsSpecificOutputDeviceHandling;
using LanriNia.Communicator.Audio.PlayFile;
using LanriNia.Communicator.DeviceAccess;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.Utilities.Logger;
using LanriNia.Communicator.Utilities.Win32;
using LanriNia.Communicator.Utilities.WindowsVersion;

namespace LanriNia.Communicator.Audio
{
  public class OutputDeviceHandler
  {
    private readonly OsSpecificOutputDeviceHandlerBase _osSpecificOutputDeviceHandler;
    private readonly List<string> _outputDeviceNames = new List<string>();
    private readonly List<string> _outputDeviceIds = new List<string>();
    /// <summary>
    /// Not started here. Each default or status change calls Restart on it, and its tick stops it
    /// before doing the reset.
    /// </summary>
    private readonly ThreadSafeTimer _outputDeviceEnumerateTimer = new ThreadSafeTimer();
    
    private readonly List<IOutputDeviceObserver> _outputDeviceObservers;

    private readonly AudioDjStudioControl _audioDjStudioControl;
    private readonly AudioDjStudio.AudioDjStudio _audioDjStudio;
    /// <summary>
    /// Wrappers whose players are stopped, reset and reassigned whenever ResetEnumeration resets
    /// the engine.
    /// </summary>
    private readonly List<AudioDjWrapper> _dependentAudioDjWrappers = new List<AudioDjWrapper>();
    /// <summary>
    /// Starts true, but the constructor's Enumerate clears it. Adding or removing a device sets it
    /// again, so the list is refreshed lazily on the next request.
    /// </summary>
    private bool _enumerationNecessaryForShowingList = true;

    public event Action OutputListChanged;

    public event Action OutputVolumeChanged;

    public OutputDeviceHandler()
    {
      _audioDjStudioControl = new AudioDjStudioControl();
      _audioDjStudio = _audioDjStudioControl.Audio;

      // The XP handler drives the Windows mixer directly, so it is taken only on Windows before
      // Vista; elsewhere (also under Mono, where there is no Windows mixer) the control's Core
      // Audio devices are used.
      if( WindowsVersionRecognizer.IsWIndowsVistaOrNewer() || !WindowsVersionRecognizer.IsWIndowsXpOrNewer() )
        _osSpecificOutputDeviceHandler = new VistaOutputDeviceHandler( _audioDjStudio );
      else
        _osSpecificOutputDeviceHandler = new XpOutputDeviceHandler( _audioDjStudio );

      _osSpecificOutputDeviceHandler.OnOutputDeviceAdded += OnOutputDeviceAdded;
      _osSpecificOutputDeviceHandler.OnOutputDeviceRemoved += OnOutputDeviceRemoved;
      _osSpecificOutputDeviceHandler.OnOutputDeviceStatusChanged += OnOutputDeviceStatusChanged;
      _osSpecificOutputDeviceHandler.OnOutputDeviceDefaultChanged += OnOutputDeviceDefaultChanged;
      _osSpecificOutputDeviceHandler.OnOutputDeviceVolumeChanged += OnOutputDeviceVolumeChanged;

      // The sound system is initialised after the handler events are wired and before Enumerate
      // reads the device list from the engine.
      _audioDjStudio.InitSoundSystem( 1, 0, 0, 0, 0 );

      _outputDeviceObservers = new List<IOutputDeviceObserver>();

      Enumerate();

      // Without an audio jack no subscription is made, and both jack properties then read false.
      if (Device.Instance.AudioJack != null)
        Device.Instance.AudioJack.AudioJackConnectedChanged+= OnAudioJackConnectedChanged;

      _outputDeviceEnumerateTimer.Interval = 250;
      _outputDeviceEnumerateTimer.Tick+= OnOutputDeviceEnumerateTimerTick;
    }

    internal bool IsAudioJackConnected
    {
      get { return ( Device.Instance.AudioJack != null && Device.Instance.AudioJack.AudioJackInserted ); }    
    }

    internal bool AudioJackDetectionEnabled
    {
      get { return (Device.Instance.AudioJack != null && Device.Instance.AudioJack.AudioJackDetectEnabled); } 
      // Setting the value does nothing when there is no audio jack.
      set
      {
        if (Device.Instance.AudioJack != null)
          Device.Instance.AudioJack.AudioJackDetectEnabled = value;
      } 
    }

    public void AddDependentAudioDjWrapper( AudioDjWrapper audioDjWrapper )
    {
      _dependentAudioDjWrappers.Add( audioDjWrapper );
    }

    public void RemoveDependentAudioDjWrapper( AudioDjWrapper audioDjWrapper )
    {
      _dependentAudioDjWrappers.Remove( audioDjWrapper );
    }

    public int GetOutputDeviceCount()
    {
      return _outputDeviceNames.Count;
    }

    /// <summary>
    /// An out-of-range index, including the -1 from a failed lookup, yields an empty string instead
    /// of throwing.
    /// </summary>
    public string GetOutputDeviceName( int index )
    {
      if ( index < 0 || index >= _outputDeviceNames.Count )
        return string.Empty;

      return _outputDeviceNames[index];
    }

    /// <summary>
    /// An unknown id maps to -1 and so yields an empty name.
    /// </summary>
    public string GetOutputDeviceName( string deviceId )
    {
      return GetOutputDeviceName(GetIndexById(deviceId));
    }

    /// <summary>
    /// Re-enumerates first if a device was added or removed since the last enumeration.
    /// </summary>
    public List<OutputDeviceForVolumeHandling> GetOutputDevicesForVolumeHandling()
    {
      RunEnumerationIfNecessaryForShowingList();
      return _osSpecificOutputDeviceHandler.GetOutputDevicesForVolumeHandling();
    }

    public int GetDeviceVolume(OutputDeviceForVolumeHandling device)
    {
      return _osSpecificOutputDeviceHandler.GetDeviceVolume(device);
    }

    /// <summary>
    /// Setting or changing the volume of a muted device unmutes it first, so the new level is
    /// heard.
    /// </summary>
    public void SetDeviceVolume(OutputDeviceForVolumeHandling device, float newVolume)
    {
      if (IsDeviceMuted(device))
        ToggleMute(device);

      _osSpecificOutputDeviceHandler.SetDeviceVolume(device, newVolume);
    }

    public void ChangeDeviceVolume(OutputDeviceForVolumeHandling device, float volumeChange)
    {
      if (IsDeviceMuted(device))
        ToggleMute(device);

      _osSpecificOutputDeviceHandler.ChangeDeviceVolume(device, volumeChange);
    }

    public void ToggleMute(OutputDeviceForVolumeHandling device)
    {
      _osSpecificOutputDeviceHandler.ToggleMute(device);
    }

    public bool IsDeviceMuted(OutputDeviceForVolumeHandling device)
    {
      return _osSpecificOutputDeviceHandler.IsDeviceMuted(device);
    }

    public string GetOutputDeviceId( int index )
    {
      if ( index < 0 || index >= _outputDeviceIds.Count )
        return string.Empty;

      return _outputDeviceIds[index];
    }

    /// <summary>
    /// Treats the first enumerated device as the Windows default. Returns -1 only when no device is
    /// listed.
    /// </summary>
    public int GetWindowsDefaultDeviceIndex()
    {
      if ( _outputDeviceNames.Count > 0 )
        return 0;

      return -1;
    }
            
    /// <summary>
    /// The OS handler returns an index in its own list. FindOutputIndex turns that index into a
    /// position in this class's list by matching the device name; a -1 is passed through as not
    /// found.
    /// </summary>
    public int GetWindowsDefaultCommunicationDeviceIndex()
    {
      int result = _osSpecificOutputDeviceHandler.GetWindowsDefaultCommunicationDeviceIndex();

      return (result != -1) ? FindOutputIndex(result) : -1;
    }
      
    public string GetWindowsDefaultDeviceName()
    {
      int windowsDefaultDeviceIndex = GetWindowsDefaultDeviceIndex();

      return GetOutputDeviceName( windowsDefaultDeviceIndex );
    }

    public string GetWindowsDefaultDeviceId()
    {
      int windowsDefaultDeviceIndex = GetWindowsDefaultDeviceIndex();

      return GetOutputDeviceId( windowsDefaultDeviceIndex );
    }

    public string GetWindowsDefaultCommunicationDeviceName()
    {
      int windowsDefaultCommunicationDeviceIndex = GetWindowsDefaultCommunicationDeviceIndex();

      return GetOutputDeviceName( windowsDefaultCommunicationDeviceIndex );
    }

    public string GetWindowsDefaultCommunicationDeviceId()
    {
      int windowsDefaultCommunicationDeviceIndex = GetWindowsDefaultCommunicationDeviceIndex();

      return GetOutputDeviceId( windowsDefaultCommunicationDeviceIndex );
    }

    /// <summary>
    /// Linear search over the ids. The first match wins, and the result is -1 when the id is absent
    /// or the list is empty.
    /// </summary>
    public int GetIndexById( string id )
    {
      int count = GetOutputDeviceCount();

      for ( int i = 0; i < count; ++i )
      {
        if ( GetOutputDeviceId( i ) == id )
          return i;
      }

      return -1;
    }

    /// <summary>
    /// Resolves type and id to a device index, points the set's players at that device, and writes
    /// back through the ref parameters what was actually chosen. With no devices, id becomes empty.
    /// Other with an id that is no longer listed falls back to the default device and changes type
    /// to Default. Any other type uses the default communication device. If the resolved index is
    /// -1, no player is touched and id comes back empty.
    /// </summary>
    public void SetOutputDevice(ref OutputDeviceType type, ref string id, OutputDeviceBalance balance,
                                    AudioDjStudio.AudioDjStudio audioDjStudio, AudioDjPlayerSet playerSet)
    {
      if ( _outputDeviceIds.Count <= 0 )
      {
        id = string.Empty;
        return;
      }

      string newId = string.Empty;
      int deviceIndex;

      if (type == OutputDeviceType.Other)
      {
        int idIndex = GetIndexById(id);

        if ( idIndex == -1 )
        {
          deviceIndex = GetWindowsDefaultDeviceIndex();
          type = OutputDeviceType.Default;
        }
        else
          deviceIndex = idIndex;
      }
      else if ( type == OutputDeviceType.Default )
      {
        deviceIndex = GetWindowsDefaultDeviceIndex();
      }
      else
      {
        deviceIndex = GetWindowsDefaultCommunicationDeviceIndex();
      }

      if ( deviceIndex >= 0 )
      {
        newId = _outputDeviceIds[deviceIndex];

        // A mono player takes precedence. Otherwise each flag set in StandardPlayers is routed;
        // for example, Player0|Player2 moves players 0 and 2 and leaves 1 and 3 alone.
        if ( playerSet.IsMono && playerSet.MonoPlayer != -1 )
          SetAudioDjSpeaker(audioDjStudio, playerSet.MonoPlayer, (short)deviceIndex, balance);
        else
        {
          var players = playerSet.StandardPlayers;

          if ((players  & AudioDjPlayers.Player0) == AudioDjPlayers.Player0)
            SetAudioDjSpeaker(audioDjStudio, 0, (short)deviceIndex, balance);

          if ((players & AudioDjPlayers.Player1) == AudioDjPlayers.Player1)
            SetAudioDjSpeaker(audioDjStudio, 1, (short)deviceIndex, balance);

          if ((players & AudioDjPlayers.Player2) == AudioDjPlayers.Player2)
            SetAudioDjSpeaker(audioDjStudio, 2, (short)deviceIndex, balance);

          if ((players & AudioDjPlayers.Player3) == AudioDjPlayers.Player3)
            SetAudioDjSpeaker(audioDjStudio, 3, (short)deviceIndex, balance);
        }
      }

      id = newId;
    }

    /// <summary>
    /// Registering the same observer twice has no effect.
    /// </summary>
    internal void RegisterOutputDeviceObservers( IOutputDeviceObserver observer )
    {
      if (!_outputDeviceObservers.Contains(observer))
        _outputDeviceObservers.Add(observer);
    }

    internal void UnregisterOutputDeviceObserver( IOutputDeviceObserver observer )
    {
      _outputDeviceObservers.Remove(observer);
    }

    /// <summary>
    /// Stops the timer so it runs once per Restart, resets the engine, and then tells listeners
    /// that the list changed.
    /// </summary>
    void OnOutputDeviceEnumerateTimerTick(object sender, EventArgs e)
    {
      _outputDeviceEnumerateTimer.Stop();
      ResetEnumeration();

      if (OutputListChanged != null)
        OutputListChanged();
    }
    
    /// <summary>
    /// If the engine rejects the device assignment, the speaker side is left unchanged. Left and
    /// Right results are logged, and any other balance uses both speakers.
    /// </summary>
    private void SetAudioDjSpeaker(AudioDjStudio.AudioDjStudio audioDjStudio, short playerNumber, 
                                    short outputDeviceNumber, OutputDeviceBalance balance)
    {
      if ( _outputDeviceIds.Count <= 0 )
        return;

      var res = audioDjStudio.StreamOutputDeviceSet(playerNumber, outputDeviceNumber);

      if ( res != AudioDjStudio.enumErrorCodes.adsENoErr )
        return;

      switch ( balance )
      {
        case OutputDeviceBalance.Left:
        {
          res = audioDjStudio.StreamOutputSpeakerSet(playerNumber, AudioDjStudio.enumSpeakers.adsSpkLeft);
          AudioLogging.Logger.Instance.Info( "OutputDeviceHandler: Set to left audio with result: " + res );
          break;
        }
        case OutputDeviceBalance.Right:
        {
          res = audioDjStudio.StreamOutputSpeakerSet(playerNumber, AudioDjStudio.enumSpeakers.adsSpkRight);
          AudioLogging.Logger.Instance.Info("OutputDeviceHandler: Set to right audio with result: " + res);
          break;
        }
        default:
        {
          res = audioDjStudio.StreamOutputSpeakerSet(playerNumber, AudioDjStudio.enumSpeakers.adsSpkBoth);
          break;
        }
      }
    }

    /// <summary>
    /// Passes the new jack state to each registered observer in registration order.
    /// </summary>
    void OnAudioJackConnectedChanged(object sender, AudioJackConnectedChangedEventArgs e)
    {
      foreach ( IOutputDeviceObserver observer in _outputDeviceObservers )
        observer.OnAudioJackConnectedChanged(e.IsConnected);
    }

    void OnOutputDeviceVolumeChanged()
    {
      if ( OutputVolumeChanged != null )
        OutputVolumeChanged();
    }

    /// <summary>
    /// A default or status change leads to a full engine reset, but the reset runs from the timer
    /// tick rather than inside this notification.
    /// </summary>
    void OnOutputDeviceDefaultChanged()
    {
      _outputDeviceEnumerateTimer.Restart();
    }

    void OnOutputDeviceStatusChanged()
    {
      _outputDeviceEnumerateTimer.Restart();
    }
    
    /// <summary>
    /// Removing a device only marks the list stale and notifies listeners; re-enumeration waits
    /// until the list is requested.
    /// </summary>
    void OnOutputDeviceRemoved()
    {
      _enumerationNecessaryForShowingList = true;

      if (OutputListChanged != null)
        OutputListChanged();
    }

    void OnOutputDeviceAdded()
    {
      _enumerationNecessaryForShowingList = true;

      if (OutputListChanged != null)
        OutputListChanged();
    }

    internal void RunEnumerationIfNecessaryForShowingList()
    {
      if (_enumerationNecessaryForShowingList)
        ResetEnumeration();
    }

    /// <summary>
    /// Dependent wrappers are prepared and stopped before the engine is reset. Their players are
    /// reset only after the new device list has been read. Reassignment comes last because it looks
    /// preferred ids up in the freshly filled list.
    /// </summary>
    void ResetEnumeration()
    {
      using(var waitCursorScope = new WaitCursorScope())
      {
        foreach ( AudioDjWrapper dependentAudioDjWrapper in _dependentAudioDjWrappers )
        {
          dependentAudioDjWrapper.PrepareResetAudioPlayer();
          dependentAudioDjWrapper.StopPlayingAllPlayers();
        }
        
        StopWatchLogger.StartOperation("OutputDeviceEnumerate");
        _audioDjStudio.ResetEngine();
        StopWatchLogger.StopOperation(AudioLogging.Logger.Instance);
        _audioDjStudio.ResetControl( 1, 0, 0, 0, 0 );

        Enumerate();

        foreach ( AudioDjWrapper dependentAudioDjWrapper in _dependentAudioDjWrappers )
          dependentAudioDjWrapper.ResetAudioPlayer();

        ReassignOutputDevices();
      }
    }

    /// <summary>
    /// For Other, the preferred id is kept if it is still listed; otherwise the first device's id
    /// is used, or an empty id if no device is listed. For any other type an empty id is passed,
    /// along with the wrapper's own type and balance.
    /// </summary>
    void ReassignOutputDevices()
    {
      foreach (AudioDjWrapper audioDjWrapper in _dependentAudioDjWrappers)
      {
        OutputDeviceType outputDeviceType = audioDjWrapper.PreferredDeviceType;
        string preferredDeviceId = string.Empty;

        if (outputDeviceType == OutputDeviceType.Other)
        {
          int preferredIndex = _outputDeviceIds.IndexOf(audioDjWrapper.PreferredDeviceId);

          if (preferredIndex > 0)
            preferredDeviceId = _outputDeviceIds[preferredIndex];
          else if (_outputDeviceIds.Count > 0)
            preferredDeviceId = _outputDeviceIds[0];
        }

        audioDjWrapper.SetOutputDevice(outputDeviceType, preferredDeviceId, audioDjWrapper.Balance);
      }
    }
    
    /// <summary>
    /// Rebuilds both lists from scratch, so they reflect only what the engine reports now. The OS
    /// handler then refreshes its own list, and the stale flag is cleared.
    /// </summary>
    void Enumerate()
    {
      _outputDeviceNames.Clear();
      _outputDeviceIds.Clear();

      int count = _audioDjStudio.GetOutputDevicesCount();

      for ( short i = 0; i < count; ++i )
      {
        _outputDeviceNames.Add( _audioDjStudio.GetOutputDeviceDesc(i) );
        _outputDeviceIds.Add( _audioDjStudio.GetOutputDeviceUniqueID(i) );
      }

      _osSpecificOutputDeviceHandler.Enumerate();

      _enumerationNecessaryForShowingList = false;
    }

    /// <summary>
    /// An empty name gives -1. Otherwise the result is the first device with that description, or
    /// -1 if the engine lists no such name.
    /// </summary>
    int FindOutputIndex( int coreAudioIndex )
    {
      string deviceName = _osSpecificOutputDeviceHandler.FindOutputDevice( coreAudioIndex );

      if (deviceName == string.Empty)
        return -1;

      return _outputDeviceNames.IndexOf( deviceName );
    }

    internal void SetDeviceBalance( OutputDeviceBalance balance, string deviceName )
    {
      _osSpecificOutputDeviceHandler.SetDeviceBalance( balance, deviceName );
    }
  }
}
