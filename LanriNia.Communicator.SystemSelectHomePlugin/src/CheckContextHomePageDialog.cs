/*
 * Lets the user set up a check of whether a content context matches, either against a home page
 * context or against a path, and stored under a variable name. The caller passes the current
 * settings into the constructor, shows the dialog, and reads the results back through the public
 * properties, which read the controls directly. Two validity flags, set by the context choosers'
 * events, plus a non-empty variable name decide whether OK is enabled. This dialog also serves as
 * the chooser's context collection provider, taking the collection from the active user's options.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.UserControls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemSelectHomePlugin {
   public partial class CheckContextHomePageDialog : CommandDialog, IContentContextCollectionProvider {
      /// <summary>
      /// Unknown stands for a stored value that could not be read, and for the state where neither
      /// radio button is checked.
      /// </summary>
      public enum CheckAgainstType {Path, HomePage, Unknown};

      private readonly DisplayDocument _displayDocument;
      /// <summary>
      /// Both flags start true so that OK depends only on the variable name until a chooser reports
      /// that its selection is invalid.
      /// </summary>
      private bool _checkForContextIsValid = true;
      private bool _checkAgainstContextIsValid = true;

      /// <summary>
      /// Maps a stored string to an enum value and never throws. A null string falls to the default
      /// branch, where Enum.Parse throws and the catch returns Unknown. Enum.Parse is
      /// case-sensitive, so "path" also gives Unknown.
      /// </summary>
      public static CheckAgainstType ParseCheckAgainstType(string valueAsString) {
         CheckAgainstType rv;
         
         switch (valueAsString) {
            case "Path":
               return CheckAgainstType.Path;
            case "HomePage":
               return CheckAgainstType.HomePage;
            default:
               try {
                  rv = (CheckAgainstType)Enum.Parse(typeof(CheckAgainstType), valueAsString);
               }
               catch {
                  rv = CheckAgainstType.Unknown;
               }
               break;
         }
         return rv;
      }
              
      public CheckContextHomePageDialog(DisplayDocument dispDoc, string destinationContext, CheckAgainstType checkAgainst, string sourcePath, string sourceContext, string variableName) {
         
         // Runs first because every control used below is created here.
         InitializeComponent();
         // Set before the choosers are populated, because this dialog is passed to them as the
         // provider and its ContentContextCollection reads _displayDocument.
         _displayDocument = dispDoc;
         
         // Populate before selecting, so the saved name can be chosen from the filled list.
         _checkForContextChooserUserControl.PopulateContentContext(true, this);
         _checkForContextChooserUserControl.SelectedContentContextName = destinationContext;

         // For Unknown, neither button is checked, so CheckAgainst later reports Unknown as well.
         _checkAgainstPathRadioButton.Checked = (checkAgainst == CheckAgainstType.Path);
         _checkAgainstContextRadioButton.Checked = (checkAgainst == CheckAgainstType.HomePage);
         
         
         _checkAgainstContextChooserUserControl.PopulateContentContext(true, this);
         _checkAgainstContextChooserUserControl.SelectedContentContextName = sourceContext;
         _pathTextBox.Text = sourcePath;
         _variableTextBox.Text = variableName;

         // Called directly because CheckedChanged only fires when a value actually changes; if
         // both buttons stay unchecked, no event refreshes the enabled state.
         EnableAndDisable();
         SetOkButtonState();
      }

      public string VariableName {
         get {
            return _variableTextBox.Text;
         }
      }

      public string CheckForContextName {
         get {
            return _checkForContextChooserUserControl.SelectedContentContextName;
         }
      }

      public CheckAgainstType CheckAgainst {
         get {
            if (_checkAgainstPathRadioButton.Checked) {
               return CheckAgainstType.Path;
            } else if (_checkAgainstContextRadioButton.Checked) {
               return CheckAgainstType.HomePage;
            } else {
               return CheckAgainstType.Unknown;
            }
         }
      }

      public string CheckAgainstPath {
         get {
            return _pathTextBox.Text;
         }
      }

      public string CheckAgainstContext {
         get {
            return _checkAgainstContextChooserUserControl.SelectedContentContextName;
         }
      }

      /// <summary>
      /// The empty name stands for the default context.
      /// </summary>
      public bool CheckForDefaultContext {
         get {
            return _checkForContextChooserUserControl.SelectedContentContextName == "";
         }
      }

      private void EnableAndDisable() {
         _pathTextBox.Enabled = _checkAgainstPathRadioButton.Checked;
         _checkAgainstContextChooserUserControl.Enabled = _checkAgainstContextRadioButton.Checked;
      }


      /// <summary>
      /// Reached through the active user each time it is read, not cached.
      /// </summary>
      public IContentContextCollection ContentContextCollection {
         get {
            return _displayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
         }
      }

      private void RadioButton_CheckedChanged(object sender, EventArgs e) {
         EnableAndDisable();
      }

      private void _checkForContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid) {
         _checkForContextIsValid = isValid;
         SetOkButtonState();
      }

      /// <summary>
      /// Example: both choosers valid but the variable box empty leaves OK disabled, and typing one
      /// character enables it through the TextChanged handler.
      /// </summary>
      private void SetOkButtonState() {
         if (_checkForContextIsValid && _checkAgainstContextIsValid && _variableTextBox.Text != string.Empty) {
            _okButton.Enabled = true;
         } else {
            _okButton.Enabled = false;
         }
      }

      private void _checkAgainstContextChooserUserControl_ContentContextChangedValidityEvent(bool isValid) {
         _checkAgainstContextIsValid = isValid;
         SetOkButtonState();

      }

      private void _variableTextBox_TextChanged(object sender, EventArgs e) {
         SetOkButtonState();
      }


   }
}
