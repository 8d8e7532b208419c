using System;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginUtilities
{
    public partial class CommandDialog : OKCancleDialog
    {
        private string _dialogText = "";

        public CommandDialog()
        {
            InitializeComponent();
        }

        public string DialogText
        {
            get { return _dialogText; }
            set { _dialogText = value; }
        }

        /// <summary>
        /// The caption is copied only when the form loads, so DialogText must be set before
        /// showing. Later changes are not applied.
        /// </summary>
        private void CommandDialog_Load(object sender, EventArgs e)
        {
            Text = _dialogText;
        }

    }
}
