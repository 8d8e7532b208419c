/*
 * Shows the current master playback volume on a display button, either as a percentage or as the
 * muted text. On Windows Vista or newer the value comes from an EndpointVolume. On older systems
 * it comes from the first speaker destination line of the playback mixer. If the mixer library
 * cannot be loaded, it falls back to the default output device through the audio handler. Any
 * other construction failure goes to ExceptionHandler and leaves the label empty, and the setup
 * view shows only the type name.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Audio;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Sound.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.WaveLibMixer.AudioMixer;
using LanriNia.Communicator.Utilities.WaveLibMixer.VistaVolumeControl;
using LanriNia.Communicator.Utilities.WindowsVersion;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound
{
	public class DisplayVolumeButtonType : PluginButtonTypeClass<SoundPlugin>
	{
		public DisplayVolumeButtonType()
			: base(ButtonTypeID, SoundResources.DisplayVolumeButtonTypeName, SoundResources.DisplayVolumeButtonTypeDescription,
					SoundResources.SoundPluginName,
                    SoundResources.VolumeSubGroup)
		{
		}

		public const string ButtonTypeID = "{AD16AB2C-E74B-4149-B72D-80A44BFCB82B}";

		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// The label is cleared first, so any path that finds no volume leaves it empty
				// rather than stale. That includes a failed constructor or a missing speaker line.
				button.TextObject.Text = "";

				if (WindowsVersionRecognizer.IsWIndowsVistaOrNewer())
				{
					EndpointVolume endpointVolume = null;
					try
					{
						endpointVolume = new EndpointVolume();
					}
					catch (Exception ex)
					{
						ExceptionHandler.ShowException(ex);
					}

					if (endpointVolume != null)
					{
						if (endpointVolume.Mute)
						{
							button.TextObject.Text = SoundResources.VolumeMuted;
							return;
						}

						// MasterVolume is scaled by 100 and rounded with Math.Round's default
						// to-even rule. For example, 0.456 becomes 45.6, then 46, then "46%", and
						// 0.125 becomes 12.5, then "12%".
						button.TextObject.Text = Math.Round(endpointVolume.MasterVolume * 100f) + "%";
						return;
					}
				}
				else
				{
					Mixers mixers = null;
					try
					{
						mixers = new Mixers();
					}
					catch (DllNotFoundException)
					{
						// No Windows mixer: the default output device is shown, as the device
						// volume button reads it.
						OutputDeviceHandler outputDevices = AudioHandlerSingleton.Instance.OutputDeviceHandler;
						// Here mixers stays null, so the mixer block below is skipped and this
						// device text is what remains.
						button.TextObject.Text = outputDevices.IsDeviceMuted(Document.DefaultOutputDevice)
							? SoundResources.VolumeMuted
							: outputDevices.GetDeviceVolume(Document.DefaultOutputDevice) + "%";
					}
					catch (Exception ex)
					{
						ExceptionHandler.ShowException(ex);
					}

					if (mixers != null)
					{
						MixerLines lines = mixers.Playback.Lines;
						// When no speaker destination line exists, the label stays empty from the
						// earlier clear.
						MixerLine line = lines.GetMixerFirstLineByComponentType(MIXERLINE_COMPONENTTYPE.DST_SPEAKERS);
						if (line != null)
						{
							if (line.Mute)
							{
								button.TextObject.Text = SoundResources.VolumeMuted;
								return;
							}

							line.Channel = Channel.Uniform;
							// Volume is scaled against the line's own VolumeMax, not a fixed
							// range. For example, 32768 of 65535 gives 50.0008, which rounds to
							// "50%".
							button.TextObject.Text = Math.Round(line.Volume * 100d / line.VolumeMax) + "%";
						}
					}
				}
			}
		}

		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				// In the setup view the text is locked and the type name is shown instead of a
				// live volume.
				button.LockNormalText = true;
				button.FixedSetupViewText = Name;
			}
		}
	}
}
