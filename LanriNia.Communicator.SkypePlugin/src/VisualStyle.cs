/*
 * Holds a background color, a border color and a border thickness as ints, plus a flag that says
 * whether they are in effect. SetStyle, called directly or through the three-argument constructor,
 * stores all three values and raises the flag. ResetStyle only clears the flag, so the getters
 * still return the last stored values.
 */
namespace LanriNia.Communicator.SkypePlugin
{
    public class VisualStyle
    {
        int _backgroungColor;
        int _borderColor;
        int _borderThickeness;

        /// <summary>
        /// Leaves all three values at zero and StyleIsApplied false.
        /// </summary>
        public VisualStyle()
        {
        }
        public VisualStyle(int backgroungColor, int borderColor, int borderThickeness)
        {
            SetStyle(backgroungColor, borderColor, borderThickeness);
        }
        public void SetStyle(int backgroungColor, int borderColor, int borderThickeness)
        {
            _backgroungColor = backgroungColor;
            _borderColor = borderColor;
            _borderThickeness = borderThickeness;
            StyleIsApplied = true;
        }

        public int BorderColor
        {
            get { return _borderColor; }
        }
        public int BackgroundColor
        {
            get { return _backgroungColor; }
        }
        public int BorderThickeness
        {
            get { return _borderThickeness; }
        }
        public void ResetStyle()
        {
            StyleIsApplied = false;
        }

        public bool StyleIsApplied { get; private set; }
    }
}
