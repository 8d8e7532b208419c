/*
 * Lets the user pick one of four preview types with radio buttons, and maps between the buttons
 * and the enum in both directions.
 */
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    public partial class HomePreviewUserControl : ButtonPropertiesUserControl
   {
      public HomePreviewUserControl() {
         InitializeComponent();
      }

      /// <summary>
      /// When no button is checked the getter falls through to Description.
      /// </summary>
      public SystemSelectHomeDocument.HomePreviewType PreviewType {
         get {
            if (_thumbRadio.Checked) {
               return SystemSelectHomeDocument.HomePreviewType.ThumbNail;
            } else if (_nameRadio.Checked) {
               return SystemSelectHomeDocument.HomePreviewType.Name;
            } else if (_thumbnailAndNameRadio.Checked) {
               return SystemSelectHomeDocument.HomePreviewType.ThumbNailAndName;
            } else {
               return SystemSelectHomeDocument.HomePreviewType.Description;
            }
         }
         // Any value other than Name, ThumbNail and ThumbNailAndName checks the Description
         // button, so a round trip through this property can turn unknown values into Description.
         set {
            if (value == SystemSelectHomeDocument.HomePreviewType.Name) {
               _nameRadio.Checked = true;
            } else if (value == SystemSelectHomeDocument.HomePreviewType.ThumbNail) {
               _thumbRadio.Checked = true;
            } else if (value == SystemSelectHomeDocument.HomePreviewType.ThumbNailAndName) {
               _thumbnailAndNameRadio.Checked = true;
            }else {
               _descriptionRadio.Checked = true;
            }
         }
      }
        
    }
}
