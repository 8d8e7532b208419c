/*
 * Command that copies the wrapper's current Windows control type into a variable as the fixed name
 * from GetName, such as "GazeSelection" or "MouseEmulation". The companion properties class wraps
 * a property list and reads and writes one VariableName entry by key.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;
using LanriNia.Communicator.PluginUtilities.Commands;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	internal class CopyWindowsControlTypeToVariableCommand
		: CopyValueToVariableCommand<CoreSettingsDocument, CopyValueToVariableCommandProperties>
	{
		internal CopyWindowsControlTypeToVariableCommand()
			: base(
				"{2A03A2AB-5761-4AD3-B987-8529FF161291}",
				Properties.Resources.CopyWindowsControlTypeToVariableCommandName,
				Properties.Resources.CopyWindowsControlTypeToVariableCommandDescription,
				Properties.Resources.MainGroup,
				Properties.Resources.SubEyeTracking)
		{
			HasDialog = true;
		}

		protected override string GetValueToCopy(CopyValueToVariableCommandProperties properties)
		{
			// For WindowsControlType_None this yields "Unsupported" rather than a word like None;
			// FromName maps that text back to None.
			return Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper.WindowsControlType.GetName();
		}
	}

	/// <summary>
	/// Values are stored in the wrapped collection under the "VariableName" key, and each get reads
	/// the collection again.
	/// </summary>
	internal class CopyWindowsControlTypeToVariableCommandProperties
	{
		private const string VariableNameProperty = "VariableName";

		private readonly IPropertyCollection _properties;

		internal CopyWindowsControlTypeToVariableCommandProperties(List<IProperty> properties)
		{
			_properties = new ListPropertyCollection(properties);
		}

		internal string VariableName
		{
			get { return _properties.GetValue(VariableNameProperty); }
			set { _properties.SetValue(VariableNameProperty, value); }
		}
	}
}
