/*
 * Fills a button with a preview of the home page for a content context named in the button's
 * properties. UpdateButton looks up or creates that context, takes its home page path and, based
 * on the stored preview type, sets the picture, text or both. StartEdit and StopEdit edit the
 * preview type and the context name through one HomePreviewWithContextUserControl, which is kept
 * only while an edit is open.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal class CurrentHomePreviewButtonType : HomePreviewButtonType
   {
      public const string PropertyContentContextName = "ContentContextName";

      public static string ButtonTypeID {
         get {
            return "{8A64EF06-FF13-483b-86B0-18FE96504FCA}";
         }
      }

      public CurrentHomePreviewButtonType() : base(ButtonTypeID, Resources.CurrentHomePreviewButtonTypeName, Resources.CurrentHomePreviewButtonTypeDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName) {
      }

      private HomePreviewWithContextUserControl _userControl;
      
      /// <summary>
      /// The document is initialized before the null check on the button, so it happens even when
      /// buttonID matches no button.
      /// </summary>
      public override void UpdateButton(int buttonID, List<IProperty> properties) {
         var button = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
         if (!Document.IsInitialized) {
            Document.Initialize();
         }
         
         if (button!=null) {
            var contentContextName = GetPropertyValue(properties, PropertyContentContextName);
            // GetOrAddByName adds a context when the name is not yet known, so UpdateButton can
            // grow the collection.
            var context = Document.ContentContextCollection.GetOrAddByName(contentContextName);
            var path = context.HomePagePath;
            var previewType = GetPreviewType(properties);

            // ThumbNail sets only the picture and Name or Description sets only the text, so
            // whatever field is not written keeps its earlier content.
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
            // The fixed text and the lock keep setup view from showing a preview that depends on
            // runtime state.
            button.FixedSetupViewText = Resources.CurrentHomePreviewButtonTypeSetupViewText;
            button.LockNormalText = true;
         }
      }

      public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties) {
         if (_userControl == null) {
            // The document is handed in as the context collection provider for the chooser.
            _userControl = new HomePreviewWithContextUserControl(Document);
         }
         InitializeUserControl(properties, _userControl);
         return _userControl;
      }

      /// <summary>
      /// Hides the base method of the same name; it calls the base one for the preview type and
      /// then sets the context name.
      /// </summary>
      private void InitializeUserControl(List<IProperty> properties, HomePreviewWithContextUserControl userControl) {
         base.InitializeUserControl(properties, userControl);
         userControl.ContentContextName = GetPropertyValue(properties, PropertyContentContextName);
      }

      /// <summary>
      /// Discards the control after reading it, so the next StartEdit builds a fresh one.
      /// </summary>
      public override List<IProperty> StopEdit() {
         var properties = new List<IProperty>();
         GetPropertiesFromUserControl(_userControl, properties);
         _userControl = null;
         return properties;
      }

      private void GetPropertiesFromUserControl(HomePreviewWithContextUserControl userControl, List<IProperty> properties) {
         // The preview type is stored as its integer value in text, which GetPreviewType turns
         // back into an enum.
         properties.Add(new PropertyClass(PreviewTypeProperty, ((int)userControl.PreviewType).ToString()));
         properties.Add(new PropertyClass(PropertyContentContextName, userControl.ContentContextName));
      }

      
   }
}
