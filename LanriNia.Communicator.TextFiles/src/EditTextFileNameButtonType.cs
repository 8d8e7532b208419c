/*
 * Defines a button type that shows the name of the file being edited, read from the file-name
 * variable on each update. An empty name shows the new-document label instead. In setup view the
 * button shows a fixed label, and its normal text is locked.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.TextFiles
{
    class EditTextFileNameButtonType : PluginButtonTypeClass<TextFilesPlugin>
    {
        public static string ButtonTypeID { get { return "{696D2133-FACE-4371-AFE1-DA5F26D56772}"; } }

        public EditTextFileNameButtonType() : base(ButtonTypeID, TextFilesResource.EditTextFileNameButtonType, TextFilesResource.EditTextFileNameButtonTypeDescription,
            TextFilesResource.TextFilesGroup, TextFilesResource.EditedTextFileSubGroup)
        { }

        public override void UpdateButton(int buttonID, List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayDocument displayDocument = base.Document.DisplayDocument;
            DisplayButton button = displayDocument.Display.GetButtonFromID(buttonID);
            string fileName = base.Document.GetVariableByID(TextFileNameVariable.VariableID).GetValue(false);
            // An empty variable, for example after CancelSaveAs when the handler has no FileName
            // yet, makes the button read as a new document.
            if (fileName.Equals(string.Empty))
            { button.TextObject.Text = TextFilesResource.NewDocument; }
            else
            { button.TextObject.Text = fileName; }
            return;
        }

        public override void UpdateButtonSetupView(int buttonID, List<LanriNia.Communicator.PluginBase.IProperty> properties)
        {
            DisplayButton button = base.Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            button.FixedSetupViewText = TextFilesResource.EditTextFileName;
            button.LockNormalText = true;
        }
    }
}
