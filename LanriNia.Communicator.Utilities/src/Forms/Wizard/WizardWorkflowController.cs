/*
 * Keeps named page workflows, tracks which one is current, and passes navigation requests and
 * validity events on to it. Only the current page of the current workflow is subscribed to, so
 * page events come from one page at a time. The handlers are attached to the first added
 * workflow's current page and moved to the new page on each successful MoveNext or MoveBack. A
 * page can ask by name to switch workflows. The switch keeps the same page shown and is allowed
 * only when the target workflow contains that page with the same pages before it.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public class WizardWorkflowController : IWizardWorkflowController
    {
        private Workflow _currentWorkflow;

        private readonly Dictionary<String, Workflow> _workflows = new Dictionary<String, Workflow>();

        public event Action<IWizardPage, bool> ValidationStateChanged;

        public void AddWorkflow(Workflow workflow)
        {
            if (workflow == null)
            {
                throw new ArgumentNullException("workflow");
            }

            if (!workflow.IsStructureValid())
            {
                throw new ArgumentException("Unable to add not valid workflow.");
            }

            // A workflow with an existing name replaces the earlier one; the first workflow added
            // becomes current and stays current until a switch.
            _workflows[workflow.Name] = workflow;
            if (_currentWorkflow == null)
            {
                _currentWorkflow = workflow;

                CurrentPage.WorkflowChangeRequared += SwitchWorkflow;
                CurrentPage.ValidationStateChanged += FireValidationStateChanged;
            }
        }

        public void SwitchWorkflow(String targetWorkflowName)
        {
            Workflow targetWorkflow;
            if (!_workflows.TryGetValue(targetWorkflowName, out targetWorkflow))
            {
                throw new ArgumentException("targetWorkflowName", String.Format("Unable to find workflow with name '{0}'", targetWorkflowName));
            }

            if (!targetWorkflow.CanMigrateFromWorkflow(_currentWorkflow, CurrentPage))
            {
                throw new InvalidOperationException();
            }

            // Subscriptions are left as they are, because the target is positioned on the same
            // page object, which already carries the handlers.
            var previousPage = CurrentPage;

            _currentWorkflow = targetWorkflow;
            _currentWorkflow.SwitchToPage(previousPage);
        }

        public IWizardPage CurrentPage
        {
            get { return _currentWorkflow == null ? null : _currentWorkflow.CurrentPage; }
        }

        public String CurrentTitle
        {
            get { return _currentWorkflow == null ? String.Empty : _currentWorkflow.Title; }
        }

        public Boolean MoveNext()
        {
            // Navigation calls throw until AddWorkflow has supplied a workflow.
            if (_currentWorkflow == null)
            {
                throw new InvalidOperationException("Workflow is not initialized");
            }

            return MovePage(_currentWorkflow.MoveNext);
        }

        public Boolean MoveBack()
        {
            if (_currentWorkflow == null)
            {
                throw new InvalidOperationException("Workflow is not initialized");
            }

            return MovePage(_currentWorkflow.MoveBack);
        }

        public bool CanMoveNext()
        {
            if (_currentWorkflow == null)
            {
                throw new InvalidOperationException("Workflow is not initialized");
            }

            return _currentWorkflow.CanMoveNext();
        }

        public Boolean CanMoveBack()
        {
            if (_currentWorkflow == null)
            {
                throw new InvalidOperationException("Workflow is not initialized");
            }

            return _currentWorkflow.CanMoveBack();
        }

        public bool IsAllPagesValid()
        {
            return _currentWorkflow.IsPagesStateValid();
        }

        public void InitializePages()
        {
            _currentWorkflow.InitializePages();
        }

        private Boolean MovePage(Func<Boolean> moveAction)
        {        
            // The old page is captured before the move so its handlers can be detached afterwards;
            // if the move fails, no handlers are swapped.
            var oldPage = CurrentPage;
            var result = moveAction();
            if (result)
            {
                //remove delegates
                oldPage.WorkflowChangeRequared -= SwitchWorkflow;
                oldPage.ValidationStateChanged -= FireValidationStateChanged;

                CurrentPage.WorkflowChangeRequared += SwitchWorkflow;
                CurrentPage.ValidationStateChanged += FireValidationStateChanged;
            }
            return result;
        }

        /// <summary>
        /// Raises page validity changes again as the controller's own event, which Wizard uses to
        /// refresh its buttons.
        /// </summary>
        private void FireValidationStateChanged(IWizardPage page, bool isValid)
        {
            if (ValidationStateChanged != null)
            {
                ValidationStateChanged(page, isValid);
            }
        }
    }
}
