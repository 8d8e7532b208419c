/*
 * Shows four radio buttons for a Danish verb form and exposes the choice through ConjugateForm as
 * one of four ConstantsList integers. The getter and setter test the forms in the same order, with
 * perfect participle as the fallback at the end of both.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public partial class DanishVerbCommandDialog : CommandDialog
    {
        public DanishVerbCommandDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// If no button is checked, the getter reports perfect participle. The setter also maps any
        /// value other than the first three constants to perfect participle, so unknown values read
        /// back as that constant.
        /// </summary>
        public int ConjugateForm
        {
            get
            {
                if (_infinitiveRadioBtn.Checked)
                {
                    return ConstantsList.SCANDINAVIA_INFINITE;
                }
                else if (_presentRadioBtn.Checked)
                {
                    return ConstantsList.SCANDINAVIA_PRESENT;
                }
                else if (_preteriteRadioBtn.Checked)
                {
                    return ConstantsList.SCANDINAVIA_PRETERITE;
                }
                else
                {
                    return ConstantsList.SCANDINAVIA_PERFECT_PARTICIPLE;
                }
            }
            set
            {
                // Checking one radio button automatically clears the others on the same form, so
                // the setter never unchecks anything.
                if (value == ConstantsList.SCANDINAVIA_INFINITE)
                {
                    _infinitiveRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.SCANDINAVIA_PRESENT)
                {
                    _presentRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.SCANDINAVIA_PRETERITE)
                {
                   _preteriteRadioBtn.Checked = true;
                }
                else
                {
                    _perfectParticipleRadioBtn.Checked = true;
                }
            }
        }
    }
}
