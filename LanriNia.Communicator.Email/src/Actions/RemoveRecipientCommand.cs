/*
 * Removes recipients from the message being composed, choosing which ones from an integer "Action"
 * property. Execute reads that property, with Clear as the default, and calls either
 * ClearRecipients or RemoveLastRecipient for the matching recipient type. ShowDialog lets the user
 * pick an action and replaces the property list with that single choice. GetDetails turns the
 * stored value into a resource text that describes it.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Forms;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;


namespace LanriNia.Communicator.Email.Actions
{
    class RemoveRecipientCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{60440346-96A9-4083-8C91-4940B54FF105}";

        /// <summary>
        /// These numbers are written into the property list by ShowDialog and read back by Execute
        /// and GetDetails. Renumbering a member therefore changes how an existing property list is
        /// read.
        /// </summary>
        public enum Action
        {
            Clear = 1,
            ClearReceivers = 2,
            RemoveLastReceiver = 3,
            ClearCC = 4,
            RemoveLastCC = 5,
            ClearBCC = 6,
            RemoveLastBCC = 7
        };

        /// <summary>
        /// Key under which the chosen action is stored in the property list.
        /// </summary>
        public const string ActionName = "Action";

        public RemoveRecipientCommand()
            : base(CommandID, Resources.RemoveRecipientCommandName, Resources.RemoveRecipientCommandDescription, Resources.CommandGroupName, Resources.NewMessageCommandSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // The cast does not check range. A stored value outside 1–7 reaches the default branch
            // below.
            Action action = (Action)GetPropertyValue(properties, ActionName, (int)Action.Clear); // default Clear

            switch (action)
            {
                // ClearRecipients with no recipient type is both the default action and the
                // fallback for unknown values.
                case Action.Clear:
                    Document.CurrentNewMessage.ClearRecipients();
                    break;
                case Action.ClearReceivers:
                    Document.CurrentNewMessage.ClearRecipients(RECIPIENT_TYPE.RT_NORMAL);
                    break;
                case Action.RemoveLastReceiver:
                    Document.CurrentNewMessage.RemoveLastRecipient(RECIPIENT_TYPE.RT_NORMAL);
                    break;
                case Action.ClearCC:
                    Document.CurrentNewMessage.ClearRecipients(RECIPIENT_TYPE.RT_CC);
                    break;
                case Action.RemoveLastCC:
                    Document.CurrentNewMessage.RemoveLastRecipient(RECIPIENT_TYPE.RT_CC);
                    break;
                case Action.ClearBCC:
                    Document.CurrentNewMessage.ClearRecipients(RECIPIENT_TYPE.RT_BCC);
                    break;
                case Action.RemoveLastBCC:
                    Document.CurrentNewMessage.RemoveLastRecipient(RECIPIENT_TYPE.RT_BCC);
                    break;
                // An unknown value, for example 9, clears all recipients just as Clear does.
                default:
                    Document.CurrentNewMessage.ClearRecipients();
                    break;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            RemoveRecipientDialog dlg = new RemoveRecipientDialog();
            dlg.DialogText = Name;
            // The dialog opens on the currently stored action, or on Clear when none is stored.
            dlg.Action = (Action)GetPropertyValue(properties, ActionName, (int)Action.Clear);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list keeps only the Action entry. On cancel the list is left unchanged
                // and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(ActionName, ((int)dlg.Action).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            switch ((Action)GetPropertyValue(properties, ActionName, (int)Action.Clear))
            {
                case Action.Clear:
                    return Resources.RemoveRecipientActionClear;
                case Action.ClearReceivers:
                    return Resources.RemoveRecipientActionClearReceivers;
                case Action.RemoveLastReceiver:
                    return Resources.RemoveRecipientActionRemoveLastReceiver;
                case Action.ClearCC:
                    return Resources.RemoveRecipientActionClearCCReceivers;
                case Action.RemoveLastCC:
                    return Resources.RemoveRecipientActionRemoveLastCC;
                case Action.ClearBCC:
                    return Resources.RemoveRecipientActionClearBCCReceivers;
                case Action.RemoveLastBCC:
                    return Resources.RemoveRecipientActionRemoveLastBCC;
                default:
                    // Unknown values get an empty description here, while Execute still clears all
                    // recipients for them.
                    return String.Empty;
            }
        }
    }
}
