/*
 * Selects an IME candidate from a pressed candidate-list button while a composition is active. The
 * constructor links the action to the candidate list button type. Execute turns the button's
 * position on the visible page into an index across all pages, passes it to the scroll helper,
 * then refreshes the window.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.ImePlugin.Actions {
    /// <summary>The select candidate action.</summary>
    class SelectCandidateAction : PluginCommandClass<ImePlugin> {
        /// <summary>Gets the command id.</summary>
        /// <value>The command id.</value>
        public static string CommandID {
            get {
                return "{220EC9A7-619E-49af-A1DB-3D3D723B38E4}";
            }
        }

        /// <summary>Initializes a new instance of the <see cref="SelectCandidateAction"/> class.</summary>
        public SelectCandidateAction() : base(CommandID, Resources.SelectCandidateActionName, Resources.SelectCandidateActionDescription, Resources.ImePluginName, Resources.CandidateListSubGroup) {
            ButtonOnlyCommand = true;

            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add(CandidateListButtonType.ButtonTypeID);
        }

        /// <summary>Executes this action.</summary>
        /// <param name="properties">List of properties.</param>
        public override void Execute(List<IProperty> properties) {
            // With no composition in progress, the press is ignored.
            if (Document.ImeHandler.IsInComposition()) {
                VSCommunicatorLib.DisplayButton db = Document.DisplayDocument.PressedButton;

                // Presses on no button, or on another button type, are ignored.
                if (db != null && db.ButtonType.ButtonTypeID.Equals(CandidateListButtonType.ButtonTypeID)) {
                    // Page size is the highest candidate-list index on the active page plus one;
                    // indices 0 to 8 give 9.
                    int listsize = Document.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
                    // With list index 2, scroll level 3 and page size 9, this gives 2 + 3 * 9 =
                    // 29.
                    int candidateIndex = db.ButtonType.ListIndex + Document.ScrollHelper.CandidateListScrollLevel * listsize;

                    Document.ScrollHelper.SelectCandidateAt(candidateIndex);

                    Document.DisplayDocument.Application.Tools.Window.Refresh();
                }
            }
        }
    }
}
