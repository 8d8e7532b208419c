namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// One entry of a selected list as a button shows it: the page set's path (or a partner
    /// application's name), its name and picture, the preview type and its index in the list.
    /// </summary>
    internal class SelectedListItem
    {
        public SelectedListItem(string path, string name, string thumbnailPath, string iconPath,
            bool isPartnerApplication, HomePageDocument.PageSetPreviewType previewType, int index)
        {
            Path = path;
            Name = name;
            ThumbnailPath = thumbnailPath;
            IconPath = iconPath;
            IsPartnerApplication = isPartnerApplication;
            PreviewType = previewType;
            Index = index;
        }

        public string Path { get; private set; }
        public string Name { get; private set; }
        public string ThumbnailPath { get; private set; }
        public string IconPath { get; private set; }
        public bool IsPartnerApplication { get; private set; }
        public HomePageDocument.PageSetPreviewType PreviewType { get; private set; }
        public int Index { get; private set; }
    }
}
