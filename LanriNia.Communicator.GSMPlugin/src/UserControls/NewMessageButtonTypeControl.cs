/*
 * Lists three new-message property labels and converts between the selected row and
 * NewMessageProperty through two explicit switches, so the rows are bound to enum members by these
 * switches, not by numeric value.
 */
using System.Windows.Forms;
using LanriNia.Communicator.GSMPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class NewMessageButtonTypeControl : ButtonPropertiesUserControl
    {
        public NewMessageButtonTypeControl()
        {
            InitializeComponent();

            // These rows fix indexes 0, 1 and 2, which both switches below assume; adding or
            // moving a row means updating both.
            properties.Items.Add(Resources.NewMessagePropertyMessageText);
            properties.Items.Add(Resources.NewMessagePropertyReceivers);
            properties.Items.Add(Resources.NewMessagePropertyMainReceiverPicture);
            // Starts on row 0, so Property reads MessageText until changed.
            properties.SelectedIndex = 0;
        }

        internal ButtonTypes.NewMessageButtonType.NewMessageProperty Property
        {
            get
            {
                switch (properties.SelectedIndex)
                {                    
                    case 0:
                        return ButtonTypes.NewMessageButtonType.NewMessageProperty.MessageText;                        
                    case 1:
                        return ButtonTypes.NewMessageButtonType.NewMessageProperty.Receivers;                        
                    case 2:
                        return ButtonTypes.NewMessageButtonType.NewMessageProperty.MainReceiverPicture;                        
                    // Hit when nothing is selected (index -1): the getter then reports Receivers,
                    // not the first row.
                    default:
                        return ButtonTypes.NewMessageButtonType.NewMessageProperty.Receivers;                        
                }
            }
            set
            {
                switch (value)
                {
                    
                    case ButtonTypes.NewMessageButtonType.NewMessageProperty.MessageText:
                        properties.SelectedIndex = 0;
                        break;
                    case ButtonTypes.NewMessageButtonType.NewMessageProperty.Receivers:
                        properties.SelectedIndex = 1;
                        break;
                    case ButtonTypes.NewMessageButtonType.NewMessageProperty.MainReceiverPicture:
                        properties.SelectedIndex = 2;
                        break;
                    // Any other value leaves the selection unchanged, so the getter keeps
                    // returning the previous choice.
                    default:
                        break;
                }
            }
        }
    }
}
