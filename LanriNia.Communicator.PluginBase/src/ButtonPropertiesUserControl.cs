/*
 * Base WinForms control for editing a button's properties. Subclasses set PropertiesValid, and
 * listeners hear through PropertiesValidChanged only when the flag actually flips.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    public class ButtonPropertiesUserControl : UserControl
    {
        public event PropertiesValidChangedEventHandler PropertiesValidChanged;

        /// <summary>
        /// Starts valid, so a control that never sets the flag reports valid and raises no event.
        /// </summary>
        private bool _propertiesValid = true;

        public ButtonPropertiesUserControl()
        {
            InitializeComponent();
        }

        public bool PropertiesValid
        {
            get
            {
                return _propertiesValid;
            }
            protected set
            {
                // Assigning the current value again raises nothing; only a real transition, such
                // as true to false, fires the event.
                if(_propertiesValid != value)
                {
                    _propertiesValid = value;
                    OnPropertiesValidChanged();
                }
            }
        }

        protected void OnPropertiesValidChanged()
        {
            if(PropertiesValidChanged != null)
            {
                // The arguments carry the new value, read back from PropertiesValid.
                PropertiesValidChanged(this, new PropertiesValidChangedEventArgs(PropertiesValid));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // ButtonPropertiesUserControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ButtonPropertiesUserControl";
            Size = new System.Drawing.Size(406, 157);
            ResumeLayout(false);
        }

        private IContainer components;
    }
}
