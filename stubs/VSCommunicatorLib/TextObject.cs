// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>The text of a button or text object and how it is laid out, as set.</summary>
    public class TextObject
    {
        public string Text { get; set; }
        public int TextColor { get; set; }
        public TextPlacement TextPlacement { get; set; }
        public bool CutText { get; set; }
        public bool WrapText { get; set; }
        public bool WordEllipsis { get; set; }
        public int OffsetY { get; set; }
    }
}
