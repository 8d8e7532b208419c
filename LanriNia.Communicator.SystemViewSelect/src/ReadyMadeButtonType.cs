/*
 * Base for ready-made page set buttons: it edits a button's page set source through a
 * ReadyMadePreviewUserControl and stores the choices as named properties. StartEdit creates the
 * control and fills it from the stored properties. StopEdit reads the control back into a new
 * property list and drops it, so StartEdit must run before StopEdit. The show-name setting is read
 * and written only when the constructor flag allows it. GetCategory and GetSourceType turn stored
 * strings back into enum values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// This class represents View Select Ready Made Page Sets Buttons
	/// </summary>
	class ReadyMadeButtonType : PluginButtonTypeClass<SystemViewSelectDocument>
	{
		/// <summary>
		/// Property keys shared by reading (InitializeUserControl, GetCategory, GetSourceType) and
		/// writing (GetPropertiesFromUserControl), so each key must match on both sides.
		/// </summary>
		public const string PropertyPageSetSourceType = "PageSetSourceType";
		public const string PropertySelectedCategory = "SelectedCategory";
		public const string PropertyPageSetsDirectory = "SelectedPagesetsDirectory";
		public const string PropertyShowName = "ShowName";
		public const string PropertySelectedContentContextName = "SelectedContentContextName";

		/// <summary>
		/// Holds the control only between StartEdit and StopEdit; it is null outside an edit.
		/// </summary>
		protected ReadyMadePreviewUserControl _userControl;

		protected bool _showNameCheckBoxVisible = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="groupName"></param>
		/// <param name="subGroup"></param>
		/// <param name="showNameCheckBoxVisible"></param>
		public ReadyMadeButtonType(string id, string name, string description, string groupName, string subGroup, bool showNameCheckBoxVisible) :
			base(id, name, description, groupName, subGroup)
		{
			_showNameCheckBoxVisible = showNameCheckBoxVisible;
		}

		#region Overrides
		/// <summary>
		/// Start editing a button's properties.
		/// </summary>
		/// <param name="properties"></param>
		/// <returns></returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			_userControl = new ReadyMadePreviewUserControl();

			InitializeUserControl(properties, _userControl);
			return _userControl;
		}
		#endregion

		#region common functions
		/// <summary>
		/// Initializes the user control from properties.
		/// </summary>
		/// <param name="properties"></param>
		/// <param name="userControl"></param>
		protected void InitializeUserControl(List<IProperty> properties, ReadyMadePreviewUserControl userControl)
		{
			userControl.ShowNameCheckBoxVisible = _showNameCheckBoxVisible;
			// Defaults are set first, so a source type that matches neither case leaves
			// TextCommunication and an empty folder.
			userControl.SourceCategory = SystemViewSelectDocument.ReadyMadeCategory.TextCommunication;
			userControl.SourceFolder = string.Empty;
			if (_showNameCheckBoxVisible)
			{
				userControl.ShowName = GetPropertyValue(properties, PropertyShowName, true);
			}
			userControl.SourceType = GetSourceType(properties);
			switch (userControl.SourceType)
			{
				case PageSetSourceType.Folder:
					userControl.SourceFolder = GetPropertyValue(properties, PropertyPageSetsDirectory, string.Empty);
					break;
				case PageSetSourceType.Category:
					// The stored integer is cast straight to the enum, with 0 as the fallback
					// value.
					userControl.SourceCategory = (SystemViewSelectDocument.ReadyMadeCategory)GetPropertyValue(properties, PropertySelectedCategory, 0);
					break;
			}
		}

		public override List<IProperty> StopEdit()
		{
			List<IProperty> properties = new List<IProperty>();
			GetPropertiesFromUserControl(_userControl, properties);
			// With the control cleared, a second StopEdit without a new StartEdit returns an empty
			// list, because GetPropertiesFromUserControl skips a null control.
			_userControl = null;
			return properties;
		}

		/// <summary>
		/// Add properties from a UserControl.
		/// </summary>
		/// <param name="userControl"></param>
		/// <param name="properties"></param>
		protected void GetPropertiesFromUserControl(ReadyMadePreviewUserControl userControl, List<IProperty> properties)
		{
			if (userControl != null)
			{
				// The category is added whatever the source type is, so it survives a switch to
				// Folder and back.
				properties.Add(new PropertyClass(PropertySelectedCategory, (int)userControl.SourceCategory));

				if (_showNameCheckBoxVisible)
				{
					properties.Add(new PropertyClass(PropertyShowName, userControl.ShowName));
				}

				// The source type is stored by its enum name, for example "Folder", and parsed
				// back by SourceTypeFromString in GetSourceType.
				properties.Add(new PropertyClass(PropertyPageSetSourceType, Enum.GetName(typeof(PageSetSourceType), userControl.SourceType)));
				switch (userControl.SourceType)
				{
					case PageSetSourceType.Folder:
						properties.Add(new PropertyClass(PropertyPageSetsDirectory, userControl.SourceFolder));
						break;
					case PageSetSourceType.Category:
						properties.Add(new PropertyClass(PropertyPageSetsDirectory, (int)userControl.SourceCategory));
						break;
				}
			}
		}

		/// <summary>
		/// Get the value of the category property.
		/// </summary>
		/// <param name="properties"></param>
		/// <returns></returns>
		protected SystemViewSelectDocument.ReadyMadeCategory GetCategory(List<IProperty> properties)
		{
			// Falls back to TextCommunication when the property is missing or not an integer.
			SystemViewSelectDocument.ReadyMadeCategory cat = SystemViewSelectDocument.ReadyMadeCategory.TextCommunication;
			string categoryProp = GetPropertyValue(properties, PropertySelectedCategory);

			int i;
			// Invariant culture keeps parsing independent of the user's locale. A value such as
			// "3" becomes (ReadyMadeCategory)3 with no range check, so out-of-range integers are
			// passed through.
			if (Int32.TryParse(categoryProp, System.Globalization.NumberStyles.Integer,
							   System.Globalization.CultureInfo.InvariantCulture, out i))
			{
				cat = (SystemViewSelectDocument.ReadyMadeCategory)i;
			}
			return cat;
		}

		PageSetSourceType GetSourceType(List<IProperty> properties)
		{
			string stringPropertyValue = GetPropertyValue(properties, PropertyPageSetSourceType);
			PageSetSourceType sourceType = SystemViewSelectDocument.SourceTypeFromString(stringPropertyValue);
			return sourceType;
		}
		#endregion
	}
}
