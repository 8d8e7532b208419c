/*
 * A Windows Forms form that hosts a System.Windows.Forms.Timer, created in InitializeComponent and
 * exposed through the Timer property. The timer belongs to the components container, so disposing
 * the form also disposes the timer.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    class TimerForm : Form
    {
        private IContainer components;
        private Timer _timer;

        public TimerForm()
        {
            InitializeComponent();
        }

        public Timer Timer
        {
            get
            {
                return _timer;
            }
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
            this._timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // TimerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "TimerForm";
            this.Text = "TimerForm";
            this.ResumeLayout(false);

        }
    }
}
