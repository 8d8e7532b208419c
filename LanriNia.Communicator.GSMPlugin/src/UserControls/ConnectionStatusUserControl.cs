/*
 * Lets the user pick three status colors, each shown as the back color of its own button and kept
 * as a Win32 color int in 0x00BBGGRR layout. The constructor takes the starting ints and paints
 * the buttons. Each button's click handler opens the one shared ColorDialog and, only on OK,
 * repaints that button and stores the new int. The host reads the results through three read-only
 * properties, so after construction the dialogs are the only way to change them.
 */
using System;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.GSMPlugin.UserControls
{
    public partial class ConnectionStatusUserControl : ButtonPropertiesUserControl
    {
        int _disconnectedColor;
        public int DisconnectedColor
        {
            get { return _disconnectedColor; }
        }
        int _readyColor;
        public int ReadyCOlor
        {
            get { return _readyColor; }
        }
        int _busyColor;
        public int BusyColor
        {
            get { return _busyColor; }
        }


        /// <summary>
        /// FromWin32 reads each int as 0x00BBGGRR, so passing 255 paints that button pure red.
        /// </summary>
        public ConnectionStatusUserControl(int disconnected, int ready, int busy)
        {
            InitializeComponent();
            _disconnectedColor = disconnected;
            _disconnectedColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(disconnected);
            _readyColor = ready;
            _readyColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(ready);
            _busyColor = busy;
            _busyColorButton.BackColor = System.Drawing.ColorTranslator.FromWin32(busy);
        }

        private void _disconnectedColorButton_Click(object sender, EventArgs e)
        {
            // The dialog is shared, so it opens on whichever color was picked last, not on this
            // button's color; Cancel changes nothing.
            DialogResult result = colorDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this._disconnectedColorButton.BackColor = colorDialog1.Color;
                this._disconnectedColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _busyColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this._busyColorButton.BackColor = colorDialog1.Color;
                this._busyColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }

        private void _readyColorButton_Click(object sender, EventArgs e)
        {
            DialogResult result = colorDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this._readyColorButton.BackColor = colorDialog1.Color;
                this._readyColor = System.Drawing.ColorTranslator.ToWin32(colorDialog1.Color);
            }
        }
    }    
}
