/*
 * Lets the user pick a stored remote control and one of its buttons, test that button through a
 * matching unit, or open the tools or hardware dialogs. The current remote and button are static,
 * so every instance shares them and a new control starts from the last choice. Rebuilding the
 * remote list sets its selection; its handler fills the button list, and that list's handler sets
 * the current button. EnableDisableButtons runs after each step and enables OK only when both
 * combos have a selection.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.IRPlugin.Properties;
using LanriNia.Communicator.PluginBase;

#endregion

namespace LanriNia.Communicator.IRPlugin.Dialogs
{
   public class RemoteControlSignalControl : UserControl, ISendIrCommandControl
   {
      #region Constructor

      /// <summary>
      /// Because the selection fields are static, this first fill reselects whatever remote and
      /// button were current in any earlier instance.
      /// </summary>
      public RemoteControlSignalControl(IRDocument document, Button okButton)
      {
         InitializeComponent();

         _document = document;
         _okButton = okButton;

         // Usually some data has been passed before this call, but possibly we are starting from scratch.
         PopulateRemoteComboBox();
      }

      #endregion

      #region public properties

      public RemoteControl CurrentRemote
      {
         get { return _currentRemote; }
      }

      public RemoteButton CurrentButton
      {
         get { return _currentButton; }
      }

      #endregion

      #region methods

      public void OnControlBecomesActive()
      {
         // option ir hardware settings may have been changed, so repaint to get _testIrCommandButton.Enabled correct.
         EnableDisableButtons();
      }

      /// <summary>
      /// Each lookup tries the GUID first and the name second. The button is searched only in the
      /// resolved remote; if no remote is found the button is null and the first remote is
      /// selected.
      /// </summary>
      public void SelectSpecificRemoteAndButton(string remoteName, string buttonName, string remoteGUID,
                                                string buttonGUID)
      {
         _currentRemote = _document.Config.GetRemoteByGUID(remoteGUID);
         if (_currentRemote == null)
         {
            _currentRemote = _document.Config.GetRemoteByName(remoteName);
         }

         _currentButton = null;

         if (_currentRemote != null)
         {
            _currentButton = _currentRemote.GetButtonByGUID(buttonGUID);

            if (_currentButton == null)
            {
               _currentButton = _currentRemote.GetButtonByName(buttonName);
            }
         }

         PopulateRemoteComboBox();
      }

      #endregion

      #region private methods

      private void PopulateRemoteComboBox()
      {
         _remoteControlCombobox.Items.Clear();
         // Cleared here because with no remotes the selection handler never fires, and the list
         // would otherwise keep stale buttons.
         _irCommandCombobox.Items.Clear(); // needs to be redone

         _remoteControlCombobox.DisplayMember = "RemoteName";

         foreach (var remote in _document.GetRemoteControls())
         {
            _remoteControlCombobox.Items.Add(remote);
         }

         // Setting the selection fires the handler, which overwrites _currentRemote and rebuilds
         // the buttons. An unlisted remote leaves the index at -1, so the first one is taken.
         _remoteControlCombobox.SelectedItem = _currentRemote; // might be null

         if (_remoteControlCombobox.Items.Count > 0 && _remoteControlCombobox.SelectedIndex == -1)
         {
            // index starts at 0
            _remoteControlCombobox.SelectedIndex = 0;
         }

         EnableDisableButtons();
      }

      private void PopulateIrCommandsComboBox()
      {
         _irCommandCombobox.Items.Clear();

         _irCommandCombobox.DisplayMember = "Name";

         if (_currentRemote == null)
         {
            return;
         }

         for (int i = 0; i < _currentRemote.ButtonCount; i++)
         {
            var button = _currentRemote.GetAt(i);
            _irCommandCombobox.Items.Add(button);
         }

         // A _currentButton that belongs to a different remote is not found, so the first button
         // is chosen.
         _irCommandCombobox.SelectedItem = _currentButton; // might be null

         if (_irCommandCombobox.Items.Count > 0 && _irCommandCombobox.SelectedIndex == -1)
         {
            // index starts at 0
            _irCommandCombobox.SelectedIndex = 0;
         }

         EnableDisableButtons();
      }

      /// <summary>
      /// Names and GUIDs are captured before the tools dialog and looked up again afterwards
      /// against the document's remote list, by GUID first, then by name.
      /// </summary>
      private void _MyIrCommandsButton_Click(object sender, EventArgs e)
      {
         // persist state if possible
         string remoteName = null;
         string remoteGUID = null;

         if (_currentRemote != null)
         {
            remoteName = _currentRemote.RemoteName;
            remoteGUID = _currentRemote.RemoteGUID;
         }

         string buttonName = null;
         string buttonGUID = null;

         if (_currentButton != null)
         {
            buttonName = _currentButton.Name;
            buttonGUID = _currentButton.GUID;
         }

         _document.ShowToolsDialog();

         SelectSpecificRemoteAndButton(remoteName, buttonName, remoteGUID, buttonGUID);
      }

      /// <summary>
      /// Nothing is rebuilt here after the configuration dialog closes.
      /// </summary>
      private void _irHardwareSettingsButton_Click(object sender, EventArgs e)
      {
         _document.ShowConfigureDialog();
      }

      private void _testIrCommandButton_Click(object sender, EventArgs e)
      {
         if (_currentRemote == null || _currentButton == null)
         {
            return;
         }

         // Picks a unit for this remote. If there is no unit or model, or the connection fails,
         // the test does nothing and reports nothing.
         var unit = _document.Config.FindBestUnitForRemote(_currentRemote);

         if (unit != null && unit.Model != null && unit.TryToConnect())
         {
            _currentButton.TestSignal(unit.Model);
         }
      }

      private void _remoteControlCombobox_SelectedIndexChanged(object sender, EventArgs e)
      {
         // A null selection leaves the button list empty, because PopulateIrCommandsComboBox
         // returns right after clearing it.
         _currentRemote = _remoteControlCombobox.SelectedItem as RemoteControl;
         PopulateIrCommandsComboBox();
      }

      private void _irCommandCombobox_SelectedIndexChanged(object sender, EventArgs e)
      {
         _currentButton = _irCommandCombobox.SelectedItem as RemoteButton;
         EnableDisableButtons();
      }

      /// <summary>
      /// Each combo is usable only when it has entries. Test and OK need both combos to have a
      /// selected item, read from the controls rather than the static fields.
      /// </summary>
      private void EnableDisableButtons()
      {
         _remoteControlCombobox.Enabled = _remoteControlCombobox.Items.Count > 0;
         _irCommandCombobox.Enabled = _irCommandCombobox.Items.Count > 0;

         if (_remoteControlCombobox.SelectedItem != null && _irCommandCombobox.SelectedItem != null)
         {
            _testIrCommandButton.Enabled = true;
            _okButton.Enabled = true;
         }
         else
         {
            _testIrCommandButton.Enabled = false;
            _okButton.Enabled = false;
         }
      }

      #endregion

      #region private fields

      private readonly IRDocument _document;
      private readonly Button _okButton;
      private static RemoteControl _currentRemote; // keep this static and use for both sender subdialog and picker
      /// <summary>
      /// Static like _currentRemote and kept in step with it through the button combo's handler.
      /// </summary>
      private static RemoteButton _currentButton;

      #endregion

      #region Dispose

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components;
      #region Designer generated code

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteControlSignalControl));
         this._MyIrCommandsButton = new System.Windows.Forms.Button();
         this._remoteControlCombobox = new System.Windows.Forms.ComboBox();
         this._irCommandCombobox = new System.Windows.Forms.ComboBox();
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this._testIrCommandButton = new System.Windows.Forms.Button();
         this._irHardwareSettingsButton = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // _MyIrCommandsButton
         // 
         resources.ApplyResources(this._MyIrCommandsButton, "_MyIrCommandsButton");
         this._MyIrCommandsButton.Name = "_MyIrCommandsButton";
         this._MyIrCommandsButton.UseVisualStyleBackColor = true;
         this._MyIrCommandsButton.Click += new System.EventHandler(this._MyIrCommandsButton_Click);
         // 
         // _remoteControlCombobox
         // 
         this._remoteControlCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this._remoteControlCombobox.FormattingEnabled = true;
         resources.ApplyResources(this._remoteControlCombobox, "_remoteControlCombobox");
         this._remoteControlCombobox.Name = "_remoteControlCombobox";
         this._remoteControlCombobox.SelectedIndexChanged += new System.EventHandler(this._remoteControlCombobox_SelectedIndexChanged);
         // 
         // _irCommandCombobox
         // 
         this._irCommandCombobox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this._irCommandCombobox.FormattingEnabled = true;
         resources.ApplyResources(this._irCommandCombobox, "_irCommandCombobox");
         this._irCommandCombobox.Name = "_irCommandCombobox";
         this._irCommandCombobox.SelectedIndexChanged += new System.EventHandler(this._irCommandCombobox_SelectedIndexChanged);
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // _testIrCommandButton
         // 
         this._testIrCommandButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.testsignal_medium;
         resources.ApplyResources(this._testIrCommandButton, "_testIrCommandButton");
         this._testIrCommandButton.Name = "_testIrCommandButton";
         this._testIrCommandButton.UseVisualStyleBackColor = true;
         this._testIrCommandButton.Click += new System.EventHandler(this._testIrCommandButton_Click);
         // 
         // _irHardwareSettingsButton
         // 
         resources.ApplyResources(this._irHardwareSettingsButton, "_irHardwareSettingsButton");
         this._irHardwareSettingsButton.Name = "_irHardwareSettingsButton";
         this._irHardwareSettingsButton.UseVisualStyleBackColor = true;
         this._irHardwareSettingsButton.Click += new System.EventHandler(this._irHardwareSettingsButton_Click);
         // 
         // $this
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this._irHardwareSettingsButton);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         this.Controls.Add(this._irCommandCombobox);
         this.Controls.Add(this._remoteControlCombobox);
         this.Controls.Add(this._MyIrCommandsButton);
         this.Controls.Add(this._testIrCommandButton);
         this.Name = "RemoteControlSignalControl";
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      private System.Windows.Forms.Button _MyIrCommandsButton;
      private System.Windows.Forms.Button _testIrCommandButton;
      private System.Windows.Forms.ComboBox _remoteControlCombobox;
      private System.Windows.Forms.ComboBox _irCommandCombobox;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Button _irHardwareSettingsButton;

      #endregion

      #endregion


   }
}
