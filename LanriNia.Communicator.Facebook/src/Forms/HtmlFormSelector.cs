/*
 * Dialog for choosing between the email and the password form field. The constructor checks the
 * button for the given value, and the radio handlers keep Form equal to the checked button for the
 * caller to read.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.Facebook.Properties;

namespace LanriNia.Communicator.Facebook.Forms
{
    public partial class HtmlFormSelector : LanriNia.Communicator.PluginUtilities.CommandDialog
    {
        public HtmlFormSelector(HtmlForm defaultValue)
        {
            InitializeComponent();

            switch (defaultValue)
            {
                case(HtmlForm.Email):
                    radioEmail.Checked = true;
                    break;
                case (HtmlForm.Pass):
                    radioPassword.Checked = true;
                    break;
                // Any value other than Email or Pass makes the constructor throw after the
                // controls have already been created.
                default:
                    throw new Exception("unknown HtmlForm value");
            }
        }

        #region Public properties

        public HtmlForm Form { get; private set; }

        #endregion

        #region UI events

        private void RadioEmailCheckedChanged(object sender, EventArgs e)
        {
            Form = HtmlForm.Email;
        }

        private void RadioPasswordCheckedChanged(object sender, EventArgs e)
        {
            Form = HtmlForm.Pass;
        }

        #endregion
    }
}
