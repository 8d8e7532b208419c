/*
 * Wraps a Windows Forms timer in a form so callers can set the tick period, start and stop it, and
 * be told of each tick through the OnTick event.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer.Forms
{
    public partial class Timer : Form
    {
        public event EventHandler OnTick;



        public Timer()
        {
            InitializeComponent();
        }

        #region Public Methods

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Interval is in milliseconds; the designer sets it to 1000, so ticks come once a second
        /// until Delay is changed.
        /// </summary>
        public int Delay
        {
            get { return _timer.Interval; }
            set { _timer.Interval = value; }
        }
        #endregion


        private void _timer_Tick(object sender, EventArgs e)
        {
            EventHelper.Fire(OnTick, this, EventArgs.Empty);
        }
    }
}
