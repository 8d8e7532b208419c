/*
 * Dialog saying Skype is unavailable on this Windows version; its link opens a help page picked by
 * the application's culture, which it asks the presenter for.
 */
using System.Diagnostics;
using System.Windows.Forms;
using LanriNia.Communicator.SkypePlugin.Forms.SkypeSettings;
using LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Forms
{
    internal partial class WrongWindowsVersionForm  : Form
    {
        private SkypeSettingsPresenter _presenter;

        public WrongWindowsVersionForm(SkypeSettingsPresenter presenter)
        {
            _presenter = presenter;
            InitializeComponent();
        }

        private void infoLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The culture string is appended straight to the resource URL, with no separator added
            // here.
            Process.Start(Resources.WrongWindowsVersionUrl + _presenter.GetCulture());
        }
    }
}
