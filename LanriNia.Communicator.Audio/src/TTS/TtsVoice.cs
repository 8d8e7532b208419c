/*
 * Identifies a speech voice by engine name, engine API and version. Equals and both operators
 * compare all three. The hash uses only the name, which still agrees with equality because equal
 * voices share a name. For the Acapela API, the display name is shortened from the engine name by
 * stripping known suffixes.
 */
using Chant.Shared;

namespace LanriNia.Communicator.Audio.TTS
{
     public class TtsVoice
     {
          private readonly string _name = "";
          private readonly ChantEngineAPI _api = ChantEngineAPI.SAPI5x_or_Other;
          private readonly string _voiceName;
          /// <summary>
          /// The constructor does not set this, so it holds the enum default until the internal
          /// setter assigns it.
          /// </summary>
          private AcapelaHandler.AcapelaVersion _acapelaVersion;

          internal TtsVoice(string name, ChantEngineAPI api)
          {
               _name = name;
               _api = api;

               if (_api == ChantEngineAPI.Acapela)
               {
                    // Shortened only for the Acapela API. Other engines show the full engine name.
                    _voiceName = GetShortAcapelaName(_name);
               }
               else
               {
                    _voiceName = _name;
               }
          }

          public AcapelaHandler.AcapelaVersion AcapelaVersion
          {
               get { return _acapelaVersion; }
               internal set { _acapelaVersion = value; }
          }

          public string Name
          {
               get { return _name; }
          }

          internal ChantEngineAPI Api
          {
               get { return _api; }
          }

          /// <summary>
          /// When true, GetNiceName appends the API label, for example "Voice1 SAPI5".
          /// </summary>
          internal bool AddDetailsToNiceName { get; set; }

          /// <summary>
          /// A non-TtsVoice object compares unequal.
          /// </summary>
          public override bool Equals(object obj)
          {
               if (obj == null)
               {
                    return false;
               }

               var otherVoice = obj as TtsVoice;
               if (!ReferenceEquals(otherVoice, null))
               {
                    return (_name == otherVoice._name
                            && _api == otherVoice._api
                            && _acapelaVersion == otherVoice._acapelaVersion);
               }

               return false;
          }

          public bool Equals(TtsVoice otherVoice)
          {
               if (otherVoice == null)
               {
                    return false;
               }
               
               return (_name == otherVoice._name &&
                    _api == otherVoice._api &&
                    _acapelaVersion == otherVoice._acapelaVersion);
          }

          /// <summary>
          /// Voices that differ only in API or version share a hash code but still compare unequal.
          /// </summary>
          public override int GetHashCode()
          {
               return _name.GetHashCode();
          }

          /// <summary>
          /// Two nulls are equal because ReferenceEquals succeeds. A single null is unequal.
          /// </summary>
          public static bool operator ==(TtsVoice voice1, TtsVoice voice2)
          {
               if (ReferenceEquals(voice1, voice2))
               {
                    return true;
               }

               if ((voice1 is null) || (voice2 is null))
               {
                    return false;
               }

               return voice1._name == voice2._name && voice1._api == voice2._api && voice1._acapelaVersion == voice2._acapelaVersion;
          }

          public static bool operator !=(TtsVoice a, TtsVoice b)
          {
               return !(a==b);
          }

          public string GetNiceName()
          {
               if (AddDetailsToNiceName)
               {
                    return _voiceName + " " + GetApiName();
               }

               return _voiceName;
          }

          internal string GetVoiceName()
          {
               return _voiceName;
          }

          /// <summary>
          /// Acapela voices also report their version, such as "Acapela v8", or plain "Acapela" for
          /// other versions. Any API not listed yields an empty string.
          /// </summary>
          internal string GetApiName()
          {
               switch (_api)
               {
                    case ChantEngineAPI.SAPI4:
                         return "SAPI4";

                    case ChantEngineAPI.SAPI5x_or_Other:
                         return "SAPI5";

                    case ChantEngineAPI.Acapela:
                         switch (_acapelaVersion)
                         {
                              case AcapelaHandler.AcapelaVersion.V6:
                                   return "Acapela v6";

                              case AcapelaHandler.AcapelaVersion.V8:
                                   return "Acapela v8";

                              case AcapelaHandler.AcapelaVersion.V9:
                                   return "Acapela v9";

                              default:
                                   return "Acapela";
                         }
               }

               return string.Empty;
          }

          /// <summary>
          /// Keeps the text before the first comma. For example, "Voice1, Acapela Multimedia"
          /// becomes "Voice1". Text without a comma is returned whole.
          /// </summary>
          private static string GetShortAcapelaV6Name(string text)
          {
               var i = text.IndexOf(',');
               if (i != -1)
               {
                    return text.Substring(0, i);
               }

               return text;
          }

          /// <summary>
          /// For example, "Voice122k" becomes "Voice1", and "Voice122k_HQ" becomes "Voice1" through
          /// the first check. Names with none of the three suffixes are returned unchanged.
          /// </summary>
          internal static string GetShortAcapelaName(string acapelaName)
          {
               if (acapelaName.EndsWith("22k_HQ"))
               {
                    return acapelaName.Substring(0, acapelaName.Length - "22k_HQ".Length);
               }

               if (acapelaName.EndsWith("22k"))
               {
                    return acapelaName.Substring(0, acapelaName.Length - "22k".Length);
               }

               if (acapelaName.EndsWith("Acapela Multimedia"))
               {
                    return GetShortAcapelaV6Name(acapelaName);
               }

               return acapelaName;
          }

          public override string ToString()
          {
               return GetNiceName();
          }
     }
}
