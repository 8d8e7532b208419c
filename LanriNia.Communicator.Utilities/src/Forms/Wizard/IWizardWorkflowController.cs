using System;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public interface IWizardWorkflowController
    {
        event Action<IWizardPage, bool> ValidationStateChanged;

        IWizardPage CurrentPage { get; }

        String CurrentTitle { get; }

        void AddWorkflow(Workflow workflow);

        void SwitchWorkflow(String targetWorkflowName);

        Boolean MoveNext();

        Boolean MoveBack();

        bool CanMoveNext();

        Boolean CanMoveBack();

        bool IsAllPagesValid();

        void InitializePages();
    }
}
