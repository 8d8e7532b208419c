/*
 * Base user control for wizard pages. It supplies do-nothing lifecycle hooks, an IsValid that
 * defaults to true, and helpers that subclasses call to report validity changes or to ask for a
 * workflow switch.
 */
using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public class WizardPage : UserControl, IWizardPage
    {
        /// <summary>
        /// Null until the first check, so the first call to OnInvalidateRequired always raises
        /// ValidationStateChanged; after that, the event fires only when IsValid flips, for example
        /// from true to false.
        /// </summary>
        private Boolean? _lastIsValid;

        public event Action<IWizardPage, Boolean> ValidationStateChanged;

        public event Action<String> WorkflowChangeRequared;

        public virtual void ActivatePage()
        {
        }

        public virtual void BeforeLeavePage(WizardActionType actionType)
        {
        }

        protected void OnInvalidateRequired()
        {
            var newIsValid = IsValid();
            if (_lastIsValid != newIsValid)
            {
                _lastIsValid = newIsValid;

                if (ValidationStateChanged != null)
                {
                    ValidationStateChanged(this, newIsValid);
                }
            }
        }

        /// <summary>
        /// WizardWorkflowController subscribes SwitchWorkflow to this event on its current page, so
        /// raising it with a workflow name moves the wizard to that workflow.
        /// </summary>
        protected void OnWorkflowChangeRequared(String workflowName)
        {
            if (WorkflowChangeRequared != null)
            {
                WorkflowChangeRequared(workflowName);
            }
        }

        public virtual bool IsValid()
        {
            return true;
        }

        public virtual string Title
        {
            get
            {
                return String.Empty;
            }
        }

        public void HidePage()
        {
            Visible = false;
        }

        public void Show(Control parent)
        {
            if (!Contains(this))
            {
                parent.Controls.Add(this);
            }

            Parent = parent;
            Dock = DockStyle.Fill;
            Visible = true;
            BringToFront();
            Focus();
        }

        public void InvalidatePage()
        {
            Invalidate();
        }

        public virtual void Initialize()
        {
        }
    }
}
