/*
 * Command that writes to a variable whether the wrapper reports gaze selection as a supported
 * Windows control type. The base CopyValueToVariableCommand takes the text to store from
 * GetValueToCopy; the properties argument is not read.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	internal class CopyGazeInteractionSupportedToVariableCommand : CopyValueToVariableCommand<CoreSettingsDocument, CopyValueToVariableCommandProperties>
	{
		internal CopyGazeInteractionSupportedToVariableCommand()
			: base(
				"{EBFECA3F-250E-4C27-B1AC-56CE81B4DDFF}",
				Properties.Resources.CopyGazeInteractionSupportedToVariableCommandName,
				Properties.Resources.CopyGazeInteractionSupportedToVariableCommandDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
		}

		protected override string GetValueToCopy(CopyValueToVariableCommandProperties properties)
		{
			var myTobiiWrapper = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper;

			bool isWindowsControlTypeSupported =
				myTobiiWrapper.IsWindowsControlTypeSupported(
					WindowsControlType.WindowsControlType_GazeSelection);

			// The result is the literal text "True" or "False", not a resource string, so anything
			// that compares the variable must match these exact spellings.
			if (!isWindowsControlTypeSupported)
			{
				return "False";
			}

			return "True";
		}
	}
}
