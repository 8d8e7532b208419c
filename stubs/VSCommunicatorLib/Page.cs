// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A page of buttons and other display objects.</summary>
    public class Page : DisplayPage
    {
        private readonly DisplayObjectCollection _objects;

        public Page()
        {
            _objects = new DisplayObjectCollectionClass(this);
        }

        public string Name { get; set; }
        public Display Display { get; set; }
        public DisplayObjectCollection DisplayObjects { get { return _objects; } }
        public bool IsPopup { get; set; }

        /// <summary>The page's dynamic button data (the script lines of the page's generated buttons), as the host set it.</summary>
        public object DynamicButtonData { get; set; }

        /// <summary>How many buttons of the given button type the page has.</summary>
        public int GetButtonCountByType(string buttonTypeId)
        {
            int count = 0;
            for (int i = 0; i < _objects.Count(); i++)
            {
                var button = _objects.GetAt(i) as IDisplayButton;
                if (button != null && button.ButtonType != null && button.ButtonType.ButtonTypeID == buttonTypeId)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>The highest list index among this page's buttons of the given button type, -1 when there is none.</summary>
        public int GetHighestListIndexByType(string buttonTypeId)
        {
            int highest = -1;
            for (int i = 0; i < _objects.Count(); i++)
            {
                var button = _objects.GetAt(i) as IDisplayButton;
                if (button != null && button.ButtonType != null && button.ButtonType.ButtonTypeID == buttonTypeId && button.ButtonType.ListIndex > highest)
                {
                    highest = button.ButtonType.ListIndex;
                }
            }
            return highest;
        }
    }
}
