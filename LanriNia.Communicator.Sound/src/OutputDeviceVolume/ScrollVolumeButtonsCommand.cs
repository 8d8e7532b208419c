/*
 * Scroll command for the output device button list, driven by DetailedScrollCommand through these
 * three overrides. SetScrolling passes the scroll type, custom value and button count to the
 * document, which holds the scroll position. UpdateButtons then redraws each listed volume type so
 * every slot reflects the new position.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.Sound.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Sound.OutputDeviceVolume
{
	/// <summary>
	/// Scroll Command for the output device volume buttons
	/// </summary>
    class ScrollVolumeButtonsCommand : DetailedScrollCommand<SoundPlugin>
	{
		public ScrollVolumeButtonsCommand()
			: base(CommandID, SoundResources.ScrollVolumeButtonsCommandName, SoundResources.ScrollVolumeButtonsCommandDescription,
					SoundResources.SoundPluginName, SoundResources.VolumeSubGroup)
		{
			Level = 1;
		}

		public const string CommandID = "{5C455283-6865-4851-84B6-F6564C256F91}";


        protected override string GetScrollViewButtonID()
        {
            // The device name button type is the one the base class uses as the scroll view
            // reference.
            return OutputDeviceNameButtonType.ButtonTypeID;
        }

        protected override void UpdateButtons()
		{
			// All five listed volume types are refreshed. A new listed type that depends on the
			// scroll position must be added here, or its buttons keep showing the old slots.
			ButtonTypeHandler handler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            handler.UpdateButtonsByType(OutputDeviceNameButtonType.ButtonTypeID);
			handler.UpdateButtonsByType(OutputDeviceVolumeButtonType.ButtonTypeID);
			handler.UpdateButtonsByType(IncreaseDeviceMasterVolumeButtonType.ButtonTypeID);
			handler.UpdateButtonsByType(DecreaseDeviceMasterVolumeButtonType.ButtonTypeID);
			handler.UpdateButtonsByType(ToggleMuteOutputDeviceButtonType.ButtonTypeID);
		}

        protected override bool SetScrolling(ScrollType type, int custom, int buttonCount)
        {
            // The document's result is returned unchanged to the base class.
            return Document.SetScrolling(type, custom, buttonCount);
        }
	}
}
