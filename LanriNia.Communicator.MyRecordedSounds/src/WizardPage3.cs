using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.MyRecordedSounds
{
    /// <summary>
    /// Last page of the RecordNewSound wizard: tells that the sound was added; the wizard fills in
    /// the text.
    /// </summary>
    public class WizardPage3 : UserControl
    {
        public Label _soundNameAddedLable;

        public WizardPage3()
        {
            _soundNameAddedLable = new Label();
            SuspendLayout();
            _soundNameAddedLable.Location = new Point(20, 40);
            _soundNameAddedLable.Name = "_soundNameAddedLable";
            _soundNameAddedLable.Size = new Size(500, 60);
            Controls.Add(_soundNameAddedLable);
            Name = "WizardPage3";
            Size = new Size(552, 331);
            ResumeLayout(false);
        }
    }
}
