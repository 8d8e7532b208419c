namespace LanriNia.Communicator.Sound.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	internal class SoundResources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal SoundResources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if (object.ReferenceEquals(resourceMan, null))
				{
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.Sound.Properties.SoundResources", typeof(SoundResources).Assembly);
					resourceMan = temp;
				}
				return resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get
			{
				return resourceCulture;
			}
			set
			{
				resourceCulture = value;
			}
		}

		internal static string ButtonText
		{
			get { return ResourceManager.GetString("ButtonText", resourceCulture); }
		}

		internal static string ChangeDeviceMasterVolumeCommandDescription
		{
			get { return ResourceManager.GetString("ChangeDeviceMasterVolumeCommandDescription", resourceCulture); }
		}

		internal static string ChangeDeviceMasterVolumeCommandName
		{
			get { return ResourceManager.GetString("ChangeDeviceMasterVolumeCommandName", resourceCulture); }
		}

		internal static string CustomText
		{
			get { return ResourceManager.GetString("CustomText", resourceCulture); }
		}

		internal static string DecreaseDeviceMasterVolumeButtonTypeDescription
		{
			get { return ResourceManager.GetString("DecreaseDeviceMasterVolumeButtonTypeDescription", resourceCulture); }
		}

		internal static string DecreaseDeviceMasterVolumeButtonTypeName
		{
			get { return ResourceManager.GetString("DecreaseDeviceMasterVolumeButtonTypeName", resourceCulture); }
		}

		internal static string DecreaseVolumeWith
		{
			get { return ResourceManager.GetString("DecreaseVolumeWith", resourceCulture); }
		}

		internal static string DisplayVolumeButtonTypeDescription
		{
			get { return ResourceManager.GetString("DisplayVolumeButtonTypeDescription", resourceCulture); }
		}

		internal static string DisplayVolumeButtonTypeName
		{
			get { return ResourceManager.GetString("DisplayVolumeButtonTypeName", resourceCulture); }
		}

		internal static string File
		{
			get { return ResourceManager.GetString("File", resourceCulture); }
		}

		internal static string IncreaseDeviceMasterVolumeButtonTypeDescription
		{
			get { return ResourceManager.GetString("IncreaseDeviceMasterVolumeButtonTypeDescription", resourceCulture); }
		}

		internal static string IncreaseDeviceMasterVolumeButtonTypeName
		{
			get { return ResourceManager.GetString("IncreaseDeviceMasterVolumeButtonTypeName", resourceCulture); }
		}

		internal static string IncreaseVolumeWith
		{
			get { return ResourceManager.GetString("IncreaseVolumeWith", resourceCulture); }
		}

		internal static string NotAvailable
		{
			get { return ResourceManager.GetString("NotAvailable", resourceCulture); }
		}

		internal static string PlaybackDeviceNameButtonTypeDescription
		{
			get { return ResourceManager.GetString("PlaybackDeviceNameButtonTypeDescription", resourceCulture); }
		}

		internal static string PlaybackDeviceNameButtonTypeName
		{
			get { return ResourceManager.GetString("PlaybackDeviceNameButtonTypeName", resourceCulture); }
		}

		internal static string PlaybackDeviceVolumeButtonTypeDescription
		{
			get { return ResourceManager.GetString("PlaybackDeviceVolumeButtonTypeDescription", resourceCulture); }
		}

		internal static string PlaybackDeviceVolumeButtonTypeName
		{
			get { return ResourceManager.GetString("PlaybackDeviceVolumeButtonTypeName", resourceCulture); }
		}

		internal static string PlayCommandDescription
		{
			get { return ResourceManager.GetString("PlayCommandDescription", resourceCulture); }
		}

		internal static string PlayCommandName
		{
			get { return ResourceManager.GetString("PlayCommandName", resourceCulture); }
		}

		internal static string PlaySaySubgroup
		{
			get { return ResourceManager.GetString("PlaySaySubgroup", resourceCulture); }
		}

		internal static string PluginDescription
		{
			get { return ResourceManager.GetString("PluginDescription", resourceCulture); }
		}

		internal static string RecordedSound
		{
			get { return ResourceManager.GetString("RecordedSound", resourceCulture); }
		}

		internal static string ScrollVolumeButtonsCommandDescription
		{
			get { return ResourceManager.GetString("ScrollVolumeButtonsCommandDescription", resourceCulture); }
		}

		internal static string ScrollVolumeButtonsCommandName
		{
			get { return ResourceManager.GetString("ScrollVolumeButtonsCommandName", resourceCulture); }
		}

		internal static string SetDeviceMasterVolumeButtonTypeDescription
		{
			get { return ResourceManager.GetString("SetDeviceMasterVolumeButtonTypeDescription", resourceCulture); }
		}

		internal static string SetDeviceMasterVolumeButtonTypeName
		{
			get { return ResourceManager.GetString("SetDeviceMasterVolumeButtonTypeName", resourceCulture); }
		}

		internal static string SetDeviceMasterVolumeCommandDescription
		{
			get { return ResourceManager.GetString("SetDeviceMasterVolumeCommandDescription", resourceCulture); }
		}

		internal static string SetDeviceMasterVolumeCommandName
		{
			get { return ResourceManager.GetString("SetDeviceMasterVolumeCommandName", resourceCulture); }
		}

		internal static string SetFixedVolumeTo
		{
			get { return ResourceManager.GetString("SetFixedVolumeTo", resourceCulture); }
		}

		internal static string SetMasterVolumeCommandDescription
		{
			get { return ResourceManager.GetString("SetMasterVolumeCommandDescription", resourceCulture); }
		}

		internal static string SetMasterVolumeCommandName
		{
			get { return ResourceManager.GetString("SetMasterVolumeCommandName", resourceCulture); }
		}

		internal static string SettingsSubgroup
		{
			get { return ResourceManager.GetString("SettingsSubgroup", resourceCulture); }
		}

		internal static string SetVoiceCommandInfo
		{
			get { return ResourceManager.GetString("SetVoiceCommandInfo", resourceCulture); }
		}

		internal static string SetVoiceCommandName
		{
			get { return ResourceManager.GetString("SetVoiceCommandName", resourceCulture); }
		}

		internal static string ShowWinAudioCommandName
		{
			get { return ResourceManager.GetString("ShowWinAudioCommandName", resourceCulture); }
		}

		internal static string ShowWinAudionDesription
		{
			get { return ResourceManager.GetString("ShowWinAudionDesription", resourceCulture); }
		}

		internal static string SoundPluginName
		{
			get { return ResourceManager.GetString("SoundPluginName", resourceCulture); }
		}

		internal static string StopCommandDescription
		{
			get { return ResourceManager.GetString("StopCommandDescription", resourceCulture); }
		}

		internal static string StopCommandName
		{
			get { return ResourceManager.GetString("StopCommandName", resourceCulture); }
		}

		internal static string Synthesized
		{
			get { return ResourceManager.GetString("Synthesized", resourceCulture); }
		}

		internal static string ToggleMute
		{
			get { return ResourceManager.GetString("ToggleMute", resourceCulture); }
		}

		internal static string ToggleMuteOutputDeviceButtonTypeDescription
		{
			get { return ResourceManager.GetString("ToggleMuteOutputDeviceButtonTypeDescription", resourceCulture); }
		}

		internal static string ToggleMuteOutputDeviceButtonTypeName
		{
			get { return ResourceManager.GetString("ToggleMuteOutputDeviceButtonTypeName", resourceCulture); }
		}

		internal static string ToggleMuteOutputDeviceCommandDescription
		{
			get { return ResourceManager.GetString("ToggleMuteOutputDeviceCommandDescription", resourceCulture); }
		}

		internal static string ToggleMuteOutputDeviceCommandName
		{
			get { return ResourceManager.GetString("ToggleMuteOutputDeviceCommandName", resourceCulture); }
		}

		internal static string ValueOutOfRangeError
		{
			get { return ResourceManager.GetString("ValueOutOfRangeError", resourceCulture); }
		}

		internal static string VolumeChange
		{
			get { return ResourceManager.GetString("VolumeChange", resourceCulture); }
		}

		internal static string VolumeMuted
		{
			get { return ResourceManager.GetString("VolumeMuted", resourceCulture); }
		}

		internal static string VolumeSubGroup
		{
			get { return ResourceManager.GetString("VolumeSubGroup", resourceCulture); }
		}

		internal static string VolumeTarget
		{
			get { return ResourceManager.GetString("VolumeTarget", resourceCulture); }
		}

		internal static string VolumeValueOutOfRangeError
		{
			get { return ResourceManager.GetString("VolumeValueOutOfRangeError", resourceCulture); }
		}
	}
}
