/*
 * Fills a button with a preview of the home page that is currently highlighted, instead of a fixed
 * context. It takes its path from the document on each update and keeps no per-button settings
 * other than the preview type, so it relies on the base class's StartEdit and StopEdit.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal class HighlightedHomePreviewButtonType : HomePreviewButtonType {
      private static string ButtonTypeID {
         get {
            return "{695C56D2-8DF6-436b-B75D-A74B32D47EB5}";
         }
      }

      public HighlightedHomePreviewButtonType() : base (ButtonTypeID, Resources.HighlightedHomePreviewButtonTypeName, Resources.HighlightedHomePreviewButtonTypeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName) {
      }

      /// <summary>
      /// The path is fetched on every call, so the button follows whichever home is highlighted at
      /// the time of the update.
      /// </summary>
      public override void UpdateButton(int buttonID, List<IProperty> properties) {
         var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
         if (!Document.IsInitialized) {
            Document.Initialize();
         }
         if (button!=null) {
            var previewType = GetPreviewType(properties);
            var path = Document.GetHighlightedUserHomeFullPath();
            // Only the fields named by the preview type are written; for Name, for example, the
            // picture keeps its previous file.
            switch (previewType) {
               case SystemSelectHomeDocument.HomePreviewType.ThumbNail:
                  button.PictureFileName = Document.GetDisplayThumbnail(path);
                  break;
               case SystemSelectHomeDocument.HomePreviewType.ThumbNailAndName:
                  button.PictureFileName = Document.GetDisplayThumbnail(path);
                  button.TextObject.Text = Document.GetDisplayShortName(path);
                  break;
               case SystemSelectHomeDocument.HomePreviewType.Name:
                  button.TextObject.Text = Document.GetDisplayShortName(path);
                  break;
               case SystemSelectHomeDocument.HomePreviewType.Description:
                  button.TextObject.Text = Document.GetDisplayDescription(path);
                  break;
            }
         }
      }

      public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties) {
         var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
         if (button!=null) {
            button.FixedSetupViewText = Resources.HighlightedHomePreviewButtonTypeSetupViewText;
            button.LockNormalText = true;
         }
      }
  
   }
}
