using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.MusicPlayerPlugin.MusicLibrary
{
    /// <summary>
    /// Class Created because of the problem with the eventhandler with the timer component isn't called in a dynamically created usercontrol
    /// 
    /// This class ownly is used to send the timerevent to the MusicLibarary class so that it will be able to do the updates.
    /// </summary>
    public partial class TimerForm : Form
    {
        private readonly MusicLibary _lib;
        public TimerForm(MusicLibary lib)
        {
            InitializeComponent();
            _lib = lib;
        }

        /// <summary>
        /// Runs on the UI thread every 1000 ms while timer1 is enabled. A null library is skipped.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if(_lib != null)
            {
                _lib.NotifyDocument();
            }
        }
    }
}
