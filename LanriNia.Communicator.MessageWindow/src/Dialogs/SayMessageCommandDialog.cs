/*
 * Presents a command dialog in which the user picks how much of the message-window text to speak
 * and sets two options, then exposes those choices as properties. SayMethode translates between
 * the six radio buttons and SayType values. MoveCaret and WaitUntilFinished read and write two
 * check boxes directly. The radio buttons share one parent, so checking one through a setter
 * clears whichever was checked before.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
  /// <summary>
  /// Kommandodialog zum Vorlesen des Textes im Nachrichtenfenster
  /// </summary>
  public class SayMessageCommandDialog : CommandDialog
  {
    #region implementation

    /// <summary>
    /// Creates the controls that every property below reads and writes, so the properties only work
    /// after this call; it also leaves All checked as the starting choice.
    /// </summary>
    public SayMessageCommandDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Die verschiedenen Arten zu einer bestimmten Einheit zu springen
    /// </summary>
    public enum SayType
    {
      All,
      Sentence,
      Paragraph,
      Word,
      Letter,
      /// <summary>
      /// Selected is the fallback in both directions: the getter returns it when none of the first
      /// five buttons is checked, and the setter checks _selectedTextRB for any value not matched
      /// earlier, including out-of-range integers cast to SayType.
      /// </summary>
      Selected
    }

    /// <summary>
    /// property of selected say method in the dialog
    /// </summary>
    public SayType SayMethode
    {
      get
      {
        // Tests the buttons in enum order and returns the first match; for example, with only
        // _nextWordRB checked the first three tests fail and Word is returned.
        if (this._allTextRB.Checked)
          return SayType.All;
        else if (_nextSentenceRB.Checked)
          return SayType.Sentence;
        else if (_nextParagraphRB.Checked)
          return SayType.Paragraph;
        else if (_nextWordRB.Checked)
          return SayType.Word;
        else if (_nextLetterRB.Checked)
          return SayType.Letter;
        else
          return SayType.Selected;
      }

      set
      {
        if (value == SayType.All)
          _allTextRB.Checked = true;
        else if (value == SayType.Sentence)
          _nextSentenceRB.Checked = true;
        else if (value == SayType.Paragraph)
          _nextParagraphRB.Checked = true;
        else if (value == SayType.Word)
          _nextWordRB.Checked = true;
        else if (value == SayType.Letter)
          _nextLetterRB.Checked = true;
        else
          _selectedTextRB.Checked = true;
      }
    }

    /// <summary>
    /// do we want the caret to follwow the spoken text?
    /// </summary>
    public bool MoveCaret
    {
      // Reads the live check box state, so a value set before the dialog is shown becomes its
      // initial state and the user's change is what comes back afterwards.
      get { return this._moveCB.Checked; }
      set { this._moveCB.Checked = value; }
    }

    /// <summary>
    /// wait unti the text is finished speaking
    /// </summary>
    public bool WaitUntilFinished
    {
      get { return _waitCheckBox.Checked; }
      set { _waitCheckBox.Checked = value; }
    }

    #endregion implementation

    #region Windows Form Designer generated code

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

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SayMessageCommandDialog));
      this._waitCheckBox = new System.Windows.Forms.CheckBox();
      this.label1 = new System.Windows.Forms.Label();
      this._allTextRB = new System.Windows.Forms.RadioButton();
      this._nextSentenceRB = new System.Windows.Forms.RadioButton();
      this._nextParagraphRB = new System.Windows.Forms.RadioButton();
      this._nextWordRB = new System.Windows.Forms.RadioButton();
      this._nextLetterRB = new System.Windows.Forms.RadioButton();
      this._selectedTextRB = new System.Windows.Forms.RadioButton();
      this._moveCB = new System.Windows.Forms.CheckBox();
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
      // _waitCheckBox
      // 
      resources.ApplyResources(this._waitCheckBox, "_waitCheckBox");
      this._waitCheckBox.Name = "_waitCheckBox";
      this._waitCheckBox.UseVisualStyleBackColor = true;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // _allTextRB
      // 
      this._allTextRB.Checked = true;
      resources.ApplyResources(this._allTextRB, "_allTextRB");
      this._allTextRB.Name = "_allTextRB";
      this._allTextRB.TabStop = true;
      this._allTextRB.UseVisualStyleBackColor = true;
      // 
      // _nextSentenceRB
      // 
      resources.ApplyResources(this._nextSentenceRB, "_nextSentenceRB");
      this._nextSentenceRB.Name = "_nextSentenceRB";
      this._nextSentenceRB.UseVisualStyleBackColor = true;
      // 
      // _nextParagraphRB
      // 
      resources.ApplyResources(this._nextParagraphRB, "_nextParagraphRB");
      this._nextParagraphRB.Name = "_nextParagraphRB";
      this._nextParagraphRB.UseVisualStyleBackColor = true;
      // 
      // _nextWordRB
      // 
      resources.ApplyResources(this._nextWordRB, "_nextWordRB");
      this._nextWordRB.Name = "_nextWordRB";
      this._nextWordRB.UseVisualStyleBackColor = true;
      // 
      // _nextLetterRB
      // 
      resources.ApplyResources(this._nextLetterRB, "_nextLetterRB");
      this._nextLetterRB.Name = "_nextLetterRB";
      this._nextLetterRB.UseVisualStyleBackColor = true;
      // 
      // _selectedTextRB
      // 
      resources.ApplyResources(this._selectedTextRB, "_selectedTextRB");
      this._selectedTextRB.Name = "_selectedTextRB";
      this._selectedTextRB.UseVisualStyleBackColor = true;
      // 
      // _moveCB
      // 
      resources.ApplyResources(this._moveCB, "_moveCB");
      this._moveCB.Name = "_moveCB";
      this._moveCB.UseVisualStyleBackColor = true;
      // 
      // SayMessageCommandDialog
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this._selectedTextRB);
      this.Controls.Add(this._nextLetterRB);
      this.Controls.Add(this._nextWordRB);
      this.Controls.Add(this._nextParagraphRB);
      this.Controls.Add(this._moveCB);
      this.Controls.Add(this._nextSentenceRB);
      this.Controls.Add(this._allTextRB);
      this.Controls.Add(this.label1);
      this.Controls.Add(this._waitCheckBox);
      this.Name = "SayMessageCommandDialog";
      this.Controls.SetChildIndex(this._waitCheckBox, 0);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this._allTextRB, 0);
      this.Controls.SetChildIndex(this._nextSentenceRB, 0);
      this.Controls.SetChildIndex(this._moveCB, 0);
      this.Controls.SetChildIndex(this._nextParagraphRB, 0);
      this.Controls.SetChildIndex(this._nextWordRB, 0);
      this.Controls.SetChildIndex(this._nextLetterRB, 0);
      this.Controls.SetChildIndex(this._selectedTextRB, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox _waitCheckBox;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.RadioButton _allTextRB;
    private System.Windows.Forms.RadioButton _nextSentenceRB;
    private System.Windows.Forms.RadioButton _nextParagraphRB;
    private System.Windows.Forms.RadioButton _nextWordRB;
    private System.Windows.Forms.RadioButton _nextLetterRB;
    private System.Windows.Forms.RadioButton _selectedTextRB;
    private System.Windows.Forms.CheckBox _moveCB;
  }
}
