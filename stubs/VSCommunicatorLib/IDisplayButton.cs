// Stand-in for the host program's type library VSCommunicatorLib (the host is not rebuilt; this holds what it is given).
namespace VSCommunicatorLib
{
    public interface IDisplayButton : IDisplayObject
    {
        int BackgroundColor { get; set; }
        int BorderColor { get; set; }
        int BorderThickness { get; set; }
        ButtonEffect ButtonEffect { get; set; }
        ButtonStyle ButtonStyle { get; set; }
        ButtonType ButtonType { get; set; }
        string FixedSetupViewText { get; set; }
        bool LockNormalText { get; set; }
        string PictureFileName { get; set; }
        bool Selectable { get; set; }
        int SizeReductionFactor { get; set; }
        TextFont TextFont { get; set; }
        TextObject TextObject { get; set; }
        bool Transparent { get; set; }
        ScriptCommandCollection ScriptDown { get; set; }
        SoundObject SoundOnClick { get; set; }
    }
}
