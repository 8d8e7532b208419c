/*
 * Puts the pending call's caller picture on a display button by assigning its file name. It reads
 * Document.PendingSkypeCall on each update and then runs the document's discontinued-popup check.
 * The setup view shows the type's Name with normal text locked.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.Calls
{
    [Export(typeof(PluginButtonTypeClass<SkypeDocument>))]
    internal class PendingCallCallerPictureButtonType : PluginButtonTypeClass<SkypeDocument> 
    {
        public const string ButtonTypeID = "{8A50E49F-1363-4423-99A8-BC07EAA6003D}";

        public PendingCallCallerPictureButtonType() : 
            base(ButtonTypeID, 
                Properties.Resources.CallerPicture, 
                Properties.Resources.PendingCallCallerPictureButtonTypeDescription,
                Properties.Resources.MainGroupName,
                Properties.Resources.IncomingCallPopup)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            IDisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID( buttonID );
            if (button != null)
            {
                // Unlike the caller-name button there is no else branch, so with no pending call
                // the button keeps whatever picture it last had.
                if (Document.PendingSkypeCall != null)
                {
                    // The picture is set by file path, taken as is from the call object.
                    button.PictureFileName = Document.PendingSkypeCall.CallerPicture;
                }
            }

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
