/*
 * Exposes three designer-built text boxes of a button properties panel as the string properties
 * NotSelected, CapitalAbc and SmallAbc. Each property reads and writes its box's Text directly, so
 * no separate copy of the value is kept. The constructor must run InitializeComponent first,
 * because every property dereferences a text box that it creates.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ImePlugin.Usercontrols
{
    public partial class ContentTextCapitalSmall : ButtonPropertiesUserControl
    {
        public ContentTextCapitalSmall()
        {
            InitializeComponent();
        }

        public string NotSelected
        {
            get
            {
                return textBoxNotSelected.Text;
            }
            set
            {
                textBoxNotSelected.Text = value;
            }
        }

        public string CapitalAbc
        {
            get
            {
                return textBoxCapitalAbc.Text;
            }
            set
            {
                textBoxCapitalAbc.Text = value;
            }
        }

        public string SmallAbc
        {
            get
            {
                return textBoxSmallAbc.Text;
            }
            set
            {
                textBoxSmallAbc.Text = value;
            }
        }
    }
}
