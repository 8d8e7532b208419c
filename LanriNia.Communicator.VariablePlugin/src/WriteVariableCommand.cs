/*
 * Inserts a stored variable's value, optionally followed by a space, into the active message
 * window through the document's display document. The dialog edits the variable name and the space
 * flag, and GetDetails shows the name with a note when the space is added.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using Resource = LanriNia.Communicator.VariablePlugin.Properties.Resource;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.VariablePlugin
{
    class WriteVariableCommand : PluginCommandClass<VariablePluginDocument>
    {
        public static string CommandID
        {
            get { return "{04149F7E-22DC-4f13-90BA-D3C502810854}"; }
        }

        public const string PropertyVariableName = "varName";
        /// <summary>
        /// Stored as True or False text by ShowDialog and read back as a bool, false when missing.
        /// </summary>
        private const string PropertySpace = "spaceProp";

        public WriteVariableCommand()
            : base(CommandID, Resource.WriteVariableCommandName, Resource.WriteVariableCommandInfo, Resource.VariablePluginMainGroup, Resource.VariabeleActionsSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string varName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool addSpace = GetPropertyValue(properties, PropertySpace, false);
            // An empty name, or a name with no stored variable, writes nothing and raises no
            // error; the lookup ignores case.
            if (!string.IsNullOrEmpty(varName))
            {
                GlobaleVariable var = Document.GetGlobalVariable(varName);
                if (var != null)
                {
                    string send = var.Value;
                    if (addSpace == true)
                    {
                        // With the flag set, a value of 42 is written as '42 '.
                        send = send + " ";
                    }
                    // The display document is the one passed in through the plugin's
                    // SetDisplayDocument.
                    DisplayDocument displayDocument = Document.DisplayDocument;
                    displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.SaveUndoStep();
                    displayDocument.Application.Tools.MessageWindowCollection.ActiveMessageWindow.Write(send, string.Empty, string.Empty);
                }
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            WriteVariableCommandDialog dialog = new WriteVariableCommandDialog();
            dialog.DialogText = Name;

            try
            {
                dialog.VariableName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
                dialog.AddSpace = GetPropertyValue(properties, PropertySpace, false);
            }
            catch (Exception ex)
            {
               
                ExceptionHandler.ShowException(ex);
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list is replaced by exactly these two properties; on cancel it is left
                // as it was.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyVariableName, dialog.VariableName));
                properties.Add(new PropertyClass(PropertySpace, dialog.AddSpace.ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string varName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool addSpace = GetPropertyValue(properties, PropertySpace, false);
            if(addSpace == true)
            {
                // For example, counter becomes 'counter, ' followed by the AddSpace resource text.
                varName = varName + ", " + Resource.AddSpace;
            }
            return varName;
        }
    }
}
