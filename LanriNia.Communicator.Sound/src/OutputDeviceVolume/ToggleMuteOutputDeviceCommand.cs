namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	using System;
	using System.Collections.Generic;

	using LanriNia.Communicator.PluginBase;

	using VSCommunicatorLib;

	/// <summary>
	/// Toggles the mute state of the output device connected to the pressed button.
	/// </summary>
	internal class ToggleMuteOutputDeviceCommand : PluginCommandClass<SoundPlugin>
	{
		/// <summary>
		/// CommandID
		/// </summary>
		public const string CommandID = "{4B79AE69-737A-41DB-A430-0F8583161AB5}";

		/// <summary>
		/// Initializes a new instance of the <see cref="ToggleMuteOutputDeviceCommand"/> class.
		/// </summary>
		public ToggleMuteOutputDeviceCommand()
			: base(CommandID, Properties.SoundResources.ToggleMuteOutputDeviceCommandName,
					Properties.SoundResources.ToggleMuteOutputDeviceCommandDescription,
					Properties.SoundResources.SoundPluginName,
					Properties.SoundResources.VolumeSubGroup)
		{
			// Only buttons of this one type count as connected; Execute ignores presses from any
			// other button type.
			this.ConnectedButtonTypeIDs = new List<string>();
			this.ConnectedButtonTypeIDs.Add("{8196229F-69F6-4C94-B7F0-FEE3B1577D5E}");
			this.ButtonOnlyCommand = true;
		}

		/// <summary>
		/// Executes the specified properties.
		/// </summary>
		/// <param name="properties">The properties.</param>
		public override void Execute(List<IProperty> properties)
		{
			DisplayButton pressedButton = Plugin.DisplayDocument.PressedButton;
			if (pressedButton != null && ConnectedButtonTypeIDs.Contains(pressedButton.ButtonType.ButtonTypeID))
			{
				// The button type's ListIndex selects which output device is toggled, so it must
				// line up with the document's device list.
				Document.ToggleMute(pressedButton.ButtonType.ListIndex);
			}
		}
	}
}
