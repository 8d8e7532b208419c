/*
 * Adapts favorite-page buttons to the plugin's button-type framework. Each new instance gets a
 * single default command, the go-to-favorite command. It also moves the button's stored string
 * properties into a FavoriteCategoryUserControl and back. StartEdit creates or reuses the control
 * and parses the stored category and preview type as integers, falling back to 0 or Thumbnail
 * after showing any parse error. StopEdit writes the control's values back as integer strings and
 * then drops the control, so properties come back only if StartEdit ran first.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.HomePage
{
	internal class FavoriteButtonType : PluginButtonTypeClass<HomePageDocument>
	{
		/// <summary>
		/// 
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="description"></param>
		/// <param name="groupName"></param>
		/// <param name="subGroupName"></param>
		public FavoriteButtonType(string id, string name,
								 string description,
								 string groupName, string subGroupName)
			: base(id, name, description, groupName, subGroupName)
		{
			// The list holds one entry, so pressing a button of this type runs
			// GoToFavoriteDisplayCommand unless the button is given other commands.
			DefaultCommands = new List<String>();
			DefaultCommands.Add(GoToFavoriteDisplayCommand.CommandID);
		}

		#region Properties
		/// <summary>
		/// Keys under which StartEdit reads and StopEdit writes the two values; both are stored as
		/// integer strings.
		/// </summary>
		public static string PropertySelectedCategory = "SelectedCategory";
		public static string PropertyPreviewType = "PreviewType";
		#endregion Properties

		/// <summary>
		/// Shared between StartEdit and StopEdit, and null between edit sessions.
		/// </summary>
		protected FavoriteCategoryUserControl _userControl;

		/// <summary>
		/// 
		/// </summary>
		/// <param name="properties"></param>
		/// <returns></returns>
		public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
		{
			// A second StartEdit without a StopEdit reuses the same control instead of building
			// another.
			if (_userControl == null)
			{
				_userControl = new FavoriteCategoryUserControl();
			}
			string favCategory = GetPropertyValue(properties, PropertySelectedCategory);                           
			int i = 0;
			// An empty value means nothing was stored yet, so the category stays at 0, the first
			// list entry.
			if (!favCategory.Equals(string.Empty))
			{
                 try
                {
                    // "2" parses to 2, while "abc" throws, is shown to the user and leaves the
                    // category at 0.
                    i = Convert.ToInt32(favCategory);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                    i = 0;
                }
			}
			// The cast has no range check, but the control's setter selects index 0 for
			// out-of-range values, so a stored 7 shows the first category.
			_userControl.SelectedCategory = (HomePageDocument.FavoriteCategory)i;

            string prevType = GetPropertyValue(properties, PropertyPreviewType);
            // Thumbnail is used when the property is missing, empty or unparsable.
            HomePageDocument.PageSetPreviewType pst = HomePageDocument.PageSetPreviewType.Thumbnail;
            if (!string.IsNullOrEmpty(prevType))
            {
                 try
                {
                    // Any parsed value other than Thumbnail or Icon ends up selecting the
                    // text-only radio button in the control's setter.
                    pst = (HomePageDocument.PageSetPreviewType)Convert.ToInt32(prevType);
                }
                catch (Exception ex)
                {
                    ExceptionHandler.ShowException(ex);
                    pst = HomePageDocument.PageSetPreviewType.Thumbnail;
                }
            }
            _userControl.PreviewType = pst;
			return _userControl;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <returns></returns>
		public override List<IProperty> StopEdit()
		{
			// Stays empty when no edit is in progress, so callers get no properties instead of
			// defaults.
			List<IProperty> prop = new List<IProperty>();

			if (_userControl != null)
			{
				// Stored in the same integer-string form that StartEdit parses back.
				prop.Add(new PropertyClass(PropertySelectedCategory, ((int)_userControl.SelectedCategory).ToString()));
                prop.Add(new PropertyClass(PropertyPreviewType, ((int)_userControl.PreviewType).ToString()));
			}
			
			// Cleared so the next StartEdit builds a fresh control.
			_userControl = null;

			return prop;
		}
	}
}
