/*
 * Modal dialog for picking one button of one remote control from the remotes the given document
 * supplies. One list shows the remotes and a second list shows the buttons of whichever remote is
 * selected, rebuilt each time the remote selection changes. Both lists start on their first entry
 * when they are not empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.IRPlugin
{
    public class ChooseRemoteButton : OKCancleDialog
    {
        private readonly List<RemoteControl> _remotes;

        private IContainer components;
        private ListBox _buttonList;
        private ListBox _remoteList;
        private Label label2;
        private Label label1;

        public ChooseRemoteButton(IRDocument document)
        {
            InitializeComponent();

            _remotes = document.GetRemoteControls();
            
            // Selecting the first remote raises SelectedIndexChanged, which InitializeComponent
            // has already wired up, so the button list is filled here too without a separate call.
            FillRemoteList();
        }

        private void FillRemoteList()
        {
            _remoteList.Items.Clear();
            foreach (RemoteControl remote in _remotes)
                _remoteList.Items.Add(remote);
            if (_remoteList.Items.Count > 0)
                _remoteList.SelectedIndex = 0;
        }

        private void FillButtonList()
        {
            _buttonList.Items.Clear();
            RemoteControl remote = _remoteList.SelectedItem as RemoteControl;
            if (remote != null)
            {
                for (int i = 0; i < remote.ButtonCount; i++)
                {
                    _buttonList.Items.Add(remote.GetAt(i));
                }
            }
            if (_buttonList.Items.Count > 0)
                _buttonList.SelectedIndex = 0;
        }

        public RemoteControl GetSelectedRemoteControl()
        {
            return _remoteList.SelectedItem as RemoteControl;
        }

        public RemoteButton GetSelectedRemoteButton()
        {
            return _buttonList.SelectedItem as RemoteButton;
        }

        private void _buttonList_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking a button accepts the dialog as if OK were pressed; the caller then
            // reads the choice through GetSelectedRemoteControl and GetSelectedRemoteButton.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _remoteList_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            FillButtonList();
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ChooseRemoteButton));
            this._buttonList = new ListBox();
            this._remoteList = new ListBox();
            this.label2 = new Label();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            // 
            // _buttonList
            // 
            this._buttonList.FormattingEnabled = true;
            resources.ApplyResources(this._buttonList, "_buttonList");
            this._buttonList.Name = "_buttonList";
            this._buttonList.DoubleClick += new EventHandler(this._buttonList_DoubleClick);
            // 
            // _remoteList
            // 
            this._remoteList.FormattingEnabled = true;
            resources.ApplyResources(this._remoteList, "_remoteList");
            this._remoteList.Name = "_remoteList";
            this._remoteList.SelectedIndexChanged += new EventHandler(this._remoteList_SelectedIndexChanged_1);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ChooseRemoteButton
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this._buttonList);
            this.Controls.Add(this._remoteList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Name = "ChooseRemoteButton";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._remoteList, 0);
            this.Controls.SetChildIndex(this._buttonList, 0);
            this.ResumeLayout(false);
        }
    }
}
