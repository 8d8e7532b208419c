/*
 * Hosts wizard pages in a panel above Back, Next, Finish and Cancel buttons, and leaves page order
 * and validity to an IWizardWorkflowController. The consumer must call Start once to initialize
 * the pages and show the first one. Next and Back ask the controller whether a move is allowed,
 * notify the leaving page, move, and then activate the new page. Button states and the parent
 * form's title and accept button are refreshed after each activation and whenever the current page
 * reports a validity change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public class Wizard : UserControl
    {
        private bool _started = false;

        private IContainer components;
        private Button bNext;
        private Button bBack;
        private Button bCancel;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel panel1;
        private Panel pageContainer;
        private Button bFinish;
        private HorizontalLine horizontalLine1;

        public Wizard()
        {
            InitializeComponent();

            bNext.Text = string.Format("{0} >>", Resources.WizardNextButtonText);
            bBack.Text = string.Format("<< {0}", Resources.WizardBackButtonText);
            bCancel.Text = string.Format("{0}", Resources.WizardCancelButtonText);
            bFinish.Text = Resources.WizardFinishButtonText;

            Dock = DockStyle.Fill;

            WorkflowController = new WizardWorkflowController();
        }

        /// <summary>
        /// A replacement has to be made before Start, because Start subscribes to whichever
        /// controller instance is present at that moment.
        /// </summary>
        public IWizardWorkflowController WorkflowController { get; set; }

        public void Start()
        {
            // consumer call Start method explicitly, because Application.Run is not called in Wizard control
            if (_started)
            {
                throw new InvalidOperationException("Start method couldn't be called twice!");
            }

            // The flag is set before initialization, so a second call throws even if the first one
            // failed partway through.
            _started = true;
            WorkflowController.ValidationStateChanged += PageValidationStateChanged;
            WorkflowController.InitializePages();

            ActivatePage(WorkflowController.CurrentPage, null);
        }

        public void Next()
        {
            if (WorkflowController.CanMoveNext())
            {
                // The leaving page is notified before the move, while it is still the controller's
                // CurrentPage.
                FireBeforeLeavePage(WizardActionType.Next);

                var oldPage = WorkflowController.CurrentPage;
                WorkflowController.MoveNext();

                ActivatePage(WorkflowController.CurrentPage, oldPage);
            }
        }

        public void Finish()
        {
            FireBeforeLeavePage(WizardActionType.Finish);

            // Needs the control to sit on a form, since ParentForm is used directly; Cancel and
            // UpdateParentForm need the same.
            ParentForm.DialogResult = DialogResult.OK;

            if (OnFinish != null)
            {
                OnFinish(this, EventArgs.Empty);
            }
        }

        public void Back()
        {
            if (WorkflowController.CanMoveBack())
            {
                FireBeforeLeavePage(WizardActionType.Back);

                var oldPage = WorkflowController.CurrentPage;
                WorkflowController.MoveBack();

                ActivatePage(WorkflowController.CurrentPage, oldPage);
            }
        }

        public void Cancel()
        {
            FireBeforeLeavePage(WizardActionType.Cancel);

            ParentForm.DialogResult = DialogResult.Cancel;
            if (OnFinish != null)
            {
                OnFinish(this, EventArgs.Empty);
            }
        }

        private void FireBeforeLeavePage(WizardActionType actionType)
        {
            if (WorkflowController.CurrentPage != null)
            {
                WorkflowController.CurrentPage.BeforeLeavePage(actionType);
            }
        }

        /// <summary>
        /// Order matters: the old page is hidden and the new one placed in pageContainer before
        /// button states are recomputed. The page's own ActivatePage hook runs after that, so it
        /// sees the wizard already updated. With no new page, the control itself is repainted
        /// instead.
        /// </summary>
        private void ActivatePage(IWizardPage newPage, IWizardPage currentPage)
        {
            if (currentPage != null)
            {
                // hide current page
                currentPage.HidePage();
            }

            if (newPage != null)
            {
                // activate new page;
                newPage.Show(pageContainer);
            }

            OnActivePageChanged();

            if (newPage != null)
            {
                newPage.InvalidatePage();
                newPage.ActivatePage();
            }
            else
            {
                this.Invalidate();
            }

            UpdateParentForm();
        }

        protected virtual void OnActivePageChanged()
        {
            UpdateAvailableActionState(WorkflowController.CurrentPage);
        }

        protected virtual void UpdateAvailableActionState(IWizardPage page)
        {
            // Next and Finish need the shown page to be valid, and Finish also needs every page in
            // the current workflow valid, while Back depends only on position. For example, on the
            // last page with all pages valid, Next is disabled and Finish is enabled.
            var canMoveNext = page.IsValid();

            bBack.Enabled = WorkflowController.CanMoveBack();
            bNext.Enabled = canMoveNext && WorkflowController.CanMoveNext();
            bFinish.Enabled = canMoveNext && WorkflowController.IsAllPagesValid();
        }

        protected override void OnLoad(EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.CancelButton = bCancel;
            }

            base.OnLoad(e);
        }

        private void UpdateParentForm()
        {
            ParentForm.Text = WorkflowController.CurrentTitle;
            // Pressing Enter triggers Next while a following page exists, and Finish on the last
            // page.
            ParentForm.AcceptButton = WorkflowController.CanMoveNext() ? bNext : bFinish;
        }

        private void PageValidationStateChanged(IWizardPage sender, bool isValid)
        {
            UpdateAvailableActionState(sender);
        }

        private void bNext_Click(object sender, EventArgs e)
        {
            Next();
        }

        private void bBack_Click(object sender, EventArgs e)
        {
            Back();
        }

        private void bCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void bFinish_Click(object sender, EventArgs e)
        {
            Finish();
        }

        public event EventHandler OnFinish;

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
            bNext = new Button();
            bBack = new Button();
            bCancel = new Button();
            tableLayoutPanel1 = new TableLayoutPanel();
            panel1 = new Panel();
            horizontalLine1 = new HorizontalLine();
            bFinish = new Button();
            pageContainer = new Panel();
            tableLayoutPanel1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // bNext
            // 
            bNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bNext.Location = new Point(167, 6);
            bNext.Name = "bNext";
            bNext.Size = new Size(96, 28);
            bNext.TabIndex = 2;
            bNext.Text = "Next >>";
            bNext.UseVisualStyleBackColor = true;
            bNext.Click += new EventHandler(bNext_Click);
            // 
            // bBack
            // 
            bBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bBack.Location = new Point(65, 6);
            bBack.Name = "bBack";
            bBack.Size = new Size(96, 28);
            bBack.TabIndex = 1;
            bBack.Text = "<< Back";
            bBack.UseVisualStyleBackColor = true;
            bBack.Click += new EventHandler(bBack_Click);
            // 
            // bCancel
            // 
            bCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bCancel.DialogResult = DialogResult.Cancel;
            bCancel.Location = new Point(395, 6);
            bCancel.Name = "bCancel";
            bCancel.Size = new Size(96, 28);
            bCancel.TabIndex = 0;
            bCancel.Text = "Cancel";
            bCancel.UseVisualStyleBackColor = true;
            bCancel.Click += new EventHandler(bCancel_Click);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 1;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(panel1, 0, 1);
            tableLayoutPanel1.Controls.Add(pageContainer, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 47F));
            tableLayoutPanel1.Size = new Size(500, 242);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            panel1.Controls.Add(horizontalLine1);
            panel1.Controls.Add(bBack);
            panel1.Controls.Add(bCancel);
            panel1.Controls.Add(bFinish);
            panel1.Controls.Add(bNext);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(3, 198);
            panel1.Name = "panel1";
            panel1.Size = new Size(494, 41);
            panel1.TabIndex = 1;
            // 
            // horizontalLine1
            // 
            horizontalLine1.Dock = DockStyle.Top;
            horizontalLine1.Location = new Point(0, 0);
            horizontalLine1.Name = "horizontalLine1";
            horizontalLine1.Size = new Size(494, 2);
            horizontalLine1.TabIndex = 1;
            // 
            // bFinish
            // 
            bFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            bFinish.Enabled = false;
            bFinish.Location = new Point(281, 6);
            bFinish.Name = "bFinish";
            bFinish.Size = new Size(96, 28);
            bFinish.TabIndex = 3;
            bFinish.Text = "Finish";
            bFinish.UseVisualStyleBackColor = true;
            bFinish.Click += new EventHandler(bFinish_Click);
            // 
            // pageContainer
            // 
            pageContainer.Dock = DockStyle.Fill;
            pageContainer.Location = new Point(3, 3);
            pageContainer.Name = "pageContainer";
            pageContainer.Size = new Size(494, 189);
            pageContainer.TabIndex = 0;
            // 
            // Wizard
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            MinimumSize = new Size(100, 100);
            Name = "Wizard";
            Size = new Size(500, 242);
            tableLayoutPanel1.ResumeLayout(false);
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
