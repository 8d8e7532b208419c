/*
 * Command that copies the text of a named object on the active display page to the clipboard. The
 * object is picked in an ObjectsWithTextDialog and kept as the objectName property. Execute looks
 * it up through a DisplayObjectCollectionHandler at run time.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
  internal class CopyTextCommand : PluginCommandClass<MiscellaneousPlugin>
  {
    #region Public properties

    public const string ObjectNameProperty = "objectName";
    
    public static string CommandID
    {
      get { return "{1915EDC7-8164-45ea-A89F-634E8AA8CD47}"; }
    }
    #endregion

    #region Constructors

    public CopyTextCommand()
      : base( CommandID, MiscResources.CopyTextCommandName, MiscResources.CopyTextCommandDescription, MiscResources.MiscelaneousGroupName, MiscResources.SubClipBoard )
    {
      this.HasDialog = true;
    }
    #endregion

    #region Public methods
    public override void Execute( List<IProperty> properties )
    {
      string objectName = base.GetPropertyValue( properties, ObjectNameProperty, string.Empty );

      // The lookup runs against the page that is active at execution time, not the page where the
      // object was picked.
      DisplayObjectCollectionClass displayObjects =
            (DisplayObjectCollectionClass)Document.DisplayDocument.Display.ActivePage.DisplayObjects;

      DisplayObjectCollectionHandler objectCollectionHandler = new DisplayObjectCollectionHandler( displayObjects );

      string objectText = objectCollectionHandler.GetObjectTextByName( objectName, Document.DisplayDocument );

      // Null or empty text leaves the clipboard as it was.
      if( objectText != null && !objectText.Equals( string.Empty ) )
      {
        System.Windows.Forms.Clipboard.SetText( objectText );
      }
    }

    public override bool ShowDialog( List<IProperty> properties )
    {
      // Null is passed to the dialog when no object name is stored.
      string objectName = base.GetPropertyValue( properties, ObjectNameProperty, null );

      ObjectsWithTextDialog dlg = new ObjectsWithTextDialog( MiscResources.CopyTextCommandName, (DisplayObjectCollectionClass)Document.DisplayDocument.Display.ActivePage.DisplayObjects, objectName );

      dlg.DialogText = base.Name;
      if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {
        // After OK the list is cleared first. An empty chosen name then returns false with no
        // property left.
        properties.Clear();

        if( !dlg.ObjectName.Equals( string.Empty ) )
        {
          properties.Add( new PropertyClass( ObjectNameProperty, dlg.ObjectName ) );
          return true;
        }
      }

      return false;
    }

    public override string GetDetails( List<IProperty> properties )
    {
      // A missing name shows as "Error" in the details.
      return base.GetPropertyValue( properties, ObjectNameProperty, "Error" );     
    }
    #endregion

  }
}
