/*
 * Defines a button-only plugin command that queues the name of a display button with the
 * application's button selection sequence handler. ShowDialog lists every button on the active
 * page in TriggerButtonActionDialog and, on OK, stores the chosen name as the only property.
 * Execute reads that name back and queues it only while a pressed button is set. Outside that case
 * it warns users in content developer mode. GetDetails builds the summary from the same property.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    class TriggerButtonAction : PluginCommandClass<MiscellaneousPlugin>
    {
        private const bool IsDebugMode = false;
        /// <summary>
        ///   GUID
        /// </summary>
        public const string CommandID = "{0C120301-D70C-4F20-95CE-545686C26FFE}";
        
        public const string SelectedButtonNameProperty = "ButtonName";

        // the constructor calls into its base class constructor providing all required information for the command to exist
        public TriggerButtonAction() : base(CommandID, Properties.MiscResources.TriggerButtonActionName,
                      Properties.MiscResources.TriggerButtonActionDescription, Properties.MiscResources.MiscelaneousGroupName, Properties.MiscResources.SubDisplayControl)
        {
            this.HasDialog = true;
            this.ButtonOnlyCommand = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            // A null PressedButton means no button press is in progress, such as when running from
            // a page or page set open/close script as the message below states. Queueing is
            // skipped then.
            if (Document.DisplayDocument.PressedButton != null)
            {
                var name = this.GetPropertyValue(properties, SelectedButtonNameProperty,
                    string.Empty);

                // An empty stored name, which is also the default when the property is missing,
                // queues nothing.
                if (name != string.Empty)
                {
                    Document.DisplayDocument.Application.Tools.ButtonSelectionSequenceHandler.AddToSelectionQueue(name);
                }
            }
            else if (Document.DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.ContentDeveloperMode)
            {
                // The warning appears only for users in content developer mode; other users get no
                // feedback.
                System.Windows.Forms.MessageBox.Show("Trigger button action cannot be run from a page open/close" +
                                                    " or page set open/close script");
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            string name = this.GetPropertyValue(properties, SelectedButtonNameProperty, string.Empty);
            var c = Document.DisplayDocument.Display.ActivePage.DisplayObjects as DisplayObjectCollectionClass;
            var collection = new DisplayObjectCollectionHandler(c);

            // The list comes from the active page, so the dialog offers only buttons present
            // there.
            var dlg = new TriggerButtonActionDialog(collection.GetNamesOfAllButtons(), name);
            dlg.DialogText = Properties.MiscResources.TriggerButtonActionName;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(SelectedButtonNameProperty, dlg.SelectedButtonName));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string name = this.GetPropertyValue(properties, SelectedButtonNameProperty, string.Empty);
            // With no stored name, the summary is the trigger text followed by a trailing space.
            return Properties.MiscResources.Trigger + " " + name;
        }
    }
}
