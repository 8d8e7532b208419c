/*
 * Command that sets the wrapper's Windows control type from a value stored in the command's
 * properties. Because it derives from TecSDKCommand, the change is made only when the version
 * check passes. ShowDialog edits the stored value, and GetDetails describes it by its localized
 * name.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	internal class SetWindowsControlTypeCommand : TecSDKCommand
	{
		private const string Id = "{4EAAB55D-FEE2-423B-B6E6-9BC9753746D1}";

		internal SetWindowsControlTypeCommand() : base(
			Id,
			Properties.Resources.SetWindowsControlTypeCommandName,
			Properties.Resources.SetWindowsControlTypeCommandDescription,
			Properties.Resources.MainGroup,
			Properties.Resources.SubEyeTracking)
		{
			HasDialog = true;
		}

		public override void ExecuteMpaci2Command(List<IProperty> propertiesList)
		{
			// A missing or unrecognised stored name reads as mouse emulation, because FromName
			// falls back to it.
			var properties = new WindowsControlTypeProperties(propertiesList);

			MyTobiiWrapper myTobii = Document.DisplayDocument.Application.Tools.MyTobiiWrapper;

			myTobii.WindowsControlType = properties.WindowsControlType;
		}

		public override bool ShowDialog(List<IProperty> propertiesList)
		{
			var properties = new WindowsControlTypeProperties(propertiesList);

			var dialog = new SetWindowsControlTypeCommandDialog();
			dialog.DialogText = Name;
			dialog.WindowsControlType = properties.WindowsControlType;

			// On cancel, the stored value is left unchanged and false is returned.
			if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return false;
			}

			// The chosen type is written into the property list as its fixed name through
			// WindowsControlTypeProperties.
			properties.WindowsControlType = dialog.WindowsControlType;

			return true;
		}

		public override string GetDetails(List<IProperty> propertiesList)
		{
			var properties = new WindowsControlTypeProperties(propertiesList);

			// The detail text uses GetLocalizedName, whose default branch also covers any value
			// other than None and gaze selection.
			return string.Format(
				Properties.Resources.SetWindowsControlTypeCommandDetails,
				properties.WindowsControlType.GetLocalizedName());
		}
	}
}
