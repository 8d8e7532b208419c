using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.CoreSettings
{
    /// <summary>
    /// User control for edting of a gaze friendly button type.
    /// </summary>
    public partial class UseHighContrastButtonTypeUserControl : ButtonPropertiesUserControl
    {
        /// <summary>
        /// Initializes a new instance of the UseHighContrastButtonTypeUserControl class.
        /// </summary>
        public UseHighContrastButtonTypeUserControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the content product name.
        /// </summary>
        public string ContentProductName
        {
            get
            {
                return _contentProductNameTextBox.Text;
            }
            set
            {
                _contentProductNameTextBox.Text = value;
            }
        }


        /// <summary>
        /// Gets or sets the gaze friendly status.
        /// </summary>
        public UseHighContrastButtonType.GazeFriendlyStatus GazeFriendlyStatus
        {
            get
            {
                // Any state other than On being checked, including no radio button checked, reads
                // as Off.
                if (_onRadioButton.Checked)
                {
                    return UseHighContrastButtonType.GazeFriendlyStatus.On;
                }
                return UseHighContrastButtonType.GazeFriendlyStatus.Off;
            }
            set
            {
                // Any value other than On, including an undefined integer, selects Off.
                if (value == UseHighContrastButtonType.GazeFriendlyStatus.On)
                {
                    _onRadioButton.Checked = true;
                }
                else
                {
                    _offRadioButton.Checked = true;
                }
            }
        }
    }
}
