/*
 * Presents a dialog, built on CommandDialog, in which the user picks one of seventeen
 * text-selection directions with radio buttons, each tied to one SelectDirection value. The
 * constructor runs InitializeComponent, which creates the buttons, applies their localized text
 * and layout from the class resources and adds them to the form. The SelectDirection property can
 * be read or set only after that, because both of its accessors dereference the button fields.
 * Reading walks the buttons in a fixed order. Writing checks a single button and relies on radio
 * buttons that share a parent to clear the rest.
 */
using System.ComponentModel;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    public class SelectCommandDialog : CommandDialog
    {
        /// <summary>
        /// Container for non-visual components. Dispose releases it when it is not null.
        /// </summary>
        IContainer components = null;
        RadioButton radioButtonAll;
        RadioButton radioButtonPageUp;
        RadioButton radioButtonPageDown;
        RadioButton radioButtonStartOfText;
        RadioButton radioButtonEndOfText;
        RadioButton radioButtonStartOfLine;
        RadioButton radioButtonEndOfLine;
        RadioButton radioButtonWordLeft;
        RadioButton radioButtonWordRight;
        RadioButton radioButtonUp;
        RadioButton radioButtonDown;
        RadioButton radioButtonRight;
        RadioButton radioButtonLeft;
        RadioButton _sentenceLeftRadioBtn;
        RadioButton _paragraphUpRadioBtn;
        RadioButton _sentenceRigthRadioBtn;
        RadioButton _paragraphDownRadioBtn;

        public SelectCommandDialog()
        {
            InitializeComponent();
        }

        public SelectDirection SelectDirection
        {
            get
            {
                // The first checked button in this order wins. When none of the sixteen buttons
                // tested here is checked, including when no button is checked at all, the result
                // falls through to SelectParagraphUp.
                if (radioButtonLeft.Checked)
                    return SelectDirection.SelectLeft;
                if (radioButtonRight.Checked)
                    return SelectDirection.SelectRight;
                if (radioButtonUp.Checked)
                    return SelectDirection.SelectUp;
                if (radioButtonDown.Checked)
                    return SelectDirection.SelectDown;
                if (radioButtonWordLeft.Checked)
                    return SelectDirection.SelectWordLeft;
                if (radioButtonWordRight.Checked)
                    return SelectDirection.SelectWordRight;
                if (radioButtonStartOfLine.Checked)
                    return SelectDirection.SelectToStartOfLine;
                if (radioButtonEndOfLine.Checked)
                    return SelectDirection.SelectToEndOfLine;
                if (radioButtonStartOfText.Checked)
                    return SelectDirection.SelectToStart;
                if (radioButtonEndOfText.Checked)
                    return SelectDirection.SelectToEnd;
                if (radioButtonPageUp.Checked)
                    return SelectDirection.SelectPageUp;
                if (radioButtonPageDown.Checked)
                    return SelectDirection.SelectPageDown;
                if (radioButtonAll.Checked)
                    return SelectDirection.SelectAll;
                if (_sentenceLeftRadioBtn.Checked)
                    return SelectDirection.SelectSentenceLeft;
                if (_sentenceRigthRadioBtn.Checked)
                    return SelectDirection.SelectSentenceRight;
                if (_paragraphDownRadioBtn.Checked)
                    return SelectDirection.SelectParagraphDown;
                return SelectDirection.SelectParagraphUp;
            }

            set
            {
                // Checking a radio button unchecks its siblings in the same parent, so one
                // assignment replaces the previous choice. Any value that none of the sixteen
                // tests below matches, including a value outside the enumeration, checks
                // _sentenceRigthRadioBtn.
                if (value == SelectDirection.SelectLeft)
                    radioButtonLeft.Checked = true;
                else if (value == SelectDirection.SelectRight)
                    radioButtonRight.Checked = true;
                else if (value == SelectDirection.SelectUp)
                    radioButtonUp.Checked = true;
                else if (value == SelectDirection.SelectDown)
                    radioButtonDown.Checked = true;
                else if (value == SelectDirection.SelectWordLeft)
                    radioButtonWordLeft.Checked = true;
                else if (value == SelectDirection.SelectWordRight)
                    radioButtonWordRight.Checked = true;
                else if (value == SelectDirection.SelectToStartOfLine)
                    radioButtonStartOfLine.Checked = true;
                else if (value == SelectDirection.SelectToEndOfLine)
                    radioButtonEndOfLine.Checked = true;
                else if (value == SelectDirection.SelectToStart)
                    radioButtonStartOfText.Checked = true;
                else if (value == SelectDirection.SelectToEnd)
                    radioButtonEndOfText.Checked = true;
                else if (value == SelectDirection.SelectPageUp)
                    radioButtonPageUp.Checked = true;
                else if (value == SelectDirection.SelectPageDown)
                    radioButtonPageDown.Checked = true;
                else if (value == SelectDirection.SelectAll)
                    radioButtonAll.Checked = true;
                else if (value == SelectDirection.SelectParagraphDown)
                    _paragraphDownRadioBtn.Checked = true;
                else if (value == SelectDirection.SelectParagraphUp)
                    _paragraphUpRadioBtn.Checked = true;
                else if (value == SelectDirection.SelectSentenceLeft)
                    _sentenceLeftRadioBtn.Checked = true;
                else
                    _sentenceRigthRadioBtn.Checked = true;
            }
        }

        /// <summary>
        /// Releases the component container only on an explicit dispose. The base form then
        /// disposes its child controls, including the radio buttons added to Controls.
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
        /// Layout stays suspended while the controls are configured, and ResumeLayout(false) does
        /// not force an immediate layout pass. ApplyResources looks up each control's settings
        /// under its field name, and under "$this" for the form itself, so renaming a field also
        /// means renaming its resource keys. _okButton and _cancelButton are not declared here and
        /// come from CommandDialog. Each SetChildIndex(x, 0) moves x to the front, so after the
        /// sequence _paragraphDownRadioBtn is frontmost and both dialog buttons sit behind all
        /// seventeen radio buttons.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SelectCommandDialog));
            radioButtonAll = new System.Windows.Forms.RadioButton();
            radioButtonPageUp = new System.Windows.Forms.RadioButton();
            radioButtonPageDown = new System.Windows.Forms.RadioButton();
            radioButtonStartOfText = new System.Windows.Forms.RadioButton();
            radioButtonEndOfText = new System.Windows.Forms.RadioButton();
            radioButtonStartOfLine = new System.Windows.Forms.RadioButton();
            radioButtonEndOfLine = new System.Windows.Forms.RadioButton();
            radioButtonWordLeft = new System.Windows.Forms.RadioButton();
            radioButtonWordRight = new System.Windows.Forms.RadioButton();
            radioButtonUp = new System.Windows.Forms.RadioButton();
            radioButtonDown = new System.Windows.Forms.RadioButton();
            radioButtonRight = new System.Windows.Forms.RadioButton();
            radioButtonLeft = new System.Windows.Forms.RadioButton();
            _sentenceLeftRadioBtn = new System.Windows.Forms.RadioButton();
            _paragraphUpRadioBtn = new System.Windows.Forms.RadioButton();
            _sentenceRigthRadioBtn = new System.Windows.Forms.RadioButton();
            _paragraphDownRadioBtn = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            // 
            // _cancelButton
            // 
            resources.ApplyResources(_cancelButton, "_cancelButton");
            // 
            // _okButton
            // 
            resources.ApplyResources(_okButton, "_okButton");
            // 
            // radioButtonAll
            // 
            resources.ApplyResources(radioButtonAll, "radioButtonAll");
            radioButtonAll.Name = "radioButtonAll";
            radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonPageUp
            // 
            resources.ApplyResources(radioButtonPageUp, "radioButtonPageUp");
            radioButtonPageUp.Name = "radioButtonPageUp";
            radioButtonPageUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonPageDown
            // 
            resources.ApplyResources(radioButtonPageDown, "radioButtonPageDown");
            radioButtonPageDown.Name = "radioButtonPageDown";
            radioButtonPageDown.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartOfText
            // 
            resources.ApplyResources(radioButtonStartOfText, "radioButtonStartOfText");
            radioButtonStartOfText.Name = "radioButtonStartOfText";
            radioButtonStartOfText.UseVisualStyleBackColor = true;
            // 
            // radioButtonEndOfText
            // 
            resources.ApplyResources(radioButtonEndOfText, "radioButtonEndOfText");
            radioButtonEndOfText.Name = "radioButtonEndOfText";
            radioButtonEndOfText.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartOfLine
            // 
            resources.ApplyResources(radioButtonStartOfLine, "radioButtonStartOfLine");
            radioButtonStartOfLine.Name = "radioButtonStartOfLine";
            radioButtonStartOfLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonEndOfLine
            // 
            resources.ApplyResources(radioButtonEndOfLine, "radioButtonEndOfLine");
            radioButtonEndOfLine.Name = "radioButtonEndOfLine";
            radioButtonEndOfLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonWordLeft
            // 
            resources.ApplyResources(radioButtonWordLeft, "radioButtonWordLeft");
            radioButtonWordLeft.Name = "radioButtonWordLeft";
            radioButtonWordLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonWordRight
            // 
            resources.ApplyResources(radioButtonWordRight, "radioButtonWordRight");
            radioButtonWordRight.Name = "radioButtonWordRight";
            radioButtonWordRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonUp
            // 
            resources.ApplyResources(radioButtonUp, "radioButtonUp");
            radioButtonUp.Name = "radioButtonUp";
            radioButtonUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonDown
            // 
            resources.ApplyResources(radioButtonDown, "radioButtonDown");
            radioButtonDown.Name = "radioButtonDown";
            radioButtonDown.UseVisualStyleBackColor = true;
            // 
            // radioButtonRight
            // 
            resources.ApplyResources(radioButtonRight, "radioButtonRight");
            radioButtonRight.Name = "radioButtonRight";
            radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonLeft
            // 
            resources.ApplyResources(radioButtonLeft, "radioButtonLeft");
            radioButtonLeft.Name = "radioButtonLeft";
            radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // _sentenceLeftRadioBtn
            // 
            resources.ApplyResources(_sentenceLeftRadioBtn, "_sentenceLeftRadioBtn");
            _sentenceLeftRadioBtn.Name = "_sentenceLeftRadioBtn";
            _sentenceLeftRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _paragraphUpRadioBtn
            // 
            resources.ApplyResources(_paragraphUpRadioBtn, "_paragraphUpRadioBtn");
            _paragraphUpRadioBtn.Name = "_paragraphUpRadioBtn";
            _paragraphUpRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _sentenceRigthRadioBtn
            // 
            resources.ApplyResources(_sentenceRigthRadioBtn, "_sentenceRigthRadioBtn");
            _sentenceRigthRadioBtn.Name = "_sentenceRigthRadioBtn";
            _sentenceRigthRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _paragraphDownRadioBtn
            // 
            resources.ApplyResources(_paragraphDownRadioBtn, "_paragraphDownRadioBtn");
            _paragraphDownRadioBtn.Name = "_paragraphDownRadioBtn";
            _paragraphDownRadioBtn.UseVisualStyleBackColor = true;
            // 
            // this
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(_paragraphDownRadioBtn);
            Controls.Add(_sentenceRigthRadioBtn);
            Controls.Add(_paragraphUpRadioBtn);
            Controls.Add(_sentenceLeftRadioBtn);
            Controls.Add(radioButtonAll);
            Controls.Add(radioButtonPageUp);
            Controls.Add(radioButtonPageDown);
            Controls.Add(radioButtonStartOfText);
            Controls.Add(radioButtonEndOfText);
            Controls.Add(radioButtonStartOfLine);
            Controls.Add(radioButtonEndOfLine);
            Controls.Add(radioButtonWordLeft);
            Controls.Add(radioButtonWordRight);
            Controls.Add(radioButtonUp);
            Controls.Add(radioButtonDown);
            Controls.Add(radioButtonRight);
            Controls.Add(radioButtonLeft);
            Name = "SelectCommandDialog";
            Controls.SetChildIndex(_okButton, 0);
            Controls.SetChildIndex(_cancelButton, 0);
            Controls.SetChildIndex(radioButtonLeft, 0);
            Controls.SetChildIndex(radioButtonRight, 0);
            Controls.SetChildIndex(radioButtonDown, 0);
            Controls.SetChildIndex(radioButtonUp, 0);
            Controls.SetChildIndex(radioButtonWordRight, 0);
            Controls.SetChildIndex(radioButtonWordLeft, 0);
            Controls.SetChildIndex(radioButtonEndOfLine, 0);
            Controls.SetChildIndex(radioButtonStartOfLine, 0);
            Controls.SetChildIndex(radioButtonEndOfText, 0);
            Controls.SetChildIndex(radioButtonStartOfText, 0);
            Controls.SetChildIndex(radioButtonPageDown, 0);
            Controls.SetChildIndex(radioButtonPageUp, 0);
            Controls.SetChildIndex(radioButtonAll, 0);
            Controls.SetChildIndex(_sentenceLeftRadioBtn, 0);
            Controls.SetChildIndex(_paragraphUpRadioBtn, 0);
            Controls.SetChildIndex(_sentenceRigthRadioBtn, 0);
            Controls.SetChildIndex(_paragraphDownRadioBtn, 0);
            ResumeLayout(false);
        }
    }
}
