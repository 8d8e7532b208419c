/*
 * This properties dialog edits two home page settings: a checkbox for showing the active selected
 * display and a background color button. Each setting is stored as a string under a fixed GUID
 * key. The constructor fills the controls from the page list when
 * HasPagePropertiesFromSelectedPlugin accepts it, and otherwise from the display list.
 * SetPluginProperties first appends defaults for any missing IDs and then parses the values into
 * the controls. GetPluginProperties turns the controls back into strings in the same formats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.HomePage.PluginProperties
{
    public partial class HomePagePropertiesForm : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
	{
		#region Constructor

		public HomePagePropertiesForm(DisplayDocument DispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, 
			ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages) 
			: base(DispDoc, plugin, ref page, ref display, ref propertiesAllPages)
		{
			InitializeComponent();
			//set initial values
			if (HasPagePropertiesFromSelectedPlugin(page))
			{
				SetPluginProperties(page);
			}
			else
			{
				SetPluginProperties(display);
			}
		}

		#endregion //Constructor

		#region Methods

		protected override List<PluginPropertyValue> GetPluginProperties()
		{
			// The color is saved as its integer and the checkbox as "True" or "False", which are
			// the forms SetPluginProperties parses back.
			return new List<PluginPropertyValue>()
			{
				new PluginPropertyValue("{DC9A5140-9ACE-4257-9A68-6F5EC7E85458}", _showActiveSelectedDisplayCheckBox.Checked.ToString()),
				new PluginPropertyValue("{5793D368-B3BE-408F-A9B7-B5BA61D18894}", _backgroundGetColorButton.ChoosedColorInt.ToString())
			};
		}

        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
		{
			//check for incomplete property lists
			foreach (IPluginProperty xHomePageProperty in _plugin.PluginProperties)
			{
				// For every property the plugin declares, its default is appended when
				// propertyList lacks that ID. This changes the caller's list, so a stored list
				// missing a setting gains it here.
				bool xHasProperty = false;
				foreach (PluginPropertyValue xPropertyValue in propertyList)
				{
					if (xPropertyValue.Id.Equals(xHomePageProperty.ID))
					{
						xHasProperty = true;
						break;
					}
				}
				if (!xHasProperty)
				{
					propertyList.Add(new PluginPropertyValue(xHomePageProperty.ID, xHomePageProperty.DefaultValue));
				}
			}

			foreach (PluginPropertyValue xProperty in propertyList)
			{
				if (xProperty.Id.Equals("{5793D368-B3BE-408F-A9B7-B5BA61D18894}"))
				{
					// int.Parse throws on non-integer text. A negative value leaves the button's
					// current color unchanged.
					int xResult = int.Parse(xProperty.Value);
					if (xResult >= 0)
					{
						_backgroundGetColorButton.ChoosedColorInt = xResult;
					}
				}
                else if (xProperty.Id.Equals("{DC9A5140-9ACE-4257-9A68-6F5EC7E85458}"))
                {
                    // bool.Parse accepts "True" or "False" ignoring case, matching the
                    // bool.ToString output; any other text throws.
                    _showActiveSelectedDisplayCheckBox.Checked = bool.Parse(xProperty.Value);
                } 
			}
		}

        #endregion //Methods
	}
}
