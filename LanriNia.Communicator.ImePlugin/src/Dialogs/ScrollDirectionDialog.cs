/*
 * Lets the user pick one of four scroll directions with radio buttons and exposes the choice as a
 * ScrollDirection value. The caller may replace the window title through the constructor.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public partial class ScrollDirectionDialog : OKCancleDialog
    {
      
        public ScrollDirectionDialog(string name)
        {
            this.InitializeComponent();
            // An empty name keeps the title applied from resources. name must not be null, since
            // Equals is called on it.
            if (!name.Equals(""))
            {
                this.Text = name;
            }

        }
      
        public ScrollDirection ScrollDirection
        {
            // The checks run in the order Up, Down, OneUp. Any other state, including no radio
            // checked at all, reports OneDown.
            get
            {
                if (this.scrollUpRadio.Checked)
               {
                    return ScrollDirection.Up;
                }
                if (this.scrollDownRadio.Checked)
                {
                    return ScrollDirection.Down;                    
                }
                if (this.radioButtonOneUp.Checked)
                {
                    return ScrollDirection.OneUp;                    
                }
                return ScrollDirection.OneDown;                
            }
            set
            {
                // Checking one radio clears its siblings in the same container. A value outside
                // the four cases leaves the current selection as it is.
                switch (value)
                {
                    
                    case ScrollDirection.Up:
                        this.scrollUpRadio.Checked = true;
                        break;
                    case ScrollDirection.Down:
                        this.scrollDownRadio.Checked = true;
                        break;
                    case ScrollDirection.OneUp:
                        this.radioButtonOneUp.Checked = true;
                        break;
                    case ScrollDirection.OneDown:
                        this.radioButtonOneDown.Checked = true;
                        break;
                }
            }
        }
    }
}
