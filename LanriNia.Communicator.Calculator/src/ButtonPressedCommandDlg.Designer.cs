#if PLUGIN

namespace LanriNia.Communicator.Calculator
{
    partial class ButtonPressedCommandDlg
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox bSqrt;
        private System.Windows.Forms.CheckBox bDevide;
        private System.Windows.Forms.CheckBox b9;
        private System.Windows.Forms.CheckBox b8;
        private System.Windows.Forms.CheckBox b7;
        private System.Windows.Forms.CheckBox bMC;
        private System.Windows.Forms.CheckBox bMR;
        private System.Windows.Forms.CheckBox bMS;
        private System.Windows.Forms.CheckBox bMPlus;
        private System.Windows.Forms.CheckBox b4;
        private System.Windows.Forms.CheckBox b1;
        private System.Windows.Forms.CheckBox b0;
        private System.Windows.Forms.CheckBox b5;
        private System.Windows.Forms.CheckBox b2;
        private System.Windows.Forms.CheckBox bSign;
        private System.Windows.Forms.CheckBox b6;
        private System.Windows.Forms.CheckBox b3;
        private System.Windows.Forms.CheckBox bComma;
        private System.Windows.Forms.CheckBox bMultiply;
        private System.Windows.Forms.CheckBox bSubstract;
        private System.Windows.Forms.CheckBox bAdd;
        private System.Windows.Forms.CheckBox bPercent;
        private System.Windows.Forms.CheckBox bOneBy;
        private System.Windows.Forms.CheckBox bEquals;
        private System.Windows.Forms.CheckBox bC;
        private System.Windows.Forms.CheckBox bCE;
        private System.Windows.Forms.CheckBox bBack;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ButtonPressedCommandDlg));
            this.bSqrt = new System.Windows.Forms.CheckBox();
            this.bDevide = new System.Windows.Forms.CheckBox();
            this.b9 = new System.Windows.Forms.CheckBox();
            this.b8 = new System.Windows.Forms.CheckBox();
            this.b7 = new System.Windows.Forms.CheckBox();
            this.bMC = new System.Windows.Forms.CheckBox();
            this.bMR = new System.Windows.Forms.CheckBox();
            this.bMS = new System.Windows.Forms.CheckBox();
            this.bMPlus = new System.Windows.Forms.CheckBox();
            this.b4 = new System.Windows.Forms.CheckBox();
            this.b1 = new System.Windows.Forms.CheckBox();
            this.b0 = new System.Windows.Forms.CheckBox();
            this.b5 = new System.Windows.Forms.CheckBox();
            this.b2 = new System.Windows.Forms.CheckBox();
            this.bSign = new System.Windows.Forms.CheckBox();
            this.b6 = new System.Windows.Forms.CheckBox();
            this.b3 = new System.Windows.Forms.CheckBox();
            this.bComma = new System.Windows.Forms.CheckBox();
            this.bMultiply = new System.Windows.Forms.CheckBox();
            this.bSubstract = new System.Windows.Forms.CheckBox();
            this.bAdd = new System.Windows.Forms.CheckBox();
            this.bPercent = new System.Windows.Forms.CheckBox();
            this.bOneBy = new System.Windows.Forms.CheckBox();
            this.bEquals = new System.Windows.Forms.CheckBox();
            this.bC = new System.Windows.Forms.CheckBox();
            this.bCE = new System.Windows.Forms.CheckBox();
            this.bBack = new System.Windows.Forms.CheckBox();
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
            // bSqrt
            // 
            resources.ApplyResources(this.bSqrt, "bSqrt");
            this.bSqrt.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bSqrt.ForeColor = System.Drawing.Color.Black;
            this.bSqrt.Name = "bSqrt";
            this.bSqrt.UseVisualStyleBackColor = true;
            this.bSqrt.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bDevide
            // 
            resources.ApplyResources(this.bDevide, "bDevide");
            this.bDevide.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bDevide.ForeColor = System.Drawing.Color.Black;
            this.bDevide.Name = "bDevide";
            this.bDevide.UseVisualStyleBackColor = true;
            this.bDevide.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b9
            // 
            resources.ApplyResources(this.b9, "b9");
            this.b9.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b9.ForeColor = System.Drawing.Color.Red;
            this.b9.Name = "b9";
            this.b9.UseVisualStyleBackColor = true;
            this.b9.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b8
            // 
            resources.ApplyResources(this.b8, "b8");
            this.b8.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b8.ForeColor = System.Drawing.Color.Red;
            this.b8.Name = "b8";
            this.b8.UseVisualStyleBackColor = true;
            this.b8.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b7
            // 
            resources.ApplyResources(this.b7, "b7");
            this.b7.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b7.ForeColor = System.Drawing.Color.Red;
            this.b7.Name = "b7";
            this.b7.UseVisualStyleBackColor = true;
            this.b7.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bMC
            // 
            resources.ApplyResources(this.bMC, "bMC");
            this.bMC.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bMC.ForeColor = System.Drawing.Color.Black;
            this.bMC.Name = "bMC";
            this.bMC.UseVisualStyleBackColor = true;
            this.bMC.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bMR
            // 
            resources.ApplyResources(this.bMR, "bMR");
            this.bMR.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bMR.ForeColor = System.Drawing.Color.Black;
            this.bMR.Name = "bMR";
            this.bMR.UseVisualStyleBackColor = true;
            this.bMR.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bMS
            // 
            resources.ApplyResources(this.bMS, "bMS");
            this.bMS.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bMS.ForeColor = System.Drawing.Color.Black;
            this.bMS.Name = "bMS";
            this.bMS.UseVisualStyleBackColor = true;
            this.bMS.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bMPlus
            // 
            resources.ApplyResources(this.bMPlus, "bMPlus");
            this.bMPlus.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bMPlus.ForeColor = System.Drawing.Color.Black;
            this.bMPlus.Name = "bMPlus";
            this.bMPlus.UseVisualStyleBackColor = true;
            this.bMPlus.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b4
            // 
            resources.ApplyResources(this.b4, "b4");
            this.b4.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b4.ForeColor = System.Drawing.Color.Red;
            this.b4.Name = "b4";
            this.b4.UseVisualStyleBackColor = true;
            this.b4.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b1
            // 
            resources.ApplyResources(this.b1, "b1");
            this.b1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b1.ForeColor = System.Drawing.Color.Red;
            this.b1.Name = "b1";
            this.b1.UseVisualStyleBackColor = true;
            this.b1.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b0
            // 
            resources.ApplyResources(this.b0, "b0");
            this.b0.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b0.ForeColor = System.Drawing.Color.Red;
            this.b0.Name = "b0";
            this.b0.UseVisualStyleBackColor = true;
            this.b0.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b5
            // 
            resources.ApplyResources(this.b5, "b5");
            this.b5.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b5.ForeColor = System.Drawing.Color.Red;
            this.b5.Name = "b5";
            this.b5.UseVisualStyleBackColor = true;
            this.b5.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b2
            // 
            resources.ApplyResources(this.b2, "b2");
            this.b2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b2.ForeColor = System.Drawing.Color.Red;
            this.b2.Name = "b2";
            this.b2.UseVisualStyleBackColor = true;
            this.b2.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bSign
            // 
            resources.ApplyResources(this.bSign, "bSign");
            this.bSign.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bSign.ForeColor = System.Drawing.Color.Black;
            this.bSign.Name = "bSign";
            this.bSign.UseVisualStyleBackColor = true;
            this.bSign.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b6
            // 
            resources.ApplyResources(this.b6, "b6");
            this.b6.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b6.ForeColor = System.Drawing.Color.Red;
            this.b6.Name = "b6";
            this.b6.UseVisualStyleBackColor = true;
            this.b6.Click += new System.EventHandler(this.bBack_Click);
            // 
            // b3
            // 
            resources.ApplyResources(this.b3, "b3");
            this.b3.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.b3.ForeColor = System.Drawing.Color.Red;
            this.b3.Name = "b3";
            this.b3.UseVisualStyleBackColor = true;
            this.b3.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bComma
            // 
            resources.ApplyResources(this.bComma, "bComma");
            this.bComma.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bComma.ForeColor = System.Drawing.Color.Black;
            this.bComma.Name = "bComma";
            this.bComma.UseVisualStyleBackColor = true;
            this.bComma.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bMultiply
            // 
            resources.ApplyResources(this.bMultiply, "bMultiply");
            this.bMultiply.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bMultiply.ForeColor = System.Drawing.Color.Black;
            this.bMultiply.Name = "bMultiply";
            this.bMultiply.UseVisualStyleBackColor = true;
            this.bMultiply.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bSubstract
            // 
            resources.ApplyResources(this.bSubstract, "bSubstract");
            this.bSubstract.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bSubstract.ForeColor = System.Drawing.Color.Black;
            this.bSubstract.Name = "bSubstract";
            this.bSubstract.UseVisualStyleBackColor = true;
            this.bSubstract.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bAdd
            // 
            resources.ApplyResources(this.bAdd, "bAdd");
            this.bAdd.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bAdd.ForeColor = System.Drawing.Color.Black;
            this.bAdd.Name = "bAdd";
            this.bAdd.UseVisualStyleBackColor = true;
            this.bAdd.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bPercent
            // 
            resources.ApplyResources(this.bPercent, "bPercent");
            this.bPercent.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bPercent.ForeColor = System.Drawing.Color.Black;
            this.bPercent.Name = "bPercent";
            this.bPercent.UseVisualStyleBackColor = true;
            this.bPercent.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bOneBy
            // 
            resources.ApplyResources(this.bOneBy, "bOneBy");
            this.bOneBy.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bOneBy.ForeColor = System.Drawing.Color.Black;
            this.bOneBy.Name = "bOneBy";
            this.bOneBy.UseVisualStyleBackColor = true;
            this.bOneBy.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bEquals
            // 
            resources.ApplyResources(this.bEquals, "bEquals");
            this.bEquals.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bEquals.ForeColor = System.Drawing.Color.Black;
            this.bEquals.Name = "bEquals";
            this.bEquals.UseVisualStyleBackColor = true;
            this.bEquals.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bC
            // 
            resources.ApplyResources(this.bC, "bC");
            this.bC.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bC.ForeColor = System.Drawing.Color.Black;
            this.bC.Name = "bC";
            this.bC.UseVisualStyleBackColor = true;
            this.bC.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bCE
            // 
            resources.ApplyResources(this.bCE, "bCE");
            this.bCE.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bCE.ForeColor = System.Drawing.Color.Black;
            this.bCE.Name = "bCE";
            this.bCE.UseVisualStyleBackColor = true;
            this.bCE.Click += new System.EventHandler(this.bBack_Click);
            // 
            // bBack
            // 
            resources.ApplyResources(this.bBack, "bBack");
            this.bBack.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bBack.ForeColor = System.Drawing.Color.Black;
            this.bBack.Name = "bBack";
            this.bBack.UseVisualStyleBackColor = true;
            this.bBack.Click += new System.EventHandler(this.bBack_Click);
            // 
            // ButtonPressedCommandDlg
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.bBack);
            this.Controls.Add(this.bCE);
            this.Controls.Add(this.bC);
            this.Controls.Add(this.bEquals);
            this.Controls.Add(this.bOneBy);
            this.Controls.Add(this.bPercent);
            this.Controls.Add(this.bAdd);
            this.Controls.Add(this.bSubstract);
            this.Controls.Add(this.bMultiply);
            this.Controls.Add(this.bComma);
            this.Controls.Add(this.b3);
            this.Controls.Add(this.b6);
            this.Controls.Add(this.bSign);
            this.Controls.Add(this.b2);
            this.Controls.Add(this.b5);
            this.Controls.Add(this.b0);
            this.Controls.Add(this.b1);
            this.Controls.Add(this.b4);
            this.Controls.Add(this.bMPlus);
            this.Controls.Add(this.bMS);
            this.Controls.Add(this.bMR);
            this.Controls.Add(this.bMC);
            this.Controls.Add(this.b7);
            this.Controls.Add(this.b8);
            this.Controls.Add(this.b9);
            this.Controls.Add(this.bDevide);
            this.Controls.Add(this.bSqrt);
            this.Name = "ButtonPressedCommandDlg";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this.bSqrt, 0);
            this.Controls.SetChildIndex(this.bDevide, 0);
            this.Controls.SetChildIndex(this.b9, 0);
            this.Controls.SetChildIndex(this.b8, 0);
            this.Controls.SetChildIndex(this.b7, 0);
            this.Controls.SetChildIndex(this.bMC, 0);
            this.Controls.SetChildIndex(this.bMR, 0);
            this.Controls.SetChildIndex(this.bMS, 0);
            this.Controls.SetChildIndex(this.bMPlus, 0);
            this.Controls.SetChildIndex(this.b4, 0);
            this.Controls.SetChildIndex(this.b1, 0);
            this.Controls.SetChildIndex(this.b0, 0);
            this.Controls.SetChildIndex(this.b5, 0);
            this.Controls.SetChildIndex(this.b2, 0);
            this.Controls.SetChildIndex(this.bSign, 0);
            this.Controls.SetChildIndex(this.b6, 0);
            this.Controls.SetChildIndex(this.b3, 0);
            this.Controls.SetChildIndex(this.bComma, 0);
            this.Controls.SetChildIndex(this.bMultiply, 0);
            this.Controls.SetChildIndex(this.bSubstract, 0);
            this.Controls.SetChildIndex(this.bAdd, 0);
            this.Controls.SetChildIndex(this.bPercent, 0);
            this.Controls.SetChildIndex(this.bOneBy, 0);
            this.Controls.SetChildIndex(this.bEquals, 0);
            this.Controls.SetChildIndex(this.bC, 0);
            this.Controls.SetChildIndex(this.bCE, 0);
            this.Controls.SetChildIndex(this.bBack, 0);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#endif
