/*
 * Hidden form that owns a WinForms timer; when it ticks it clears the download-in-progress flag of
 * the GewaMemorySaver it was built for, so a stalled download cannot block forever.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.IRPlugin.TransceiverModels.Gewa3
{
    public class DownloadTimer : Form
    {
        private GewaMemorySaver _memorySaver;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so the saver can switch it on when a download starts and off when the data
        /// arrives.
        /// </summary>
        public System.Windows.Forms.Timer _downloadTimer;

        public DownloadTimer(GewaMemorySaver memorySaver)
        {
            InitializeComponent();
            _memorySaver = memorySaver;
        }

        private void _downloadTimer_Tick(object sender, EventArgs e)
        {
            _memorySaver.ResetNowDownloadingFlag();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DownloadTimer));
            this._downloadTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // _downloadTimer
            // 
            this._downloadTimer.Interval = 17000;
            this._downloadTimer.Tick += new System.EventHandler(this._downloadTimer_Tick);
            // 
            // DownloadTimer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DownloadTimer";
            this.ResumeLayout(false);
        }
    }
}
