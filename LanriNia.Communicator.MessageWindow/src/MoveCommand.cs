using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.MessageWindow.Dialogs;
using LanriNia.Communicator.MessageWindow.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;


namespace LanriNia.Communicator.MessageWindow
{
    /// <summary>
    /// Command that sets the caret in the text area to a specified direction.
    /// </summary>
    public class MoveCommand : PluginCommandClass<MessageWindowPlugin>
    {
        /// <summary>
        /// This ID identifies the command; changing it would detach saved buttons that refer to it.
        /// </summary>
        public new const string CommandID = "{B6E0FC4C-AB8B-487c-B106-2EEC6B2212E5}";
        public const string _moveDirection = "MoveDirection";



        /// <summary>
        /// Creates a new instance of the command.
        /// Specific settings are set in the base constructor.
        /// </summary>
        public MoveCommand()
            : base(CommandID, MessageWindowResource.MoveCommandName, MessageWindowResource.MoveCommandInfo
                , MessageWindowResource.MessageWindowGroupName, MessageWindowResource.NavigateMessageWindowSubGroupe)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="properties"> 
        /// Properties to be used in executing the command.
        /// To make it easier to get typed values of the properties IPropertyList.GetProperty and IProperty.ConvertValue can be used. 
        /// </param>
        public override void Execute(List<IProperty> properties)
        {
            // The stored value is an integer string; a missing property falls back to 0, which is
            // cast to MoveDirection unchecked, so an out-of-range number reaches MoveCaret as is.
            MoveDirection direction = (MoveDirection)GetPropertyValue(properties, _moveDirection, 0);
            Document.MessageWindowHelper.MoveCaret(direction);

            //the caret is moved in the above call
        }

        /// <summary>
        /// Gets the parameters for the command if any.
        /// </summary>
        /// <param name="properties"> 
        /// Properties to be show in a dialogbox.
        /// </param>
        /// <returns>True or false depends if the user clicks on the OK or Cancel button.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            MoveCommandDialog dialog = new MoveCommandDialog();
            dialog.DialogText = this.Name;
            try
            {
                // A stored value that cannot be read is reported but does not stop the dialog,
                // which then opens with its own default direction.
                dialog.MoveDirection = (MoveDirection)GetPropertyValue(properties, _moveDirection, 0);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // The list is emptied before the single setting is added back, so only the move
            // direction survives an OK; Cancel leaves the list untouched.
            properties.Clear();

            //since our properties are strings we have to convert the integer value we got from the combobox in the dialog
            properties.Add(new PropertyClass(_moveDirection, ((int)dialog.MoveDirection).ToString()));

            return true;
        }


        /// <summary>
        /// Gets a text displayed under the command name in the command list.
        /// </summary>
        /// <param name="properties"> 
        /// Properties to be used in getting the text. 
        /// </param>
        /// <returns>The text to be displayed</returns>
        public override String GetDetails(List<IProperty> properties)
        {
            MoveDirection direction = (MoveDirection)GetPropertyValue(properties, _moveDirection, 0);

            switch (direction)
            {
                case MoveDirection.MoveLeft:
                    return MessageWindowResource.Left;

                case MoveDirection.MoveRight:
                    return MessageWindowResource.Right;

                case MoveDirection.MoveUp:
                    return MessageWindowResource.Up;

                case MoveDirection.MoveDown:
                    return MessageWindowResource.Down;

                case MoveDirection.MoveWordLeft:
                    return MessageWindowResource.WordLeft;

                case MoveDirection.MoveWordRight:
                    return MessageWindowResource.WordRight;

                case MoveDirection.MoveToStartOfLine:
                    return MessageWindowResource.StartOfLine;

                case MoveDirection.MoveToEndOfLine:
                    return MessageWindowResource.EndOfLine;

                case MoveDirection.MoveToStart:
                    return MessageWindowResource.StartOfText;

                case MoveDirection.MoveToEnd:
                    return MessageWindowResource.EndOfText;

                case MoveDirection.MovePageUp:
                    return MessageWindowResource.ScrollUp;

                case MoveDirection.MovePageDown:
                    return MessageWindowResource.ScrollDown;

                case MoveDirection.MoveParagraphDown:
                    return MessageWindowResource.MoveParagraphDown;

                case MoveDirection.MoveParagraphUp:
                    return MessageWindowResource.MoveParagraphUp;

                case MoveDirection.MoveSentenceLeft:
                    return MessageWindowResource.MoveSentenceLeft;

                case MoveDirection.MoveSentenceRight:
                    return MessageWindowResource.MoveSentenceRight;
            }
            // Any direction not listed above, including an out-of-range number, shows an empty
            // detail line rather than failing.
            return string.Empty;
        }
    }
}
