/*
 * Base for the home preview button types: reads and writes the PreviewType property and edits it
 * through a HomePreviewUserControl that exists only between StartEdit and StopEdit. Subclasses
 * call GetPreviewType in UpdateButton and can reuse InitializeUserControl for their own editors.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Exception=System.Exception;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    internal class HomePreviewButtonType : PluginButtonTypeClass<SystemSelectHomeDocument>
   {
      private HomePreviewUserControl _homePreviewUserControl;
     
      public HomePreviewButtonType(string id, string name, string description, string groupName, string subGroupName) : base(id, name, description, groupName, subGroupName) {
      }
      public static string PreviewTypeProperty = "PreviewType";
      
      
      /// <summary>
      /// Falls back to ThumbNail when the property is empty or not an integer; "abc", for example,
      /// makes ToInt32 throw and the catch returns ThumbNail.
      /// </summary>
      public SystemSelectHomeDocument.HomePreviewType GetPreviewType(List<IProperty> properties) {
         var rv = SystemSelectHomeDocument.HomePreviewType.ThumbNail;
         var propValue = GetPropertyValue(properties, PreviewTypeProperty);
         
         if (propValue != "") {
            try {
               rv = (SystemSelectHomeDocument.HomePreviewType)System.Convert.ToInt32(propValue);
            }
            catch (Exception) {
               rv = SystemSelectHomeDocument.HomePreviewType.ThumbNail;
            }
            
         }
         return rv;
      }

      public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties) {
         if (_homePreviewUserControl == null) {
            _homePreviewUserControl = new HomePreviewUserControl();

         }
         InitializeUserControl(properties, _homePreviewUserControl);
         return _homePreviewUserControl;
         
      }

      protected void InitializeUserControl(List<IProperty> properties, HomePreviewUserControl userControl) {
         userControl.PreviewType = GetPreviewType(properties);
      }

      /// <summary>
      /// Returns an empty list when StartEdit was not called, and drops the control so that each
      /// edit starts from a new one.
      /// </summary>
      public override List<IProperty> StopEdit() {
         var rv = new List<IProperty>();
         if (_homePreviewUserControl != null) {
            rv.Add(new PropertyClass(PreviewTypeProperty, ((int)_homePreviewUserControl.PreviewType).ToString()));
         }
         _homePreviewUserControl = null;
         return rv;
      }
 
   }
}
