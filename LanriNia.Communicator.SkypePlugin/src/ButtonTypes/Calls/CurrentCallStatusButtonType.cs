/*
 * Shows the state of the document's pending call as text on a display button, mapping the call's
 * numeric status to a localized label through a fixed list. UpdateButton reads
 * Document.PendingSkypeCall on each refresh, so the text follows whatever call the document holds
 * at that moment and is blanked when there is none. The setup view shows the type's Name with
 * normal text locked.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    /// <summary>
    /// The MEF export lets the plugin discover this class as a button type of SkypeDocument.
    /// </summary>
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    internal class CurrentCallStatusButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public const string ButtonTypeID = "{A3EBF4FF-924C-46FE-BE1C-AA863D16BFF4}";

        /// <summary>
        /// Indexed by the call status cast to int, so the order must match the status values: value
        /// 0 gives the unknown label, 2 the in-progress label and 11 the dialing label, while a
        /// value of 12 or more throws ArgumentOutOfRangeException.
        /// </summary>
        private readonly List<string> _callStatuses = new List<string>()
                                                          {
                                                              Properties.Resources.CallStatusUnknown,
                                                              Properties.Resources.CallStatusRingingToMe,
                                                              Properties.Resources.CallStatusInProgess,
                                                              Properties.Resources.CallStatusFinished,
                                                              Properties.Resources.CallStatusMissed,
                                                              Properties.Resources.CallStatusRefused,
                                                              Properties.Resources.CallStatusOnHold,
                                                              Properties.Resources.CallStatusCancelled,
                                                              Properties.Resources.CallStatusBusy,
                                                              Properties.Resources.CallStatusFailed,
                                                              Properties.Resources.CallStatusTransferring,
                                                              Properties.Resources.CallStatusDialing,
                                                          };

        public CurrentCallStatusButtonType() : base( 
            ButtonTypeID,
            Properties.Resources.Status, 
            Properties.Resources.CurrentCallStatusDescription, 
            Properties.Resources.MainGroupName, 
            Properties.Resources.CurrentCall)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            // A button ID not found on the display skips the text update, but the popup check
            // below still runs.
            if (button != null)
            {
                if (Document.PendingSkypeCall != null)
                {
                    button.TextObject.Text = _callStatuses[((int)Document.PendingSkypeCall.Status)];
                }
                else
                {
                    button.TextObject.Text = "";
                }
            }

            // Called on every update, whether or not a button or a pending call was found.
            Document.RequireSkypeKitDiscontinuedPopup();
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null)
            {
                button.FixedSetupViewText = Name;
                button.LockNormalText = true;
            }
        }
    }
}
