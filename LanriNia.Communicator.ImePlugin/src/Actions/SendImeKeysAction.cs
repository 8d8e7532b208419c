namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Dialogs;
    using PluginBase;
    using PluginUtilities;

    /// <summary>
    /// Plugin command to send any text
    /// Command ID : {7BB17393-E28A-48E3-9DAF-79A368C1EFDC}
    /// </summary>
    internal class SendImeKeysAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Key under which the text to send is stored in the action's property list.
        /// </summary>
        public const string ParameterProperty = "Parameter";

        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{7BB17393-E28A-48E3-9DAF-79A368C1EFDC}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public SendImeKeysAction()
            : base(
                CommandID,
                Properties.Resources.IMESendKeysActionName,
                Properties.Resources.IMESendKeysActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.CompositionSubGroup)
        {
            HasDialog = true;
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties 'Parameter' to send</param>
        public override void Execute(List<IProperty> properties)
        {
            // A missing property yields an empty string, and an empty value sends nothing at all.
            string parameter = GetPropertyValue(properties, ParameterProperty, string.Empty);

            if (parameter != string.Empty)
            {
                // Escape is skipped outside composition; the match is case-sensitive, so only the
                // exact text "{Esc}" gets this check and any other spelling is sent as is.
                if (parameter.Equals("{Esc}"))
                {
                    if (!Document.ImeHandler.IsInComposition())
                    {
                        return;
                    }
                }

                // The parameter goes to TextSender unchanged, so brace-enclosed key names in it
                // are passed on as they are.
                TextSender.Send(parameter, Document.DisplayDocument, false);
            }
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SendImeKeysActionDialog dialog = new SendImeKeysActionDialog();
            dialog.DialogText = Name;
            string interimParameter = GetPropertyValue(properties, ParameterProperty, string.Empty);
            dialog.TexToSend = interimParameter;
            // Only a confirmed dialog with non-empty text replaces the stored properties;
            // cancelling or confirming empty text keeps the previous value and returns false.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                if (dialog.TexToSend != string.Empty)
                {
                    // The whole list is cleared before adding, so the parameter is left as the
                    // only stored property.
                    properties.Clear();
                    properties.Add(new PropertyClass(ParameterProperty, dialog.TexToSend));
            
                    return true;
                }

                return false;
            }

            return false;
        }

        /// <summary>
        /// Details to add after the name of the function in the actions window
        /// </summary>
        /// <param name="properties">Properties which has the data</param>
        /// <returns>Name of Parameter to send</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            return GetPropertyValue(properties, ParameterProperty, string.Empty);
        }
    }
}
