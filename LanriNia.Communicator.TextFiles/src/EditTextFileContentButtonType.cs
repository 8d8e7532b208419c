/*
 * Defines a button type that shows the text being edited. On each update it copies into the button
 * either the active message window's text or the content variable, depending on the handler's
 * UseActiveMessageWindow flag. It lays the text out from the top left with text cutting on. In
 * setup view the button shows a fixed label, and its normal text is locked.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class EditTextFileContentButtonType : PluginButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID { get { return "{BB2A0CCB-D8B0-4697-A335-62A49AE678BB}"; } }

        public EditTextFileContentButtonType() : base(ButtonTypeID, TextFilesResource.EditTextFileContentButtonType, TextFilesResource.EditTextFileContentButtonTypeDescription,
            TextFilesResource.TextFilesGroup, TextFilesResource.EditedTextFileSubGroup)
        { }

        public override void UpdateButton(int buttonID, List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayDocument displayDocument = base.Document.DisplayDocument;
            DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            
            if (base.Document.TextFilesHandler.UseActiveMessageWindow)
            {
                // The text is read again from the chosen source on every update, and this type
                // keeps no copy of it.
                button.TextObject.Text = displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Text;
            }
            else
            {
                button.TextObject.Text = base.Document.GetVariableByID(TextFileContentVariable.VariableID).GetValue(false);
            }

            button.TextObject.CutText = true;
            button.TextObject.TextPlacement = TextPlacement.TextPlacement_LeftTop;
            return;
        }

        public override void UpdateButtonSetupView(int buttonID, List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = TextFilesResource.EditTextFileContent;
            button.LockNormalText = true;
        }
    }
}
