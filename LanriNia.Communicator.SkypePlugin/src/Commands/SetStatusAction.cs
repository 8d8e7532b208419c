/*
 * Sets the user's own online status, taken either from the pressed status-option button or from
 * the status stored in the command's properties. Execute and ShowDialog read the same two named
 * properties, and ShowDialog rewrites them from the form. A missing by-button flag counts as true.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.ButtonProperties;
using LanriNia.Communicator.SkypePlugin.ButtonTypes;
using LanriNia.Communicator.SkypePlugin.Forms;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using Properties = LanriNia.Communicator.SkypePlugin.Properties;

namespace LanriNia.Communicator.SkypePlugin.Commands {
    internal class SetStatusAction : PluginCommandClass<SkypeDocument> {
        public const string CommandID = "{DC25F329-ECCE-4ADB-8BCC-5CFCE8F608DA}";

        /// <summary>
        /// Property key shared by the command's property list and the status-option button's own
        /// properties.
        /// </summary>
        public const string StatusPropertyName = "Status";
        public const string StatusByButtonPropertyName = "ByButton";

        public SetStatusAction()
            : base(CommandID,
                    Resources.SetStatusCommandName,
                    Resources.SetStatusCommandDesription,
                    Resources.MainGroupName,
                    Properties.Resources.SubUser) {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties) {
            DisplayDocument displayDoc = Plugin.DisplayDocument;

            // A missing flag counts as by-button, so a command without saved properties reads the
            // pressed button.
            bool isStatusByButton = GetPropertyValue(properties, StatusByButtonPropertyName, true);

            // Stays Offline in by-button mode when no status-option button was pressed, so such a
            // press sets the status to Offline.
            int statusIndex = (int)OnlineStatuses.Offline;

            if (isStatusByButton) {
                DisplayButton ddButton = GetPressedButton(displayDoc);
                if (ddButton != null && ddButton.ButtonType.ButtonTypeID.Equals(ButtonTypes.User.ShowOnlineStatusOptionButtonType.ButtonId)) {
                    // The button stores its status under the same "Status" name, converted here to
                    // the integer index.
                    statusIndex = System.Convert.ToInt32(ddButton.ButtonType.GetByName(StatusPropertyName).Value);
                }
            } else {
                // Non-button mode reads the stored status; a missing value gives Online.
                statusIndex = (int)GetStatusFromProperties(properties);
            }

            Document.SetMyStatus(statusIndex);
        }

        /// <summary>
        /// Exceptions from reading PressedButton are shown and turned into null, which leaves the
        /// Offline default.
        /// </summary>
        static DisplayButton GetPressedButton(DisplayDocument displayDoc) {
            DisplayButton pressedButton = null;
            try {
                pressedButton = displayDoc.PressedButton;
            } catch (System.Exception exc) {
                ExceptionHandler.ShowException(exc);
            }

            return pressedButton;
        }

        /// <summary>
        /// The form opens on the stored status, Online if missing, and the stored mode, by-button
        /// if missing.
        /// </summary>
        public override bool ShowDialog(List<IProperty> properties) {
            var status = (int)GetStatusFromProperties(properties);
            var isByButton = GetPropertyValue(properties, StatusByButtonPropertyName, true);

            var form = new SetStatusForm(status, isByButton);
            form.DialogText = Name;

            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                // On OK the list is replaced by exactly the two properties Execute reads; Cancel
                // leaves it unchanged.
                properties.Clear();
                properties.Add(new PropertyClass(StatusPropertyName, form.ChoosedStatusIndex));
                properties.Add(new PropertyClass(StatusByButtonPropertyName, form.ChoosedByButtonStatus));
                return true;
            }
            return false;
        }

        /// <summary>
        /// A missing Status property gives Online.
        /// </summary>
        OnlineStatuses GetStatusFromProperties(List<IProperty> properties) {
            return
                (OnlineStatuses)GetPropertyValue(properties, StatusPropertyName, (int)OnlineStatuses.Online);
        }
    }
}
