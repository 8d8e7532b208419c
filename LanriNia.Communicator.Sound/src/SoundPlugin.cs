/*
 * Exposes the audio output devices to the communicator's buttons and commands, and translates
 * older script lines into new commands. The constructor registers button types and commands and
 * gives each a back-reference to this plugin. It then loads the device list from the shared audio
 * handler and subscribes to its list and volume events. Button queries and actions take a button
 * index that is shifted by a scroll offset into that list, so every device action first passes the
 * same index check. Event handlers and the idle notification reset the scroll position or redraw
 * buttons as devices change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.Utilities.WindowsVersion;
using LanriNia.Communicator.Sound.Properties;
using LanriNia.Communicator.Sound.OutputDeviceVolume;

namespace LanriNia.Communicator.Sound
{
	public class SoundPlugin : PluginClass
	{
		/// <summary>
		/// Device list as returned by the audio handler. It is replaced whole whenever the handler
		/// reports a list change, and is always indexed through _volumeScrollOffset.
		/// </summary>
		private List<OutputDeviceForVolumeHandling> _outputDevices;
		/// <summary>
		/// Index into _outputDevices shown by button index 0. Scroll keeps it between 0 and Count
		/// minus the button count, and it is reset to 0 on a list change and on idle.
		/// </summary>
		private int _volumeScrollOffset;

		public SoundPlugin()
		{
			this.ID = "{8305F24B-F448-4f72-BCF7-4B7ECE19BBB6}";
			this.Name = SoundResources.SoundPluginName;
			this.Description = SoundResources.PluginDescription;

			this.ButtonTypes.Add(new OutputDeviceNameButtonType());
			this.ButtonTypes.Add(new OutputDeviceVolumeButtonType());
			this.ButtonTypes.Add(new ToggleMuteOutputDeviceButtonType());
			this.ButtonTypes.Add(new IncreaseDeviceMasterVolumeButtonType());
			this.ButtonTypes.Add(new DecreaseDeviceMasterVolumeButtonType());
			this.ButtonTypes.Add(new SetDeviceMasterVolumeButtonType());
			this.ButtonTypes.Add(new DisplayVolumeButtonType());

			// Each button type gets this plugin as both its document and its plugin, so its
			// callbacks can reach the device methods below.
			foreach (PluginButtonTypeClass<SoundPlugin> buttonType in this.ButtonTypes)
			{
				buttonType.Document = this;
				buttonType.Plugin = this;
			}

			this.Commands.Add(new PlayCommand());
			this.Commands.Add(new StopCommand());
			this.Commands.Add(new SetMasterVolumeCommand());
			this.Commands.Add(new SetVoiceCommand());
			this.Commands.Add(new ShowWindowsAudioCommand());
			this.Commands.Add(new ToggleMuteOutputDeviceCommand());
			this.Commands.Add(new ChangeDeviceMasterVolumeCommand());
			this.Commands.Add(new SetDeviceMasterVolumeCommand());
			this.Commands.Add(new ScrollVolumeButtonsCommand());

			// Hook up the plugin to all commands
			foreach (PluginCommandClass<SoundPlugin> command in this.Commands)
			{
				command.Plugin = this;
				command.Document = this;
			}

			// Loads the initial list. Later changes arrive through OnOutputListChanged, which
			// fetches a fresh list rather than patching this one.
			_outputDevices = AudioHandlerSingleton.Instance.OutputDeviceHandler.GetOutputDevicesForVolumeHandling();
			AudioHandlerSingleton.Instance.OutputDeviceHandler.OutputListChanged += OnOutputListChanged;
			AudioHandlerSingleton.Instance.OutputDeviceHandler.OutputVolumeChanged += OnOutputVolumeChanged;
		}

		/// <summary>
		/// Redraws two button types by ID and refreshes the window. While DisplayDocument is null
		/// nothing happens, so volume changes before a display is attached produce no redraw.
		/// </summary>
		public void OnOutputVolumeChanged()
		{
			if (DisplayDocument != null)
			{
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{583C792E-17B9-4070-BA07-E037538C984B}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{AD16AB2C-E74B-4149-B72D-80A44BFCB82B}");
				DisplayDocument.Application.Tools.Window.Refresh(); 
			}
		}

		private void OnOutputListChanged()
		{
			_outputDevices = AudioHandlerSingleton.Instance.OutputDeviceHandler.GetOutputDevicesForVolumeHandling();
			// The new list may be shorter, and an old offset could then push every button past its
			// end. Starting again at 0 keeps the buttons mapped to existing devices.
			_volumeScrollOffset = 0;

			// Redraws a wider set of button types than OnOutputVolumeChanged, since a changed list
			// can change which device each button shows.
			if (DisplayDocument != null)
			{
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{0180772D-AA33-4DB9-A70A-1EE16427493E}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{583C792E-17B9-4070-BA07-E037538C984B}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{8196229F-69F6-4C94-B7F0-FEE3B1577D5E}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{B99BC40B-2F43-4DFF-9607-75F664465215}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{A0E38551-CCC3-44E2-8C00-60EDD0F0DAFC}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{DEE61AB2-D145-48BE-8ADB-4C5444A6D3A5}");
				DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType("{AD16AB2C-E74B-4149-B72D-80A44BFCB82B}");
				DisplayDocument.Application.Tools.Window.Refresh(); 
			}
		}

		/// <summary>
		/// The default output device (the first), on which the master volume commands and button act
		/// where the Windows mixer can't be had.
		/// </summary>
		internal OutputDeviceForVolumeHandling DefaultOutputDevice
		{
			get { return _outputDevices.FirstOrDefault(); }
		}

		/// <summary>
		/// Returns an empty string when no device sits at this button once the scroll offset is
		/// applied.
		/// </summary>
		public string GetOutputDeviceName(int buttonIndex)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return string.Empty;
			}

			return GetDevice(buttonIndex).Name;
		}

		/// <summary>
		/// Returns -1 as a no-device marker, so callers must check for it before treating the
		/// result as a volume.
		/// </summary>
		public int GetOutputDeviceVolume(int buttonIndex)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return -1;
			}

			return AudioHandlerSingleton.Instance.OutputDeviceHandler.GetDeviceVolume(GetDevice(buttonIndex));
		}

		/// <summary>
		/// An invalid button index is ignored silently rather than reported. The same holds for the
		/// other device actions below.
		/// </summary>
		public void ToggleMute(int buttonIndex)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return;
			}

			AudioHandlerSingleton.Instance.OutputDeviceHandler.ToggleMute(GetDevice(buttonIndex));

			// If we are not on Vista, we don't get change notification, so manually call method to update UI.
			if (!WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
			{
				OnOutputVolumeChanged();
			}
		}

		public bool IsDeviceMuted(int buttonIndex)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return false;
			}

			return AudioHandlerSingleton.Instance.OutputDeviceHandler.IsDeviceMuted(GetDevice(buttonIndex));
		}

		/// <summary>
		/// newVolume is passed on unchecked, so any range handling is up to the output device
		/// handler. The test sound receives the button index as given, not the index shifted by the
		/// scroll offset.
		/// </summary>
		public void SetDeviceVolume(int buttonIndex, int newVolume)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return;
			}

			AudioHandlerSingleton.Instance.OutputDeviceHandler.SetDeviceVolume(GetDevice(buttonIndex), newVolume);

			// If we are not on Vista, we don't get change notification, so manually call method to update UI.
			if (!WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
			{
				OnOutputVolumeChanged();
			}

			// Play the volume test sound
			AudioHandlerSingleton.Instance.PlayVolumeTestSound(buttonIndex);
		}

		/// <summary>
		/// volumeChange is a relative amount handed to the handler. As in SetDeviceVolume, the UI
		/// is redrawn here only before Vista, and a test sound follows.
		/// </summary>
		public void ChangeDeviceVolume(int buttonIndex, float volumeChange)
		{
			if (!IsValidButtonIndex(buttonIndex))
			{
				return;
			}

			AudioHandlerSingleton.Instance.OutputDeviceHandler.ChangeDeviceVolume(GetDevice(buttonIndex), volumeChange);

			// If we are not on Vista, we don't get change notification, so manually call method to update UI.
			if (!WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
			{
				OnOutputVolumeChanged();
			}

			// Play the volume test sound
			AudioHandlerSingleton.Instance.PlayVolumeTestSound(buttonIndex);
		}

		/// <summary>
		/// A button is visible exactly when a device exists at its scrolled position, so scrolling
		/// near the end of the list hides the trailing buttons.
		/// </summary>
		public bool GetButtonVisibility(int buttonIndex)
		{
			return IsValidButtonIndex(buttonIndex);
		}

		/// <summary>
		/// Sets the scroll offset for the given scroll type and returns true. Types not listed
		/// leave the offset alone and return false. With 5 devices and 3 buttons, ScrollToEnd gives
		/// offset 2. From 0, pageDown asks for 3 and is clamped to 2. From 2, pageUp asks for -1
		/// and is clamped to 0.
		/// </summary>
		public bool SetScrolling(ScrollType type, int custom, int buttonCount)
		{
			switch (type)
			{
				case ScrollType.ScrollToStart:
					_volumeScrollOffset = 0;
					return true;
				case ScrollType.ScrollToEnd:
					// Max with 0 keeps the offset at 0 when there are fewer devices than buttons:
					// 2 devices and 3 buttons give -1, which is stored as 0.
					_volumeScrollOffset = Math.Max(_outputDevices.Count - buttonCount, 0);
					return true;
				case ScrollType.pageUp:
					_volumeScrollOffset = Scroll(-1 * buttonCount, buttonCount);
					return true;
				case ScrollType.pageDown:
					_volumeScrollOffset = Scroll(buttonCount, buttonCount);
					return true;
				case ScrollType.ScrollDownCustom:
					_volumeScrollOffset = Scroll(custom, buttonCount);
					return true;
				case ScrollType.ScrollUpCustom:
					_volumeScrollOffset = Scroll(-1 * custom, buttonCount);
					return true;
				case ScrollType.ScrollToCustom:
					_volumeScrollOffset = ScrollTo(custom, buttonCount);
					return true;
			}

			return false;
		}

		/// <summary>
		/// Turns an absolute position into a delta from the current offset, so the clamping in
		/// Scroll is shared. With offset 1, custom 10, 5 devices and 3 buttons, the delta is 9 and
		/// the target 10, clamped to 2.
		/// </summary>
		private int ScrollTo(int newPosition, int buttonCount)
		{
			int scrollDelta = newPosition - _volumeScrollOffset;

			return Scroll(scrollDelta, buttonCount);
		}

		/// <summary>
		/// Returns the clamped offset without storing it; every caller assigns the result to
		/// _volumeScrollOffset itself.
		/// </summary>
		private int Scroll(int scrollValue, int buttonCount)
		{
			int newPosition = _volumeScrollOffset + scrollValue;

			// Clamp the new position to the valid scroll range.
			if (newPosition < 0)
			{
				return 0;
			}
			// The upper limit is the offset that puts the last device on the last button.
			if (newPosition > _outputDevices.Count - buttonCount)
			{
				return Math.Max(_outputDevices.Count - buttonCount, 0);
			}

			return newPosition;
		}

		/// <summary>
		/// buttonIndex counts visible buttons from 0. With offset 2 and 5 devices, indexes 0 to 2
		/// map to devices 2 to 4. Index 3 is rejected because 3 + 2 reaches Count.
		/// </summary>
		private bool IsValidButtonIndex(int buttonIndex)
		{
			if ((buttonIndex < 0) || (buttonIndex + _volumeScrollOffset >= _outputDevices.Count))
			{
				return false;
			}

			return true;
		}

		// Returns the device present at buttonIndex (= number o button minus one).
		// Handles scrolling internally.
		private OutputDeviceForVolumeHandling GetDevice(int buttonIndex)
		{
			// Returns null for an invalid index. Each public method above checks the index before
			// calling, so this null is never dereferenced there.
			if (!IsValidButtonIndex(buttonIndex))
			{
				return null;
			}

			return _outputDevices[buttonIndex + _volumeScrollOffset];
		}

		/// <summary>
		/// Only the idle notification is handled, and it returns the volume buttons to the start of
		/// the device list. Other notification IDs are ignored.
		/// </summary>
		public override void Notify(int notifyID, string extraInformation)
		{
			switch (notifyID)
			{
				case (int)PluginDocumentNotificationType.Idle:
					{
						_volumeScrollOffset = 0;
						break;
					}
				default:
					break;
			}
		}

		/// <summary>
		/// Translates one version 3 script line into a new command through the display document's
		/// converter. Returns true if the command name was recognised; names are matched
		/// case-insensitively. Boolean arguments are compared case-sensitively: Wait becomes true
		/// only for exactly "True", and Revert stays true unless it is exactly "False".
		/// </summary>
		public override bool ConvertCommand(string line)
		{
			Version3ScriptCommandParser Version3Command = new Version3ScriptCommandParser(line);
			string command = Version3Command.GetCommand();
			Version3CommandConverter converter = this.DisplayDocument.Application.Tools.CommandConverter;
			string parameter;
			bool boolParameter;
			bool revert;
			if (string.Compare(command, "PlayButtonText", true) == 0)
			{
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.recorded).ToString());
				converter.AddParameter("Source", ((int)PlayCommand.Source.button).ToString());
				parameter = Version3Command.GetParameter(0);
				boolParameter = false;
				revert = true;
				if (parameter.Equals("True"))
				{
					boolParameter = true;
				}
				converter.AddParameter("Wait", boolParameter.ToString());
				parameter = Version3Command.GetParameter(1);
				if (parameter.Equals("False"))
				{
					revert = false;
				}
				converter.AddParameter("Revert", revert.ToString());
				return true;
			}
			else if ((string.Compare(command, "PlayText", true) == 0) || (string.Compare(command, "PlayWord", true) == 0))
			{
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.recorded).ToString());
				converter.AddParameter("Source", ((int)PlayCommand.Source.custom).ToString());
				parameter = Version3Command.GetParameter(0);
				converter.AddParameter("Parameter", parameter);
				parameter = Version3Command.GetParameter(1);
				boolParameter = false;
				revert = true;
				if (parameter.Equals("True"))
				{
					boolParameter = true;
				}
				converter.AddParameter("Wait", boolParameter.ToString());
				parameter = Version3Command.GetParameter(2);
				if (parameter.Equals("False"))
				{
					revert = false;
				}
				converter.AddParameter("Revert", revert.ToString());
				return true;
			}
			else if ((string.Compare(command, "PlaySound", true) == 0) || (string.Compare(command, "PlayWave", true) == 0))
			{
				// File playback adds no Source or Revert parameter, only the path and Wait.
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.file).ToString());
				parameter = Version3Command.GetParameter(0);
				converter.AddParameter("Parameter", parameter);
				parameter = Version3Command.GetParameter(1);
				boolParameter = false;
				if (parameter.Equals("True"))
				{
					boolParameter = true;
				}
				converter.AddParameter("Wait", boolParameter.ToString());
				return true;
			}
			else if ((string.Compare(command, "Say", true) == 0))
			{
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.synthesized).ToString());
				converter.AddParameter("Source", ((int)PlayCommand.Source.custom).ToString());
				parameter = Version3Command.GetParameter(0);
				converter.AddParameter("Parameter", parameter);
				parameter = Version3Command.GetParameter(1);
				boolParameter = false;
				if (parameter.Equals("True"))
				{
					boolParameter = true;
				}
				converter.AddParameter("Wait", boolParameter.ToString());
				return true;
			}
			else if ((string.Compare(command, "SayButtonText", true) == 0))
			{
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.synthesized).ToString());
				converter.AddParameter("Source", ((int)PlayCommand.Source.button).ToString());
				parameter = Version3Command.GetParameter(0);
				boolParameter = false;
				if (parameter.Equals("True"))
				{
					boolParameter = true;
				}
				converter.AddParameter("Wait", boolParameter.ToString());
				return true;
			}
			else if ((string.Compare(command, "SaySameAsText", true) == 0))
			{
				// SaySameAsText reads no arguments and always sends Wait as false.
				converter.AddCommand("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}");
				converter.AddParameter("Type", ((int)PlayCommand.Type.synthesized).ToString());
				converter.AddParameter("Source", ((int)PlayCommand.Source.button).ToString());
				converter.AddParameter("Wait", false.ToString());
				return true;
			}
			else if ((string.Compare(command, "SetVolume", true) == 0))
			{
				converter.AddCommand(SetMasterVolumeCommand.CommandID);
				converter.AddParameter("VolumeChangeType", ((int)SetMasterVolumeCommand.VolumeChangeType.FixedVolume).ToString());
				// int.Parse throws on a non-numeric argument. The old range of 0 to 255 is scaled
				// to 0 to 100 with integer division, so 128 becomes 12800 / 255 = 50 and 255
				// becomes 100.
				int intParameter = int.Parse(Version3Command.GetParameter(0));
				intParameter = (100 * intParameter) / 255;
				converter.AddParameter("FixedVolume", intParameter.ToString());
				return true;
			}
			else if ((string.Compare(command, "VolumeUp", true) == 0))
			{
				// No step size is carried over; only the change type is set, for both VolumeUp and
				// VolumeDown.
				converter.AddCommand(SetMasterVolumeCommand.CommandID);
				converter.AddParameter("VolumeChangeType", ((int)SetMasterVolumeCommand.VolumeChangeType.IncreaseVolume).ToString());
				return true;
			}
			else if ((string.Compare(command, "VolumeDown", true) == 0))
			{
				converter.AddCommand(SetMasterVolumeCommand.CommandID);
				converter.AddParameter("VolumeChangeType", ((int)SetMasterVolumeCommand.VolumeChangeType.DecreaseVolume).ToString());
				return true;
			}
			else if ((string.Compare(command, "StopPlaying", true) == 0))
			{
				converter.AddCommand(StopCommand.CommandID);
				return true;
			}

			// Unrecognised commands return false without adding anything to the converter.
			return false;
		}
	}
}
