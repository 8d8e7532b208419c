#if PLUGIN
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using System.Windows.Forms;

namespace LanriNia.Communicator.Calculator
{
    public partial class ButtonPressedCommandDlg : CommandDialog
    {
        private List<CheckBox> _buttons;
        String _currentSelection = "";

        public ButtonPressedCommandDlg(String prevButton)
        {
            InitializeComponent();
            _buttons = new List<CheckBox>();
            _buttons.Add(b0);
            _buttons.Add(b1);
            _buttons.Add(b2);
            _buttons.Add(b3);
            _buttons.Add(b4);
            _buttons.Add(b5);
            _buttons.Add(b6);
            _buttons.Add(b7);
            _buttons.Add(b8);
            _buttons.Add(b9);
            _buttons.Add(bAdd);
            _buttons.Add(bBack);
            _buttons.Add(bC);
            _buttons.Add(bCE);
            _buttons.Add(bComma);
            _buttons.Add(bDevide);
            _buttons.Add(bEquals);
            _buttons.Add(bMC);
            _buttons.Add(bMPlus);
            _buttons.Add(bMR);
            _buttons.Add(bMS);
            _buttons.Add(bMultiply);
            _buttons.Add(bOneBy);
            _buttons.Add(bPercent);
            _buttons.Add(bSign);
            _buttons.Add(bSqrt);
            _buttons.Add(bSubstract);

            if (prevButton.Equals(""))
            {
                b1.Checked = true;
                _currentSelection = b1.Name;
            }
            else
            {
                _buttons.Find(box => box.Name.Equals(prevButton)).Checked = true;
                _currentSelection = prevButton;
            }
        }

        public string CurrentSelection
        {
            get
            {
                return _currentSelection;
            }
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            foreach (var btn in _buttons)
            {
                btn.Checked = false;
            }
            ((CheckBox)sender).Checked = true;
            _currentSelection = ((CheckBox)sender).Name;
        }


    }
}
#endif
