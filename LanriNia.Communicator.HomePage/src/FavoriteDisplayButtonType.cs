/*
 * Defines the list button type that shows one favorite page set. It inherits property editing and
 * the go-to-favorite default command from FavoriteButtonType. UpdateButton looks up the favorite
 * item for the button's type and chooses picture and caption from that item's preview type.
 * UpdateButtonSetupView gives every button of this type the same fixed setup-view text.
 */
using System.Collections.Generic;
using LanriNia.Communicator.HomePage.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.HomePage
{
	internal class FavoriteDisplayButtonType : FavoriteButtonType
	{
		#region Public Fields
		/// <summary>
		/// Fixed identifier matched by GoToFavoriteDisplayCommand before it acts, and passed to
		/// UpdateButtonsByType to refresh these buttons after a page set is removed.
		/// </summary>
		public static string ButtonTypeID
		{
			get 
			{
				return "{8F5185D5-BFFE-42f8-B6B5-DEC0B37BB62A}";
			}
		}
		#endregion

		public FavoriteDisplayButtonType() : base(
			ButtonTypeID,
			HomePageResources.FavoriteDisplayButtonTypeName,										   
			HomePageResources.FavoriteDisplayButtonTypeDescription,
			HomePageResources.HomePageGroupName,
			HomePageResources.SelectedDisplaysSubGroup)
		{
            IsList = true;
		}
		
		#region Button Methods
		/// <summary>
		/// 
		/// </summary>
		/// <param name="buttonID"></param>
		/// <param name="properties"></param>
		public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			DisplayDocument doc = Document.DisplayDocument;

			DisplayButton button =
				doc.Display.GetButtonFromID(buttonID);
            
			if (button != null)
			{
                HomePageDocument.FavoriteCategory category = HomePageDocument.GetCategory(button.ButtonType);
                SelectedListItem foundItem = Document.GetFavoriteItem(button.ButtonType);

                // Cleared first so a button whose favorite no longer resolves ends up blank rather
                // than keeping an old picture or caption.
                button.TextObject.Text = string.Empty;
                button.PictureFileName = string.Empty;

                if (foundItem != null)
                {
                    // Every preview type except Text shows the item's thumbnail as the picture.
                    if (foundItem.PreviewType != HomePageDocument.PageSetPreviewType.Text)
                    {
                        button.PictureFileName = foundItem.ThumbnailPath;
                    }

                    // Text gets a caption only, and ThumbnailAndText gets a picture and a caption;
                    // Icon or Thumbnail get a picture with no caption.
                    if ((foundItem.PreviewType == HomePageDocument.PageSetPreviewType.Text) ||
                        (foundItem.PreviewType == HomePageDocument.PageSetPreviewType.ThumbnailAndText))
                    {
                        button.TextObject.Text = foundItem.Name;
                    }
                    else
                    {
                        button.TextObject.Text = string.Empty;
                    }
                }
            }
		}
		#endregion

		#region Button Setup View Methods
		/// <summary>
		/// 
		/// </summary>
		/// <param name="buttonID"></param>
		/// <param name="properties"></param>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton bt =
				Document.DisplayDocument.Display.GetButtonFromID(buttonID);

			// The same resource text is shown for every button of this type in the setup view,
			// whatever favorite it resolves to.
			bt.FixedSetupViewText = HomePageResources.FavoriteDisplayButtonTypeSetupViewText;
			bt.LockNormalText = true;
		}
		#endregion
	}
}
