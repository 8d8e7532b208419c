using System;
using System.Windows.Forms;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public enum WizardActionType
    {
        Next,
        Back,
        Finish,
        Cancel
    }

    public interface IWizardPage
    {
        event Action<IWizardPage, Boolean> ValidationStateChanged;

        event Action<String> WorkflowChangeRequared;

        string Title { get; }

        void Initialize();

        void ActivatePage();

        void BeforeLeavePage(WizardActionType actionType);

        bool IsValid();

        void Show(Control parent);

        void HidePage();

        void InvalidatePage();
    }
}
