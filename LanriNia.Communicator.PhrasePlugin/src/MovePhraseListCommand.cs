/*
 * Moves the selected phrase list one step up or down through the shared handler, using a stored
 * direction property that defaults to Down. It follows the move-phrase command's pattern. It
 * differs in using the shared vertical scroll direction dialog and its ScrollDirection values, and
 * it redraws only the phrase list buttons after a move.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class MovePhraseListCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{54C38289-0E7C-476a-9003-C16E3CEDA7ED}";
        public const string PROP_MOVE_PHRASE_LIST_DIRECTION = "MovePhraseListDirection";

        public MovePhraseListCommand()
            : base(CommandID, PhraseRes.MOVE_PHRASE_LIST, PhraseRes.MOVE_SELECTED_PHRASE_LIST, PhraseRes.PHRASES, PhraseRes.PhraseLists)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A missing property yields Down, and any stored value other than Down moves the list
            // up.
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_LIST_DIRECTION, (int)ScrollDirection.Down);

            if (direction == ScrollDirection.Down)
            {
                Document.Handler.MovePhraseListDown();
            }
            else
            {
                Document.Handler.MovePhraseListUp();
            }

            ButtonTypeHandler buttonTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType(PhraseListButtonType.ButtonTypeID);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog is constructed with the command's Name.
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // Prefills the dialog from the stored direction, so reopening shows the last saved
            // choice.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_LIST_DIRECTION, (int)ScrollDirection.Down);

            // OK replaces all properties with the single direction entry, stored as the enum's
            // integer string. Cancel leaves them untouched and returns false.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();

                properties.Add(new PropertyClass(PROP_MOVE_PHRASE_LIST_DIRECTION, ((int)dlg.ScrollDirection).ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection direction = (ScrollDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_LIST_DIRECTION, (int)ScrollDirection.Down);
            // Returns empty text for any value other than Up or Down.
            switch (direction)
            {
                case ScrollDirection.Up:
                    return PhraseRes.UP;
                case ScrollDirection.Down:
                    return PhraseRes.DOWN;
                default:
                    return string.Empty;
            }
        }

    }
}
