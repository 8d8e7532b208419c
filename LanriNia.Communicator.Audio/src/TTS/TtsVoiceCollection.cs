/*
 * Builds the list of text-to-speech voices that the Chant wrapper offers and tracks which voice is
 * active. Initialize registers each installed Acapela version in turn (6, 8, 9) and collects the
 * CEAPI_Acapela voices found under each registration. It then adds all other voices and picks the
 * active voice from the name and version saved in AudioState, or from built-in preference lists.
 * Selecting a voice re-registers the matching license when needed, which destroys and recreates
 * the Chant engine, and then applies engine and speed. AudioState.SapiEnabled is shared state: a
 * failed engine creation clears it and ends initialization early.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Audio.AudioLogging;

namespace LanriNia.Communicator.Audio.TTS
{
	internal class TtsVoiceCollection
	{
		/// <summary>
		/// Selects the filter EnumerateVoices applies: AcapelaVoices keeps only CEAPI_Acapela
		/// engines, OtherVoices keeps every other API.
		/// </summary>
		private enum VoiceVendor
		{
			AcapelaVoices,
			OtherVoices
		}
		/// <summary>
		/// Voices in discovery order. A voice's position here is the index used by
		/// _activeVoiceIndex, SetActiveVoice(int) and GetVoiceAt. Entries are only appended, never
		/// reordered, between Clear calls.
		/// </summary>
		private List<TtsVoice> _arrayVoices = new List<TtsVoice>();
		/// <summary>
		/// Groups voices by GetVoiceName() to detect name clashes. It is cleared together with
		/// _arrayVoices and filled cumulatively by AssertUniqueVoiceNames after every enumeration
		/// pass.
		/// </summary>
		private Dictionary<string, List<TtsVoice>> _uniqueVoicesList = new Dictionary<string, List<TtsVoice>>();
		/// <summary>
		/// -1 means no active voice; GetActiveVoice then returns a fresh empty placeholder.
		/// </summary>
		private int _activeVoiceIndex = -1;
		private readonly AudioState _audioState;
		private ChantWrapper _chantWrapper;
		private AcapelaHandler _acapelaHandler;
		/// <summary>
		/// Set only after Initialize completes every step, so an early return leaves it false.
		/// </summary>
		private bool _hasInitialized = false;

		internal TtsVoiceCollection(AudioState audioState)
		{
			this._audioState = audioState;
		}

		/// <summary>
		/// Must be assigned before Initialize, which reads Enabled on it at once; it is write-only,
		/// so the wrapper always comes from outside.
		/// </summary>
		internal ChantWrapper ChantWrapper
		{
			set
			{
				this._chantWrapper = value;
			}
		}

		/// <summary>
		/// Supplies the installed and registered Acapela versions and performs license
		/// registration. It is needed before Initialize and before any voice switch.
		/// </summary>
		internal AcapelaHandler AcapelaHandler
		{
			set
			{
				this._acapelaHandler = value;
			}
		}

		internal void Initialize()
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin init");
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Has initialized: " + this._hasInitialized);
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Chant enabled: " + this._chantWrapper.Enabled);
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Sapi enabled: " + this._audioState.SapiEnabled);
			// Builds the list only once, and only while both Chant and SAPI are enabled; a call
			// that finds either disabled just logs. While SapiEnabled stays false, an aborted
			// build does not rerun.
			if (!this._hasInitialized && this._chantWrapper.Enabled && this._audioState.SapiEnabled)
			{
				// Both collections are emptied so that the build starts from nothing even if an
				// earlier partial run left entries behind.
				this._arrayVoices.Clear();
				this._uniqueVoicesList.Clear();
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin enumerate Acapela 6");
				// Versions are enumerated 6, 8, 9 in turn. Each may destroy and recreate the Chant
				// object to register its license. A failed recreate clears SapiEnabled, which the
				// check after each call detects.
				this.EnumerateAcapelaVoices(AcapelaHandler.AcapelaVersion.V6);
				if (!this._audioState.SapiEnabled)
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Error("TtsVoiceCollection: Sapi disabled due to error for Acapela 6");
					return;
				}
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin enumerate Acapela 8");
				this.EnumerateAcapelaVoices(AcapelaHandler.AcapelaVersion.V8);
				if (!this._audioState.SapiEnabled)
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Error("TtsVoiceCollection: Sapi disabled due to error for Acapela 8");
					return;
				}
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin enumerate Acapela 9");
				this.EnumerateAcapelaVoices(AcapelaHandler.AcapelaVersion.V9);
				if (!this._audioState.SapiEnabled)
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Error("TtsVoiceCollection: Sapi disabled due to error for Acapela 9");
					return;
				}
				// When no Acapela registration ran, the Chant object may not exist yet, so it is
				// created here before the other voices are read.
				if (!this._chantWrapper.HasBeenCreated())
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin create Chant");
					this.CreateChantObject();
					if (!this._audioState.SapiEnabled)
					{
						LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Error("TtsVoiceCollection: Sapi disabled due to error in chant");
						return;
					}
				}
				// Other voices go after all CEAPI_Acapela voices, and then the active voice is
				// chosen from the complete list.
				this.EnumerateOtherVoices();
				this.SetActiveVoiceToDefault();
				this._hasInitialized = true;
			}
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: End init");
		}

		internal void SetActiveVoice(TtsVoice newActiveVoice)
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: SetActiveVoice.");
			if (newActiveVoice == null)
			{
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: voice = null, aborting.");
				return;
			}
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info(string.Concat(new object[]
			{
				"TtsVoiceCollection: Setting active voice. Name: ",
				newActiveVoice.Name,
				", Api: ",
				newActiveVoice.GetApiName(),
				", Version: ",
				newActiveVoice.AcapelaVersion
			}));
			// IndexOf matches with ==, so a voice not in the collection gives -1, which
			// SetActiveVoice(int) ignores.
			int index = this.IndexOf(newActiveVoice);
			this.SetActiveVoice(index);
		}

		public void SetActiveVoice(int index)
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Setting active voice: " + index);
			// Out-of-range indexes, including -1, change nothing.
			if (index >= 0 && index < this._arrayVoices.Count)
			{
				TtsVoice ttsVoice = this._arrayVoices[index];
				// The license comes first. For a CEAPI_Acapela voice of another version this
				// recreates the Chant object, so engine and speed must be applied afterwards. If
				// registration fails, the previous active index and AudioState values stay as they
				// were.
				if (this.RegisterAcapelaLicense(ttsVoice))
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Setting engine: " + ttsVoice.Name);
					this._chantWrapper.SetCurrentEngine(ttsVoice.Name);
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Setting speed: " + this._audioState.Speed);
					this._chantWrapper.SetSpeed(this._audioState.Speed);
					// Writing name and version back to AudioState lets SetActiveVoiceToDefault
					// restore this voice on a later build.
					this._audioState.VoiceName = ttsVoice.Name;
					this._audioState.VoiceVersion = ttsVoice.AcapelaVersion;
					this._activeVoiceIndex = index;
				}
			}
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Setting active voice done.");
		}

		internal void SetActiveVoice(string name, AcapelaHandler.AcapelaVersion version, bool useDefaultIfNotFound)
		{
			// With no active voice this is an empty-named placeholder, so any non-empty name goes
			// on to the search.
			TtsVoice activeVoice = this.GetActiveVoice();
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info(string.Concat(new object[]
			{
				"TtsVoiceCollection: Setting active voice by name and version. Name: ",
				name,
				", version: ",
				version
			}));
			// Does nothing when the active voice already has this name (case-insensitive) and
			// either the same version or NoVersion was asked for. Example: with X active at V8, a
			// request for x with NoVersion changes nothing, while X with V9 searches.
			if (string.Compare(activeVoice.Name, name, true) != 0 || (activeVoice.AcapelaVersion != version && version != AcapelaHandler.AcapelaVersion.NoVersion))
			{
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Try to find voice.");
				// Takes the first voice in list order whose name matches case-insensitively and
				// whose version matches, with NoVersion acting as a wildcard.
				for (int i = 0; i < this._arrayVoices.Count; i++)
				{
					TtsVoice ttsVoice = this._arrayVoices[i];
					if (string.Compare(ttsVoice.Name, name, true) == 0 && (ttsVoice.AcapelaVersion == version || version == AcapelaHandler.AcapelaVersion.NoVersion))
					{
						LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Found voice.");
						this.SetActiveVoice(i);
						return;
					}
				}
				// With no exact match, tries a CEAPI_Acapela voice with the same short name, and
				// then the default voice when useDefaultIfNotFound is true. An empty result leaves
				// the active voice unchanged.
				string alternativeVoice = this.GetAlternativeVoice(name, useDefaultIfNotFound);
				if (!string.IsNullOrEmpty(alternativeVoice))
				{
					LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Set alterantive voice instead.");
					// IndexOf(string) picks the first voice with that name, whatever its version.
					this.SetActiveVoice(this.IndexOf(alternativeVoice));
				}
			}
		}

		internal TtsVoice GetActiveVoice()
		{
			// Only -1 is treated as unset; any other value indexes the list directly, so
			// SetActiveVoiceIndex must be given -1 or a valid index.
			if (this._activeVoiceIndex != -1)
			{
				return this._arrayVoices[this._activeVoiceIndex];
			}
			// A new placeholder on each call, with an empty name and CEAPI_None.
			return new TtsVoice(string.Empty, Chant.Shared.ChantEngineAPI.CEAPI_None);
		}

		/// <summary>
		/// Stores the index without the range check, license registration or engine change that
		/// SetActiveVoice(int) performs.
		/// </summary>
		internal void SetActiveVoiceIndex(int index)
		{
			this._activeVoiceIndex = index;
		}

		internal int GetActiveVoiceIndex()
		{
			return this._activeVoiceIndex;
		}

		internal TtsVoice GetVoiceAt(int index)
		{
			if (index >= 0 && index < this._arrayVoices.Count)
			{
				return this._arrayVoices[index];
			}
			// Out of range gives a placeholder with an empty name and CEAPI_SAPI5, unlike the
			// CEAPI_None placeholder from GetActiveVoice.
			return new TtsVoice(string.Empty, Chant.Shared.ChantEngineAPI.CEAPI_SAPI5);
		}

		public string GetVoiceNameAt(int index)
		{
			string result;
			if (index >= 0 && index < this._arrayVoices.Count)
			{
				result = this._arrayVoices[index].Name;
			}
			else
			{
				result = string.Empty;
			}
			return result;
		}

		public int Count
		{
			get
			{
				return this._arrayVoices.Count;
			}
		}

		private void EnumerateVoices(TtsVoiceCollection.VoiceVendor voiceVendor)
		{
			// Walks every engine index Chant reports; GetTtsVoice may return null for an index,
			// and such entries are skipped.
			int engineCount = this._chantWrapper.GetEngineCount();
			int addedVoiceCount = 0;
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Debug("TtsVoiceCollection: Enumerating " + engineCount + " voices.");
			for (int i = 0; i < engineCount; i++)
			{
				TtsVoice ttsVoice = this._chantWrapper.GetTtsVoice(i);
				if (ttsVoice != null)
				{
					bool addVoice = false;
					if (voiceVendor == TtsVoiceCollection.VoiceVendor.AcapelaVoices)
					{
						if (ttsVoice.Api == Chant.Shared.ChantEngineAPI.CEAPI_Acapela)
						{
							// Each CEAPI_Acapela voice is stamped with the version registered just
							// before this pass, which is how voices of versions 6, 8 and 9 are
							// told apart.
							this.SetAcapelaVersionFromRegisteredVersion(ref ttsVoice);
							addVoice = true;
						}
					}
					else
					{
						if (ttsVoice.Api != Chant.Shared.ChantEngineAPI.CEAPI_Acapela)
						{
							this.Add(ttsVoice);
							addVoice = true;
						}
					}
					if (addVoice)
					{
						LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Found voice: " + ttsVoice.Name);
						// Add ignores a voice that IndexOf already finds, so each voice object is
						// stored at most once.
						this.Add(ttsVoice);
						addedVoiceCount++;
					}
					else
					{
						LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Debug("TtsVoiceCollection: Found voice, but not added: " + ttsVoice.Name);
					}
				}
			}
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Found " + addedVoiceCount + " voices.");
			// Runs after every pass, so clashes between voices from different passes are flagged
			// too.
			this.AssertUniqueVoiceNames();
		}

		/// <summary>
		/// Files each voice once under its GetVoiceName() key. When a key holds two or more voices,
		/// it sets AddDetailsToNiceName on all of them. Example: two voices both named X, from
		/// versions 6 and 8, both get details. The flag is never cleared here.
		/// </summary>
		private void AssertUniqueVoiceNames()
		{
			foreach (TtsVoice current in this._arrayVoices)
			{
				string voiceName = current.GetVoiceName();
				if (!this._uniqueVoicesList.ContainsKey(voiceName))
				{
					this._uniqueVoicesList.Add(voiceName, new List<TtsVoice>());
				}
				List<TtsVoice> list = this._uniqueVoicesList[voiceName];
				if (!list.Contains(current))
				{
					list.Add(current);
				}
				if (list.Count > 1)
				{
					foreach (TtsVoice current2 in list)
					{
						current2.AddDetailsToNiceName = true;
					}
				}
			}
		}

		private void EnumerateAcapelaVoices(AcapelaHandler.AcapelaVersion version)
		{
			AcapelaHandler.AcapelaVersion installedVersions = this._acapelaHandler.InstalledVersions;
			// The requested version must be fully present in the InstalledVersions flags. Example:
			// with V6|V9 installed, asking for V8 skips the pass and asking for V9 proceeds.
			if ((installedVersions & version) == version)
			{
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Enumerating voices (" + this.AcapelaVersionToString(version) + ")");
				// A failed registration skips this pass, but Initialize continues unless
				// SapiEnabled was cleared.
				if (this.RegisterAcapelaLicense(version))
				{
					this.EnumerateVoices(TtsVoiceCollection.VoiceVendor.AcapelaVoices);
				}
			}
		}

		private void EnumerateOtherVoices()
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Enumerating voices (other)");
			this.EnumerateVoices(TtsVoiceCollection.VoiceVendor.OtherVoices);
		}

		private void Add(TtsVoice ttsVoice)
		{
			if (!this.IsAdded(ttsVoice))
			{
				this._arrayVoices.Add(ttsVoice);
			}
		}

		internal int IndexOf(TtsVoice ttsVoice)
		{
			for (int i = 0; i < this._arrayVoices.Count; i++)
			{
				if (this._arrayVoices[i] == ttsVoice)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Case-insensitive name match; returns the first position whatever the Acapela version, or
		/// -1.
		/// </summary>
		internal int IndexOf(string strName)
		{
			for (int i = 0; i < this._arrayVoices.Count; i++)
			{
				if (string.Compare(this._arrayVoices[i].Name, strName, true) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		internal bool IsAdded(TtsVoice ttsVoice)
		{
			return this.IndexOf(ttsVoice) != -1;
		}

		private bool RegisterAcapelaLicense(TtsVoice ttsVoice)
		{
			// Voices of other APIs need no license and pass straight through as true.
			return	ttsVoice.Api != Chant.Shared.ChantEngineAPI.CEAPI_Acapela || 
				    this.RegisterAcapelaLicense(ttsVoice.AcapelaVersion);
		}

		private bool RegisterAcapelaLicense(AcapelaHandler.AcapelaVersion acapelaVersion)
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Begin RegisterAcapelaLicense");
			bool result;
			// Nothing to do when the engine exists and this version is already registered.
			// Otherwise the engine is destroyed, the license is registered and the engine is
			// recreated, in that order.
			if (this._chantWrapper.HasBeenCreated() && this._acapelaHandler.RegisteredVersion == acapelaVersion)
			{
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: End RegisterAcapelaLicense");
				result = true;
			}
			else
			{
				this._chantWrapper.Destroy();
				// The recreate runs even when Register fails, and the returned value is Register's
				// result; a failed recreate shows only through SapiEnabled.
				bool flag = this._acapelaHandler.Register(acapelaVersion);
				this.CreateChantObject();
				LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Done RegisterAcapelaLicense: " + flag);
				result = flag;
			}
			return result;
		}

		internal void SetAcapelaVersionFromRegisteredVersion(ref TtsVoice ttsVoice)
		{
			// Assigns through the reference; only CEAPI_Acapela voices change, and they take
			// whatever version is registered at the time of the call.
			if (ttsVoice.Api == Chant.Shared.ChantEngineAPI.CEAPI_Acapela)
			{
				ttsVoice.AcapelaVersion = this._acapelaHandler.RegisteredVersion;
			}
		}

		private void SetActiveVoiceToDefault()
		{
			LanriNia.Communicator.Audio.AudioLogging.Logger.Instance.Info("TtsVoiceCollection: Setting default voice");
			string voiceName = this._audioState.VoiceName;
			AcapelaHandler.AcapelaVersion voiceVersion = this._audioState.VoiceVersion;
			// A saved name in AudioState wins; with none, the default voice is looked up and
			// applied. Both paths allow the default as a fallback.
			if (string.IsNullOrEmpty(voiceName))
			{
				TtsVoice defaultVoice = this.GetDefaultVoice();
				if (defaultVoice != null)
				{
					this.SetActiveVoice(defaultVoice.Name, defaultVoice.AcapelaVersion, true);
				}
			}
			else
			{
				this.SetActiveVoice(voiceName, voiceVersion, true);
			}
		}
		private string GetAlternativeVoice(string engineName, bool useDefaultIfNotFound)
		{
			// Returns the name of a CEAPI_Acapela voice sharing the short name, else the default
			// voice's name when allowed, else an empty string.
			string babTtsVoice = this.GetBabTtsVoice(engineName);
			if (babTtsVoice == string.Empty && useDefaultIfNotFound)
			{
				TtsVoice defaultVoice = this.GetDefaultVoice();
				if (defaultVoice != null)
				{
					return defaultVoice.Name;
				}
			}
			return babTtsVoice;
		}

		private string GetBabTtsVoice(string engineName)
		{
			// Compares short Acapela names case-insensitively, so a request can fall back to a
			// voice of another version with the same short name.
			string shortAcapelaName = TtsVoice.GetShortAcapelaName(engineName);
			for (int i = 0; i < this._arrayVoices.Count; i++)
			{
				TtsVoice ttsVoice = this._arrayVoices[i];
				if (ttsVoice.Api == Chant.Shared.ChantEngineAPI.CEAPI_Acapela)
				{
					string voiceShortAcapelaName = TtsVoice.GetShortAcapelaName(ttsVoice.Name);
					if (string.Compare(shortAcapelaName, voiceShortAcapelaName, true) == 0)
					{
						return ttsVoice.Name;
					}
				}
			}
			return string.Empty;
		}

		private TtsVoice GetDefaultVoice()
		{
			// Tries three preference lists in turn; each later list is consulted only when the
			// previous one found nothing. The result may be null.
			TtsVoice ttsVoice = this.GetDefaultAcapelaVoice();
			if (ttsVoice == null || string.IsNullOrEmpty(ttsVoice.Name))
			{
				ttsVoice = this.GetDefaultNeoSpeechVoice();
			}
			if (ttsVoice == null || string.IsNullOrEmpty(ttsVoice.Name))
			{
				ttsVoice = this.GetDefaultMicrosoftVoice();
			}
			return ttsVoice;
		}

		private TtsVoice GetDefaultAcapelaVoice()
		{
			List<string> list = new List<string>();
			this.GetPreferredAcapelaVoices(ref list);
			int count = list.Count;
			int voiceCount = this._arrayVoices.Count;
			// The preference list is the outer loop, so list order beats collection order: if the
			// first and third names are both installed, the first wins wherever it sits.
			for (int i = 0; i < count; i++)
			{
				string text = list[i];
				for (int j = 0; j < voiceCount; j++)
				{
					TtsVoice ttsVoice = this._arrayVoices[j];
					if (ttsVoice.Api == Chant.Shared.ChantEngineAPI.CEAPI_Acapela)
					{
						string shortAcapelaName = TtsVoice.GetShortAcapelaName(ttsVoice.Name);
						if (string.Compare(shortAcapelaName, text, true) == 0)
						{
							return ttsVoice;
						}
					}
				}
			}
			return null;
		}

		private void GetPreferredAcapelaVoices(ref List<string> preferredVoices)
		{
			// Order sets priority; entries are compared with GetShortAcapelaName of each
			// CEAPI_Acapela voice.
			preferredVoices.Add("Heather");
			preferredVoices.Add("Ryan");
			preferredVoices.Add("Tracy");
			preferredVoices.Add("Laura");
			preferredVoices.Add("Kenny");
			preferredVoices.Add("Nelly");
			preferredVoices.Add("Micah");
			preferredVoices.Add("Saul");
			preferredVoices.Add("Will");
			preferredVoices.Add("Ella");
			preferredVoices.Add("Josh");
			preferredVoices.Add("Kari");
			preferredVoices.Add("Olav");
			preferredVoices.Add("Bente");
			preferredVoices.Add("Trygve");
			preferredVoices.Add("Vegard");
			preferredVoices.Add("Lucy");
			preferredVoices.Add("Graham");
			preferredVoices.Add("Peter");
			preferredVoices.Add("Rachel");
			preferredVoices.Add("QueenElizabeth");
			preferredVoices.Add("Harry");
			preferredVoices.Add("Rosie");
			preferredVoices.Add("Emma");
			preferredVoices.Add("Erik");
			preferredVoices.Add("Elin");
			preferredVoices.Add("Emil");
			preferredVoices.Add("Femke");
			preferredVoices.Add("Max");
			preferredVoices.Add("Hilde");
			preferredVoices.Add("Jan");
			preferredVoices.Add("Daan");
			preferredVoices.Add("Jasmijn");
			preferredVoices.Add("Sofie");
			preferredVoices.Add("Jeroen");
			preferredVoices.Add("Els");
			preferredVoices.Add("Mette");
			preferredVoices.Add("Rasmus");
			preferredVoices.Add("Poul");
			preferredVoices.Add("Klaus");
			preferredVoices.Add("Julia");
			preferredVoices.Add("Andreas");
			preferredVoices.Add("Lea");
			preferredVoices.Add("Jonas");
			preferredVoices.Add("Sarah");
			preferredVoices.Add("Julie");
			preferredVoices.Add("Margaux");
			preferredVoices.Add("Claire");
			preferredVoices.Add("Bruno");
			preferredVoices.Add("Alice");
			preferredVoices.Add("Antoine");
			preferredVoices.Add("Caroline");
			preferredVoices.Add("Jean-Paul");
			preferredVoices.Add("Rosa");
			preferredVoices.Add("Maria");
			preferredVoices.Add("Antonio");
			preferredVoices.Add("Javier");
			preferredVoices.Add("Ines");
			preferredVoices.Add("Sanna");
			preferredVoices.Add("Matti");
			preferredVoices.Add("Marcia");
			preferredVoices.Add("Carlos");
			preferredVoices.Add("Paola");
			preferredVoices.Add("Chiara");
			preferredVoices.Add("Vittorio");
			preferredVoices.Add("Fabiana");
			preferredVoices.Add("Celia");
			preferredVoices.Add("Elia");
			preferredVoices.Add("Ester");
			preferredVoices.Add("Ipek");
			preferredVoices.Add("Ceren");
			preferredVoices.Add("Baris");
			preferredVoices.Add("Jane");
			preferredVoices.Add("John");
		}

		private TtsVoice GetDefaultNeoSpeechVoice()
		{
			List<string> list = new List<string>();
			this.GetPreferredNeoSpeechVoices(ref list);
			int count = list.Count;
			int voiceCount = this._arrayVoices.Count;
			for (int i = 0; i < count; i++)
			{
				string value = list[i];
				for (int j = 0; j < voiceCount; j++)
				{
					TtsVoice ttsVoice = this._arrayVoices[j];
					// Case-sensitive substring match against voices of any API, not only one
					// vendor's.
					if (ttsVoice.Name.IndexOf(value) != -1)
					{
						return ttsVoice;
					}
				}
			}
			return null;
		}

		private void GetPreferredNeoSpeechVoices(ref List<string> preferredNeoSpeechVoices)
		{
			preferredNeoSpeechVoices.Add("VW Hui");
			preferredNeoSpeechVoices.Add("VW Liang");
			preferredNeoSpeechVoices.Add("VW Misaki");
			preferredNeoSpeechVoices.Add("VW Show");
		}

		private TtsVoice GetDefaultMicrosoftVoice()
		{
			List<string> list = new List<string>();
			this.GetPreferredMicrosoftVoices(ref list);
			int count = list.Count;
			int voiceCount = this._arrayVoices.Count;
			for (int i = 0; i < count; i++)
			{
				string value = list[i];
				for (int j = 0; j < voiceCount; j++)
				{
					TtsVoice ttsVoice = this._arrayVoices[j];
					// Substring match, so the longer entries listed first take priority over the
					// bare names, and a bare name matches any voice whose name contains it.
					if (ttsVoice.Name.IndexOf(value) != -1)
					{
						return ttsVoice;
					}
				}
			}
			return null;
		}

		private void GetPreferredMicrosoftVoices(ref List<string> preferredMicrosoftVoices)
		{
			preferredMicrosoftVoices.Add("Microsoft Lili");
			preferredMicrosoftVoices.Add("Lili");
			preferredMicrosoftVoices.Add("Microsoft Anna");
			preferredMicrosoftVoices.Add("Microsoft Sam");
			preferredMicrosoftVoices.Add("Microsoft Mary");
			preferredMicrosoftVoices.Add("Anna");
			preferredMicrosoftVoices.Add("Sam");
			preferredMicrosoftVoices.Add("Mary");
		}

		internal void CreateChantObject()
		{
			// The static error flag is raised before Create and lowered only after it returns. Any
			// exception leaves the flag raised and clears SapiEnabled, which callers check instead
			// of a return value.
			AudioState.SetErrorAtInit(true);
			try
			{
				this._chantWrapper.Create();
			}
			catch
			{
				this._audioState.SapiEnabled = false;
				return;
			}
			AudioState.SetErrorAtInit(false);
		}

		/// <summary>
		/// Builds log text for a single version or any combination of the three; NoVersion and any
		/// other value get fixed labels.
		/// </summary>
		private string AcapelaVersionToString(AcapelaHandler.AcapelaVersion version)
		{
			string result;
			if (version == AcapelaHandler.AcapelaVersion.V6)
			{
				result = "version 6";
			}
			else
			{
				if (version == AcapelaHandler.AcapelaVersion.V8)
				{
					result = "version 8";
				}
				else
				{
					if (version == AcapelaHandler.AcapelaVersion.V9)
					{
						result = "version 9";
					}
					else
					{
						if (version == (AcapelaHandler.AcapelaVersion.V6 | AcapelaHandler.AcapelaVersion.V8))
						{
							result = "version 6 & 8";
						}
						else
						{
							if (version == (AcapelaHandler.AcapelaVersion.V6 | AcapelaHandler.AcapelaVersion.V9))
							{
								result = "version 6 & 9";
							}
							else
							{
								if (version == (AcapelaHandler.AcapelaVersion.V8 | AcapelaHandler.AcapelaVersion.V9))
								{
									result = "version 8 & 9";
								}
								else
								{
									if (version == (AcapelaHandler.AcapelaVersion.V6 | AcapelaHandler.AcapelaVersion.V8 | AcapelaHandler.AcapelaVersion.V9))
									{
										result = "version 6, 8, & 9";
									}
									else
									{
										result = ((version == AcapelaHandler.AcapelaVersion.NoVersion) ? "no version" : "unknown version");
									}
								}
							}
						}
					}
				}
			}
			return result;
		}
		public TtsVoice GetVoice(string name, AcapelaHandler.AcapelaVersion version)
		{
			// Unlike the other lookups, the name must match exactly, case included; NoVersion
			// matches any version. Returns null when nothing matches.
			for (int i = 0; i < this.Count; i++)
			{
				TtsVoice voiceAt = this.GetVoiceAt(i);
				if (voiceAt.Name == name)
				{
					if (version == AcapelaHandler.AcapelaVersion.NoVersion || version == voiceAt.AcapelaVersion)
					{
						return voiceAt;
					}
				}
			}
			return null;
		}
	}
}
