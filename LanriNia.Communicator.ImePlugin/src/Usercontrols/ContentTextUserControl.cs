/*
 * Exposes one designer-built text box as ButtonText, reading and writing its Text directly. The
 * constructor must build the control before the property is used.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class ContentTextUserControl : ButtonPropertiesUserControl
    {

        public string ButtonText
        {
            get
            {
                return _textBox.Text;
            }
            set
            {
                _textBox.Text = value;
            }
        }

        public ContentTextUserControl()
        {
            InitializeComponent();
        }
    }
}
