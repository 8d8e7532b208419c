using LanriNia.Communicator.CoreSettings.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	/// <summary>
	/// Converts Windows control types to and from text. GetLocalizedName gives a resource string
	/// for display, while GetName and FromName use fixed names for storing in properties and
	/// variables. Each method handles two named cases and sends every other value to mouse
	/// emulation.
	/// </summary>
	internal static class WindowsControlTypeExtensions
	{
		private const string GazeSelection = "GazeSelection";
		private const string MouseEmulation = "MouseEmulation";
		private const string Unknown = "Unsupported";

		internal static string GetLocalizedName(this WindowsControlType windowsControlType)
		{
			switch (windowsControlType)
			{
				case WindowsControlType.WindowsControlType_None:
					return Resources.NoWindowsControlType;
				case WindowsControlType.WindowsControlType_GazeSelection:
					return Resources.GazeSelection;
				default:
					return Resources.MouseEmulation;
			}
		}

		internal static string GetName(this WindowsControlType type)
		{
			switch (type)
			{
				case WindowsControlType.WindowsControlType_None:
					// None is stored as "Unsupported", and FromName maps that name back to None,
					// so None, gaze selection and mouse emulation all survive a GetName/FromName
					// round trip.
					return Unknown;
				case WindowsControlType.WindowsControlType_GazeSelection:
					return GazeSelection;
				default:
					return MouseEmulation;
			}
		}

		internal static WindowsControlType FromName(string name)
		{
			switch (name)
			{
				case GazeSelection:
					return WindowsControlType.WindowsControlType_GazeSelection;
				case Unknown:
					return WindowsControlType.WindowsControlType_None;
				// Any other text, including null or an unknown name, gives mouse emulation.
				default:
					return WindowsControlType.WindowsControlType_MouseEmulation;

			}
		}
	}
}
