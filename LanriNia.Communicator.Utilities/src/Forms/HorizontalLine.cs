using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms
{
    /// <summary>
    /// A sunken separator line, two pixels high.
    /// </summary>
    public class HorizontalLine : Label
    {
        public HorizontalLine()
        {
            AutoSize = false;
            BorderStyle = BorderStyle.Fixed3D;
            Height = 2;
        }
    }
}
