/*
 * Page-scoped command bound to the remote-button type. It turns a press on a list button into a
 * call of the current remote's button, offset by how far the list is scrolled. The work runs
 * inside a no-termination section.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.TerminationHandler;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
    class PressListButtonCommand : PluginCommandClass<IRDocument>
    {
        public static string CommandID { get { return "{C066C9E9-0F52-427e-A669-E576097B6C14}"; } }

        public PressListButtonCommand()
            : base(CommandID,
                    Properties.IRResources.PressListButtonName,
                    Properties.IRResources.PressListButtonDescription,
                    Properties.IRResources.GroupName,
                    Properties.IRResources.ButtonsSubGroup)
        {
            this.ConnectedButtonTypeIDs = new System.Collections.Generic.List<string>();
            this.ConnectedButtonTypeIDs.Add(RemoteButtonButtonType.ButtonTypeID);
            // Page scope ties the command to buttons on the displayed page.
            this.Scope = CommandScopes.Page;
        }

        public override void Execute( System.Collections.Generic.List<IProperty> properties )
        {
            // Begin and End are paired through try/finally, so the section is closed even if the
            // button call throws.
            TerminationHandlerSingleton.BeginNoTerminationSection();

            try
            {
            VSCommunicatorLib.DisplayButton displayButton = Document.DisplayDocument.PressedButton;
            // Presses on any other button type, or with no pressed button, do nothing.
            if ( displayButton != null )
            {
                if ( displayButton.ButtonType.ButtonTypeID.Equals(RemoteButtonButtonType.ButtonTypeID) )
                {
                    // The list index is relative to the visible rows, so adding the scroll start
                    // gives the absolute number: index 2 with scroll start 10 calls button 12.
                    int buttonNo = displayButton.ButtonType.ListIndex + Document.ButtonScrollLevelBegining;
                    Document.CallCurrentRemoteButton(buttonNo);
                }
            }
            }
            finally
            {
                TerminationHandlerSingleton.EndNoTerminationSection();
            }
        }
    }
}
