using System.Collections.Generic;

namespace LanriNia.Communicator.PluginBase
{
	public interface IPropertyContainer
	{
		/// <summary>
		/// Reads this container's state from a name/value list.
		/// </summary>
		void SetProperties(List<IProperty> properties);
		
		/// <summary>
		/// Fills a list owned by the caller instead of returning a new one.
		/// </summary>
		void GetProperties(List<IProperty> properties);

		/// <summary>
		/// Called when a user has clicked the test button in a modal window. The implementation should return false if the property
		/// values aren't valid, e.g. hasn't been set or the value range is outside intended range.
		/// </summary>
		bool Validate();
	}
}
