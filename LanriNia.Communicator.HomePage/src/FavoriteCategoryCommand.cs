/*
 * Abstract base for commands that act on one favorite category. The category is stored as its
 * integer value under the FavoriteCategory property. ShowDialog writes it, and Execute, GetDetails
 * and the dialog's preselection all read it through GetCategory. Subclasses supply only
 * ExecuteCategoryCommand.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.HomePage
{
    abstract class FavoriteCategoryCommand<T> : PluginCommandClass<T>
    {
        /// <summary>
        /// Key under which the category's integer value is stored.
        /// </summary>
        public static string PropertyFavoriteCategory = "FavoriteCategory";

        abstract protected void ExecuteCategoryCommand(HomePageDocument.FavoriteCategory category);

        public FavoriteCategoryCommand(string id, string name, string description,string groupName,
                            string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
            // Every favorite category command offers a dialog for choosing its category.
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            ExecuteCategoryCommand(GetCategory(properties));
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            //create dialog
            FavoriteCategoryCommandDialog dialog = new FavoriteCategoryCommandDialog();
            dialog.DialogText = Name;
            // Hidden because these commands store only a category, not a preview type.
            dialog.FavoriteCategoryUserControl.PreviewTypeRadioGroupVisible = false;

            dialog.FavoriteCategoryUserControl.SelectedCategory = GetCategory(properties);
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // On OK the properties are replaced by a single FavoriteCategory entry holding the
            // enum's integer text; on cancel they are left as they were.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyFavoriteCategory, 
                ((int)dialog.FavoriteCategoryUserControl.SelectedCategory).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            HomePageDocument.FavoriteCategory category = GetCategory(properties);
            switch (category)
            {
                case HomePageDocument.FavoriteCategory.Communication:
                    return HomePageResources.Communication;
                case HomePageDocument.FavoriteCategory.Keyboard:
                    return HomePageResources.Keyboard;
                case HomePageDocument.FavoriteCategory.Email:
                    return HomePageResources.Email;
                case HomePageDocument.FavoriteCategory.TextMessaging:
                    return HomePageResources.TextMessaging;
                // Any category other than the four listed gives an empty details string.
                default:
                    return string.Empty;
            }
        }

        private HomePageDocument.FavoriteCategory GetCategory(List<IProperty> properties)
        {
            // Communication is the fallback for null properties and for stored integers the enum
            // does not define; a missing property reads as 0, which is cast only if the enum
            // defines 0.
            HomePageDocument.FavoriteCategory category = HomePageDocument.FavoriteCategory.Communication;
            if (properties != null)
            {
                int cat = GetPropertyValue(properties, PropertyFavoriteCategory, 0);
                if (Enum.IsDefined(typeof(HomePageDocument.FavoriteCategory), cat))
                    category = (HomePageDocument.FavoriteCategory)cat;
            }

            return category;
        }
    }
}
