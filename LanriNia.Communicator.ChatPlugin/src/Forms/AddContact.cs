using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.ChatPlugin.Properties;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.ChatPlugin.Forms
{
    /// <summary>
    /// Asks for the user name of a new contact and, on OK, adds it through the chat document.
    /// </summary>
    public class AddContact : OKCancleDialog
    {
        private IChatDocument _chatDocument;
        private TextBox _userNameTextBox = new TextBox();

        public AddContact(IChatDocument document)
        {
            _chatDocument = document;
            Text = Resources.AddContactCommandName;
            ClientSize = new Size(284, 80);
            _userNameTextBox.Name = "_userNameTextBox";
            _userNameTextBox.Location = new Point(12, 12);
            _userNameTextBox.Width = 260;
            Controls.Add(_userNameTextBox);
            _okButton.Click += delegate { _chatDocument.AddContact(_userNameTextBox.Text); };
        }
    }
}
