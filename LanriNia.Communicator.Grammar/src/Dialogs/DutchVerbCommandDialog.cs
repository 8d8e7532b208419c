/*
 * Shows eight radio buttons for Dutch verb forms and maps the chosen one to a ConstantsList
 * integer through ConjugateForm. The getter and setter walk the same fixed order: infinitive,
 * perfect participle, present singular first, second and third person, present plural, and
 * preterite singular. Preterite plural is the fallback at the end of both.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Grammar.Dialogs
{
    public partial class DutchVerbCommandDialog : CommandDialog
    {
        public DutchVerbCommandDialog()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Because both chains use the same order, a value read from the getter and written back to
        /// the setter reselects the same button.
        /// </summary>
        public int ConjugateForm
        {
            get
            {
                // Only one button can be checked at a time, so the first match in this chain is
                // the selected form.
                if (_infinitiveRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_INFINITIVE;
                }
                else if (_perfectParticipleRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PERFECT_PARTICIPLE;
                }
                else  if (_present1personSingularRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PRESENT1PS;
                }
                else if (_present2personSingularRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PRESENT2PS;
                }
                else if (_present3personSingularRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PRESENT3PS;
                }
                else if (_present13personPluralRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PRESENT123PP;
                }
                else if (_preterite13personSingularRadioBtn.Checked)
                {
                    return ConstantsList.DUTCH_PRETERITE123PS;
                }
                else
                {
                    // This branch is also reached when no button is checked, for example before
                    // ConjugateForm has been set, so a fresh dialog reports preterite plural.
                    return ConstantsList.DUTCH_PRETERITE123PP;
                }
            }
            // Checking a button clears the others in the same container, so each branch only needs
            // to set one Checked flag.
            set
            {
                if (value == ConstantsList.DUTCH_INFINITIVE)
                {
                    _infinitiveRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PERFECT_PARTICIPLE)
                {
                    _perfectParticipleRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PRESENT1PS)
                {
                    _present1personSingularRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PRESENT2PS)
                {
                    _present2personSingularRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PRESENT3PS)
                {
                    _present3personSingularRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PRESENT123PP)
                {
                    _present13personPluralRadioBtn.Checked = true;
                }
                else if (value == ConstantsList.DUTCH_PRETERITE123PS)
                {
                    _preterite13personSingularRadioBtn.Checked = true;
                }
                else
                {
                    // Any value that matches none of the seven constants above selects preterite
                    // plural, the same form the getter returns as its default.
                    _preterite13personPluralRadioBtn.Checked = true;
                }
            }
        }
    }
}
