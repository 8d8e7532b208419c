/*
 * A command that moves the selected phrase one step up or down through the shared handler, with
 * the direction kept as a stored property. ShowDialog lets the user edit that property, Execute
 * applies it and GetDetails turns it into display text. All three read it with Down as the
 * default.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    class MovePhraseCommand : PluginCommandClass<PhrasePlugin>
    {
        public const string CommandID = "{1BEBB4A2-58AB-4946-9112-765013775697}";
        public const string PROP_MOVE_PHRASE_DIRECTION = "MovePhraseDirection";

        public MovePhraseCommand()
            : base(CommandID, PhraseRes.MOVE_PHRASE, PhraseRes.MOVE_SELECTED_PHRASE, PhraseRes.PHRASES, PhraseRes.SelectedPhraseCategory)
        {
            HasDialog = true;
        }

        public override void Execute(List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            // The property holds the enum's integer value as written by ShowDialog. A missing
            // property means Down.
            MoveDirection direction = (MoveDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_DIRECTION, (int)MoveDirection.Down);

            if (direction == MoveDirection.Down)
            {
                // Any stored value other than Down moves the phrase up.
                Document.Handler.MovePhraseDown();
            }
            else
            {
                Document.Handler.MovePhraseUp();
            }

            // Only the button type with this literal ID is redrawn after a move.
            ButtonTypeHandler buttonTypeHandler = Document.DisplayDocument.Application.Tools.ButtonTypeHandler;
            ((IButtonTypeHandler)buttonTypeHandler).UpdateButtonsByType("{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            MovePhraseCommandDialog dlg = new MovePhraseCommandDialog();

            dlg.DialogText = PhraseRes.MOVE_PHRASE;
            dlg.Direction = (MoveDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_DIRECTION, (int)MoveDirection.Down);

            // On Cancel the properties stay unchanged and false is returned. On OK they are
            // replaced by a single direction entry.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();

                properties.Add(new PropertyClass(PROP_MOVE_PHRASE_DIRECTION, ((int)dlg.Direction).ToString()));

                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            MoveDirection direction = (MoveDirection)GetPropertyValue(properties, PROP_MOVE_PHRASE_DIRECTION, (int)MoveDirection.Down);
            // A value that is neither Up nor Down gives empty detail text.
            switch (direction)
            {
                case MoveDirection.Up:
                    return PhraseRes.UP;
                case MoveDirection.Down:
                    return PhraseRes.DOWN;
                default:
                    return string.Empty;
            }
        }
    }
}
