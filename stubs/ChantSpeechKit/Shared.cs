// Replacement for the speech kit's shared enumerations (Chant.Shared): only the values its callers use.
namespace Chant.Shared
{
    using System;

    /// <summary>The speech API an engine belongs to; the values match <see cref="ChantAPI"/>.</summary>
    public enum ChantEngineAPI
    {
        CEAPI_None = 0,
        CEAPI_SAPI5 = 1,
        SAPI5x_or_Other = 1,
        CEAPI_SAPI4 = 2,
        SAPI4 = 2,
        CEAPI_Acapela = 3,
        Acapela = 3
    }

    public enum ChantAPI
    {
        ChantAPI_IBMSAPI5 = 1,
        ChantAPI_IBMSAPI4 = 2,
        ChantAPI_BabTTS = 3
    }

    public enum ChantAudioFormat
    {
        ChantAudioFormat_Default = 0,
        PCM_11KHz16BitMono = 11025,
        PCM_16KHz16BitMono = 16000,
        PCM_22KHz16BitMono = 22050
    }

    public enum ChantCallback
    {
        ChantCallback_OnAudioStart,
        ChantCallback_OnAudioStop,
        ChantCallback_OnTTSDone,
        ChantCallback_OnError
    }

    public enum ChantEnumeration
    {
        properties,
        ChantEnumeration_SpeechSpeed
    }

    public enum ChantSpeechProperty
    {
        ChantSpeechPrototypeSamplingRate
    }

    public enum ChantNumberProperty
    {
        ChantNumberProperty_ChantAPI,
        ChantNumberProperty_ChantLanguage,
        ChantNumberProperty_AudioOutDevice,
        ChantNumberProperty_Attr_VolumeLevel,
        ChantNumberProperty_BabTTS_SpeechSpeed,
        ChantNumberProperty_MSAmer_Attr_Speed
    }

    public enum ChantStringProperty
    {
        ChantStringProperty_CustomerID,
        ChantStringProperty_CustomerKey,
        ChantStringProperty_BabTTS_Directory,
        ChantStringProperty_BabTTS_License,
        ChantStringProperty_Engine,
        CurrentEngine = ChantStringProperty_Engine
    }

    public enum ChantSpeechResource
    {
        ChantSpeechResource_TTSEngine,
        EngineList = ChantSpeechResource_TTSEngine,
        ChantSpeechResource_TTSEvent,
        ChantSpeechResource_AudioOutDevice
    }

    public enum ChantPlaybackObject
    {
        ChantPlaybackObject_Wave
    }

    public enum ChantPlaybackResult
    {
        PlaybackAudio,
        PassAudioToEvent
    }

    public enum ChantPlaybackStyle
    {
        Asynchronous,
        Synchronous
    }

    public enum Language
    {
        Language_English
    }

    public class HasEventArgs : EventArgs
    {
    }
}
