// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A display object of a page (the base of buttons, texts and pictures).</summary>
    public class DisplayObject : IDisplayObject
    {
        public DisplayObject()
        {
            Visible = true;
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public bool Visible { get; set; }
        public Page Page { get; set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
