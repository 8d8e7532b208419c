namespace LanriNia.Communicator.MessageWindow.Dialogs
{
    partial class MoveCommandDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MoveCommandDialog));
            this.radioButtonPageUp = new System.Windows.Forms.RadioButton();
            this.radioButtonPageDown = new System.Windows.Forms.RadioButton();
            this.radioButtonStartOfText = new System.Windows.Forms.RadioButton();
            this.radioButtonEndOfText = new System.Windows.Forms.RadioButton();
            this.radioButtonStartOfLine = new System.Windows.Forms.RadioButton();
            this.radioButtonEndOfLine = new System.Windows.Forms.RadioButton();
            this.radioButtonWordLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonWordRight = new System.Windows.Forms.RadioButton();
            this.radioButtonUp = new System.Windows.Forms.RadioButton();
            this.radioButtonDown = new System.Windows.Forms.RadioButton();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this._moveParagraphDownRadioBtn = new System.Windows.Forms.RadioButton();
            this._moveParagraphUpRadioBtn = new System.Windows.Forms.RadioButton();
            this._moveSentenceLeftRadioBtn = new System.Windows.Forms.RadioButton();
            this._moveSentenceRightBtn = new System.Windows.Forms.RadioButton();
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
            // radioButtonPageUp
            // 
            resources.ApplyResources(this.radioButtonPageUp, "radioButtonPageUp");
            this.radioButtonPageUp.Name = "radioButtonPageUp";
            this.radioButtonPageUp.TabStop = true;
            this.radioButtonPageUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonPageDown
            // 
            resources.ApplyResources(this.radioButtonPageDown, "radioButtonPageDown");
            this.radioButtonPageDown.Name = "radioButtonPageDown";
            this.radioButtonPageDown.TabStop = true;
            this.radioButtonPageDown.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartOfText
            // 
            resources.ApplyResources(this.radioButtonStartOfText, "radioButtonStartOfText");
            this.radioButtonStartOfText.Name = "radioButtonStartOfText";
            this.radioButtonStartOfText.TabStop = true;
            this.radioButtonStartOfText.UseVisualStyleBackColor = true;
            // 
            // radioButtonEndOfText
            // 
            resources.ApplyResources(this.radioButtonEndOfText, "radioButtonEndOfText");
            this.radioButtonEndOfText.Name = "radioButtonEndOfText";
            this.radioButtonEndOfText.TabStop = true;
            this.radioButtonEndOfText.UseVisualStyleBackColor = true;
            // 
            // radioButtonStartOfLine
            // 
            resources.ApplyResources(this.radioButtonStartOfLine, "radioButtonStartOfLine");
            this.radioButtonStartOfLine.Name = "radioButtonStartOfLine";
            this.radioButtonStartOfLine.TabStop = true;
            this.radioButtonStartOfLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonEndOfLine
            // 
            resources.ApplyResources(this.radioButtonEndOfLine, "radioButtonEndOfLine");
            this.radioButtonEndOfLine.Name = "radioButtonEndOfLine";
            this.radioButtonEndOfLine.TabStop = true;
            this.radioButtonEndOfLine.UseVisualStyleBackColor = true;
            // 
            // radioButtonWordLeft
            // 
            resources.ApplyResources(this.radioButtonWordLeft, "radioButtonWordLeft");
            this.radioButtonWordLeft.Name = "radioButtonWordLeft";
            this.radioButtonWordLeft.TabStop = true;
            this.radioButtonWordLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonWordRight
            // 
            resources.ApplyResources(this.radioButtonWordRight, "radioButtonWordRight");
            this.radioButtonWordRight.Name = "radioButtonWordRight";
            this.radioButtonWordRight.TabStop = true;
            this.radioButtonWordRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonUp
            // 
            resources.ApplyResources(this.radioButtonUp, "radioButtonUp");
            this.radioButtonUp.Name = "radioButtonUp";
            this.radioButtonUp.TabStop = true;
            this.radioButtonUp.UseVisualStyleBackColor = true;
            // 
            // radioButtonDown
            // 
            resources.ApplyResources(this.radioButtonDown, "radioButtonDown");
            this.radioButtonDown.Name = "radioButtonDown";
            this.radioButtonDown.TabStop = true;
            this.radioButtonDown.UseVisualStyleBackColor = true;
            // 
            // radioButtonRight
            // 
            resources.ApplyResources(this.radioButtonRight, "radioButtonRight");
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonLeft
            // 
            resources.ApplyResources(this.radioButtonLeft, "radioButtonLeft");
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // _moveParagraphDownRadioBtn
            // 
            resources.ApplyResources(this._moveParagraphDownRadioBtn, "_moveParagraphDownRadioBtn");
            this._moveParagraphDownRadioBtn.Name = "_moveParagraphDownRadioBtn";
            this._moveParagraphDownRadioBtn.TabStop = true;
            this._moveParagraphDownRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _moveParagraphUpRadioBtn
            // 
            resources.ApplyResources(this._moveParagraphUpRadioBtn, "_moveParagraphUpRadioBtn");
            this._moveParagraphUpRadioBtn.Name = "_moveParagraphUpRadioBtn";
            this._moveParagraphUpRadioBtn.TabStop = true;
            this._moveParagraphUpRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _moveSentenceLeftRadioBtn
            // 
            resources.ApplyResources(this._moveSentenceLeftRadioBtn, "_moveSentenceLeftRadioBtn");
            this._moveSentenceLeftRadioBtn.Name = "_moveSentenceLeftRadioBtn";
            this._moveSentenceLeftRadioBtn.TabStop = true;
            this._moveSentenceLeftRadioBtn.UseVisualStyleBackColor = true;
            // 
            // _moveSentenceRightBtn
            // 
            resources.ApplyResources(this._moveSentenceRightBtn, "_moveSentenceRightBtn");
            this._moveSentenceRightBtn.Name = "_moveSentenceRightBtn";
            this._moveSentenceRightBtn.TabStop = true;
            this._moveSentenceRightBtn.UseVisualStyleBackColor = true;
            // 
            // MoveCommandDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._moveSentenceRightBtn);
            this.Controls.Add(this._moveSentenceLeftRadioBtn);
            this.Controls.Add(this._moveParagraphUpRadioBtn);
            this.Controls.Add(this._moveParagraphDownRadioBtn);
            this.Controls.Add(this.radioButtonPageUp);
            this.Controls.Add(this.radioButtonPageDown);
            this.Controls.Add(this.radioButtonStartOfText);
            this.Controls.Add(this.radioButtonEndOfText);
            this.Controls.Add(this.radioButtonStartOfLine);
            this.Controls.Add(this.radioButtonEndOfLine);
            this.Controls.Add(this.radioButtonWordLeft);
            this.Controls.Add(this.radioButtonWordRight);
            this.Controls.Add(this.radioButtonUp);
            this.Controls.Add(this.radioButtonDown);
            this.Controls.Add(this.radioButtonRight);
            this.Controls.Add(this.radioButtonLeft);
            this.Name = "MoveCommandDialog";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.radioButtonLeft, 0);
            this.Controls.SetChildIndex(this.radioButtonRight, 0);
            this.Controls.SetChildIndex(this.radioButtonDown, 0);
            this.Controls.SetChildIndex(this.radioButtonUp, 0);
            this.Controls.SetChildIndex(this.radioButtonWordRight, 0);
            this.Controls.SetChildIndex(this.radioButtonWordLeft, 0);
            this.Controls.SetChildIndex(this.radioButtonEndOfLine, 0);
            this.Controls.SetChildIndex(this.radioButtonStartOfLine, 0);
            this.Controls.SetChildIndex(this.radioButtonEndOfText, 0);
            this.Controls.SetChildIndex(this.radioButtonStartOfText, 0);
            this.Controls.SetChildIndex(this.radioButtonPageDown, 0);
            this.Controls.SetChildIndex(this.radioButtonPageUp, 0);
            this.Controls.SetChildIndex(this._moveParagraphDownRadioBtn, 0);
            this.Controls.SetChildIndex(this._moveParagraphUpRadioBtn, 0);
            this.Controls.SetChildIndex(this._moveSentenceLeftRadioBtn, 0);
            this.Controls.SetChildIndex(this._moveSentenceRightBtn, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.RadioButton radioButtonPageUp;
        private System.Windows.Forms.RadioButton radioButtonPageDown;
        private System.Windows.Forms.RadioButton radioButtonStartOfText;
        private System.Windows.Forms.RadioButton radioButtonEndOfText;
        private System.Windows.Forms.RadioButton radioButtonStartOfLine;
        private System.Windows.Forms.RadioButton radioButtonEndOfLine;
        private System.Windows.Forms.RadioButton radioButtonWordLeft;
        private System.Windows.Forms.RadioButton radioButtonWordRight;
        private System.Windows.Forms.RadioButton radioButtonUp;
        private System.Windows.Forms.RadioButton radioButtonDown;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        private System.Windows.Forms.RadioButton _moveParagraphDownRadioBtn;
        private System.Windows.Forms.RadioButton _moveParagraphUpRadioBtn;
        private System.Windows.Forms.RadioButton _moveSentenceLeftRadioBtn;
        private System.Windows.Forms.RadioButton _moveSentenceRightBtn;
    }
}
