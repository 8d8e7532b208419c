// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    /// <summary>A button on a page: what is drawn on it (text, picture, colours, ...), its button type and its script, as set.</summary>
    public class DisplayButton : DisplayObject, IDisplayButton
    {
        public DisplayButton()
        {
            ButtonType = new ButtonType();
            TextFont = new TextFont();
            TextObject = new TextObject();
            ScriptDown = new ScriptCommandCollection();
            SoundOnClick = new SoundObject();
            AudibleCueObject = new SoundObject();
        }

        public int BackgroundColor { get; set; }
        public int BorderColor { get; set; }
        public int BorderThickness { get; set; }
        public ButtonEffect ButtonEffect { get; set; }
        public ButtonStyle ButtonStyle { get; set; }
        public ButtonType ButtonType { get; set; }
        public string FixedSetupViewText { get; set; }
        public bool LockNormalText { get; set; }
        public string PictureFileName { get; set; }
        public bool Selectable { get; set; }
        public int SizeReductionFactor { get; set; }
        public TextFont TextFont { get; set; }
        public TextObject TextObject { get; set; }
        public bool Transparent { get; set; }
        public ScriptCommandCollection ScriptDown { get; set; }
        public SoundObject SoundOnClick { get; set; }
        public SoundObject AudibleCueObject { get; set; }
        public bool Stretch { get; set; }
    }
}
