/*
 * Command that removes a named bookmark from the plugin document. The name is chosen in a
 * SetBookmarkDialog and stored as the single Name property. It is read back with
 * Bookmark.DefaultName as the fallback.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
  public class ClearBookmark : PluginCommandClass<MiscellaneousPlugin>
  {
    /// <summary>
    /// The new modifier hides an inherited CommandID member with this value.
    /// </summary>
    public new const string CommandID = "{47EFC016-3B7D-4351-8243-EC3EA0BC9377}";

    public const string BookmarkNamePropertyName = "Name";

    public ClearBookmark()
      : base( CommandID, MiscResources.RemoveBookmarkCommandName, MiscResources.RemoveBookmarkCommandDesription, MiscResources.MiscelaneousGroupName, MiscResources.SubBookmark )
    {
      this.HasDialog = true;
    }

    public override void Execute( List<IProperty> properties )
    {
      string bookmarkName = GetBookmarkName( properties );
      Document.RemoveBookmarkByName( bookmarkName );
    }

    public override bool ShowDialog( List<IProperty> properties )
    {
      SetBookmarkDialog dlg = new SetBookmarkDialog( GetBookmarkName( properties ) );
      dlg.DialogText = base.Name;
      if ( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {
        // Cancelling leaves the properties untouched and returns false; OK replaces them with just
        // the name.
        properties.Clear();
        properties.Add( new PropertyClass( BookmarkNamePropertyName, dlg.BookmarkName ) );
        return true;
      }

      return false;
    }

    private string GetBookmarkName( List<IProperty> properties )
    {
      return base.GetPropertyValue( properties, BookmarkNamePropertyName, Bookmark.DefaultName );
    }

    public override string GetDetails( List<IProperty> properties )
    {
      string bookmarkName = GetBookmarkName( properties );

      // When no name was stored, the details line stays empty instead of showing the fallback
      // name.
      return ( bookmarkName == Bookmark.DefaultName ) ? string.Empty : bookmarkName;
    }

  }
}
