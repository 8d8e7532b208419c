using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.MyRecordedSounds
{
    /// <summary>
    /// First page of the RecordNewSound wizard: asks for the name of the new sound and reports
    /// each change of it through NameChanged.
    /// </summary>
    public class WizardPage1 : UserControl
    {
        public delegate void NameChangedEventHandler(string soundText);

        public event NameChangedEventHandler NameChanged;

        private Label _nameLabel;
        public TextBox _songNameTextBox;

        public WizardPage1()
        {
            InitializeComponent();
        }

        private void SongNameTextBoxTextChanged(object sender, System.EventArgs e)
        {
            if (NameChanged != null)
                NameChanged(_songNameTextBox.Text);
        }

        private void InitializeComponent()
        {
            _nameLabel = new Label();
            _songNameTextBox = new TextBox();
            SuspendLayout();
            _nameLabel.AutoSize = true;
            _nameLabel.Location = new Point(20, 40);
            _nameLabel.Name = "_nameLabel";
            _nameLabel.Text = "Name of the new sound:";
            _songNameTextBox.Location = new Point(20, 64);
            _songNameTextBox.Name = "_songNameTextBox";
            _songNameTextBox.Size = new Size(400, 20);
            _songNameTextBox.TextChanged += SongNameTextBoxTextChanged;
            Controls.Add(_nameLabel);
            Controls.Add(_songNameTextBox);
            Name = "WizardPage1";
            Size = new Size(552, 331);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
