/*
 * Stores a Windows control type as text in a plugin property list. WindowsControlTypeProperty
 * converts through GetName and FromName under a given key. WindowsControlTypeProperties wraps a
 * list and exposes that value under the "WindowsControlType" key. Each get re-reads and converts
 * the stored text, so nothing is cached.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.ButtonProperties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking.WindowsControl
{
	class WindowsControlTypeProperty : IButtonProperty<WindowsControlType>
	{
		private readonly string _name;

		internal WindowsControlTypeProperty(string name)
		{
			_name = name;
		}

		public void SetValue(IPropertyCollection properties, WindowsControlType value)
		{
			properties.SetValue(_name, value.GetName());
		}

		public WindowsControlType GetValue(IPropertyCollection properties)
		{
			return WindowsControlTypeExtensions.FromName(
				properties.GetValue(_name));
		}
	}

	class WindowsControlTypeProperties
	{
		private readonly IPropertyCollection _properties;
		private readonly WindowsControlTypeProperty _windowsControlType = new WindowsControlTypeProperty("WindowsControlType");

		internal WindowsControlTypeProperties(List<IProperty> properties)
		{
			_properties = new ListPropertyCollection(properties);
		}

		internal WindowsControlType WindowsControlType
		{
			// A missing entry converts to mouse emulation through FromName's default case.
			get { return _windowsControlType.GetValue(_properties); }
			set { _windowsControlType.SetValue(_properties, value); }
		}
	}
}
