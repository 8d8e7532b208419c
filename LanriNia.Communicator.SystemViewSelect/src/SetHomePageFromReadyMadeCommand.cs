/*
 * Handles a press on a ready-made home-page button by storing the ready-made display shown under
 * that button as the home page of a content context. Execute initializes the document if needed
 * and works out which ready-made entry the pressed button shows from its list index and the
 * current scroll offset. It reads the context name from the button's SelectedContentContextName
 * parameter and writes the path. It then refreshes every button of that type.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.SystemViewSelect.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    class SetHomePageFromReadyMadeCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        public static string CommandID
        {
            get { return "{E35064AE-F21B-4f28-A036-0CE5875986CC}"; }
        }

        public SetHomePageFromReadyMadeCommand()
            : base(CommandID,
                   SVSResources.SetHomePageFromReadyMadeCommandName,
                   SVSResources.SetHomePageFromReadyMadeCommandDescription,
                   SVSResources.SubSystem,
                   SVSResources.SystemViewSelect)
        {
            ButtonOnlyCommand = true; 
        }


        public override void Execute(List<IProperty> properties)
        {
            // Initialization runs first, before DisplayDocument and the scroll values are used.
            if (!Document.IsInitialized)
            {
                Document.Initialize();
            }
            DisplayDocument displayDoc = Document.DisplayDocument;
            DisplayButton pressedButton = displayDoc.PressedButton;

            if (pressedButton != null)
            {
                IButtonType btnType = pressedButton.ButtonType;
                // Presses on any other button type are ignored.
                if (btnType.ButtonTypeID == ReadyMadeSelectedHomePageButtonType.ButtonTypeID)
                {
                    Page activePage = Document.DisplayDocument.Display.ActivePage;
                    // Buttons per page is the highest list index of this type plus one; for
                    // example, indexes 0 to 3 give 4.
                    int pageButtonCount = activePage.GetHighestListIndexByType(
                                               btnType.ButtonTypeID) + 1;

                    int offset = Document.GetScrollValueOffsetFromButtonType(btnType);
                    int maxOffset = Document.GetMaxScrollValueFromButtonType(btnType,
                        pageButtonCount);

                    // An out-of-range scroll is reset, and the reset offset is used below for
                    // this press.
                    if (offset > maxOffset)
                    {
                        Document.ResetScrollValues();
                        offset = Document.GetScrollValueOffsetFromButtonType(btnType);
                    }
                    // Maps the button to an entry across scrolled pages; for example, list index
                    // 2, offset 1 and 4 buttons per page select entry 6.
                    int listIndex = btnType.ListIndex + offset * pageButtonCount;
                    ReadyMadeCollection collReadyMade =
                        Document.GetReadyMadeCollectionFromButtonType(
                        btnType);
                    string path = collReadyMade[listIndex].Path;

                    // The context name comes from the button's parameter, and a context with that
                    // name is created when missing.
                    IContentContext context =
                        Document.ContentContextCollection.GetOrAddByName(
                        GetContextFromButtonType(btnType)) as IContentContext;

                    context.HomePagePath = path;

                    IButtonTypeHandler buttonTypeHandler =
                        Document.DisplayDocument.Application.Tools.ButtonTypeHandler as
                        IButtonTypeHandler;

                    // in Set Star Button command, that button is the only
                    // one updated because it is in the default context, so its
                    // current value is reflected. That is not the case for setting
                    // home, hence we must update all the buttons to keep them in sync
                    buttonTypeHandler.UpdateButtonsByType(ReadyMadeSelectedHomePageButtonType.ButtonTypeID);
                }
            }
        }
        /// <summary>
        /// Reads the SelectedContentContextName parameter of the button type and returns its value.
        /// </summary>
        private static string GetContextFromButtonType(IButtonType buttonType)
        {
            IParameter param = buttonType.GetByName("SelectedContentContextName");
            return param.Value;
        }
    }
}
