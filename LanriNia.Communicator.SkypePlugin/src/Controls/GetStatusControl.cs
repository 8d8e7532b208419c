/*
 * A setup panel with two check boxes that choose whether text and a picture are used. The initial
 * states come from the constructor, and the getters read the boxes live.
 */
using System.Windows.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Controls {
    public partial class GetStatusControl : LanriNia.Communicator.PluginBase.ButtonPropertiesUserControl {
        public bool UseText { get { return _textCheckBox.Checked; } }
        public bool UsePicture { get { return _pictureCheckBox.Checked; } }

        /// <summary>
        /// InitializeComponent must run first because it creates the check boxes set below.
        /// </summary>
        public GetStatusControl(bool useText, bool usePicture) {
            InitializeComponent();
            _textCheckBox.Checked = useText;
            _pictureCheckBox.Checked = usePicture;
        }
    }
}
