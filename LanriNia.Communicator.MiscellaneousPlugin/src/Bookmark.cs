/*
 * Plain mutable holder for a bookmark: its name plus the page name and page set path it points to.
 * DefaultName is the name ClearBookmark falls back to when none is set.
 */
namespace LanriNia.Communicator.MiscellaneousPlugin
{
  public class Bookmark
  {
    public const string DefaultName = "{2A5A8562-CEF1-4004-B39B-DF039A2347B3}";

    public Bookmark( string name, string pageName, string pageSetPath )
    {
      _name = name;
      _pageName = pageName;
      _pageSetPath = pageSetPath;
    }

    public string PageName
    {
      get { return _pageName; }
      set { _pageName = value; }
    }

    public string PageSetPath
    {
      get { return _pageSetPath; }
      set { _pageSetPath = value; }
    }

    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

    private string _name = string.Empty;
    private string _pageSetPath = string.Empty;
    private string _pageName = string.Empty;
  }
}
