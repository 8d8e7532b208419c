/*
 * Supplies base classes for commands driven by ready-made page set buttons.
 * ReadyMadePreviewCommand fixes the flow in a sealed Execute. It takes the pressed button, asks
 * the subclass whether its type is handled, and resolves the content context named by the button's
 * SelectedContentContextName parameter. It then turns the button's list index plus the document's
 * scroll offset into an index into the ready-made collection. The subclass acts on that index and
 * returns true to have the context saved.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemViewSelect.Properties;
using VSCommunicatorLib;


namespace LanriNia.Communicator.SystemViewSelect
{
    /// <summary>
    /// Only forwards its constructor arguments; it ties the command to SystemViewSelectDocument.
    /// </summary>
    internal class ReadyMadeCommand : PluginCommandClass<SystemViewSelectDocument>
    {
        public ReadyMadeCommand(string id,
                string name,
                string description,
                string groupName,
                string subGroupName)
            : base(id,
                name,
                description,
                groupName,
                subGroupName)
        {

        }
    }

    internal abstract class ReadyMadePreviewCommand : ReadyMadeCommand
    {
        protected abstract bool ExecuteReadyMadeCommand(ReadyMadeCollection collection, ISelectedDisplaysCollection selectedDisplays, int readyMadeIndex, DisplayButton readyMadeButton);
        protected abstract bool IsSupportedButtonTypeID(string id);
        protected abstract int GetReadyMadePreviewButtonTypeCount(Page activePage);

        protected ReadyMadePreviewCommand(string id,
                                    string name,
                                    string description,
                                    string groupName,
                                    string subGroupName)
            : base(id,
                name,
                description,
                groupName,
                subGroupName)
        {
            // Every preview command is button-only, matching an Execute that does nothing without
            // a pressed button.
            this.ButtonOnlyCommand = true;
        }

        public sealed override void Execute(System.Collections.Generic.List<IProperty> properties)
        {
            DisplayButton pressedButton = this.Document.DisplayDocument.PressedButton;
            if (pressedButton != null)
            {
                ButtonType newButtonType = pressedButton.ButtonType;
                if (this.IsSupportedButtonTypeID(newButtonType.ButtonTypeID))
                {
                    Page activePage = this.Document.DisplayDocument.Display.ActivePage;

                    Parameter param = newButtonType.GetByName("SelectedContentContextName");
                    string contextName = param.Value;

                    User activeUser = this.Document.DisplayDocument.Application.ActiveUser;
                    ContentContextCollection contextCollection = activeUser.UserOptions.ContentContextCollection;
                    ContentContext context = contextCollection.GetOrAddByName(contextName);

                    // determine how many preview buttons to use
                    int previewButtonCount = this.GetReadyMadePreviewButtonTypeCount(activePage);
                    // A slot count of zero or less stops execution before the collection is
                    // fetched.
                    if (previewButtonCount <= 0)
                    {
                        return;
                    }

                    ReadyMadeCollection collection = this.Document.GetReadyMadeCollectionFromButtonType(newButtonType);
                    int offsetVal = this.Document.GetScrollValueOffsetFromButtonType(newButtonType);
                    // Each scroll step skips a full page of slots: list index 2, offset 1 and 6
                    // slots give index 8.
                    int readyMadeIndex = newButtonType.ListIndex + (offsetVal * previewButtonCount);

                    if (this.ExecuteReadyMadeCommand(collection, context.SelectedPageSets, readyMadeIndex, pressedButton))
                    {
                        contextCollection.SaveContentContextByName(context.Name);
                    }
                }
            }

            return;
        }

        protected void UpdateButtons()
        {
            // The cast throws InvalidCastException if the command belongs to a different plugin
            // type.
            SystemViewSelectPlugin plugin = (SystemViewSelectPlugin)this.Plugin;
            plugin.UpdateButtons();
        }
    }
}
