// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A content context of the user: its home page and its selected page sets.</summary>
    public class ContentContext : IContentContext
    {
        private readonly SelectedDisplaysCollection _selectedPageSets = new SelectedDisplaysCollection();

        public string Name { get; set; }
        public string HomePagePath { get; set; }
        public SelectedDisplaysCollection SelectedPageSets { get { return _selectedPageSets; } }

        public string GetHomePageReference()
        {
            return HomePagePath;
        }
    }
}
