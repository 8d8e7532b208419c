// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The options of a user.</summary>
    public class UserOptions
    {
        private readonly GeneralOptions _generalOptions = new GeneralOptions();
        private readonly ContentContextCollection _contentContextCollection = new ContentContextCollection();
        private readonly FavoriteOptions _favoriteOptions = new FavoriteOptions();
        private readonly ScanOptions _scanOptions = new ScanOptions();
        private readonly MouseOptions _mouseOptions = new MouseOptions();
        private readonly SelectedDisplaysCollection _selectedDisplaysCollection = new SelectedDisplaysCollection();

        public GeneralOptions GeneralOptions { get { return _generalOptions; } }
        public ContentContextCollection ContentContextCollection { get { return _contentContextCollection; } }
        public FavoriteOptions FavoriteOptions { get { return _favoriteOptions; } }
        public ScanOptions ScanOptions { get { return _scanOptions; } }
        public MouseOptions MouseOptions { get { return _mouseOptions; } }
        public SelectedDisplaysCollection SelectedDisplaysCollection { get { return _selectedDisplaysCollection; } }
    }
}
