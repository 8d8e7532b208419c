/*
 * Command that types a stored global variable's value, optionally followed by a space, into the
 * previously active window. It stores its settings as a property list with a name key and a space
 * key. ShowDialog edits the list through WriteVariableCommandDialog, Execute looks up the variable
 * on the plugin document and sends its text, and GetDetails summarises the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.VariablePlugin
{
    class SendVariableTextCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Constants
        static private string CommandID
        {
            get { return "{86B079DD-2690-4bb6-A625-CD280E030633}"; }
        }
        private const string PropertyVariableName = "varName";
        /// <summary>
        /// The key for the trailing-space flag; ShowDialog, Execute and GetDetails must all use
        /// this same string.
        /// </summary>
        private const string PropertySpace = "spaceProp";
        
        #endregion

        #region Constructor
        /// <summary>
        /// The name resource is passed both as the command name and as its description text.
        /// </summary>
        public SendVariableTextCommand()
            : base(CommandID, LanriNia.Communicator.VariablePlugin.Properties.Resource.SendVariableTextCommandName, 
            LanriNia.Communicator.VariablePlugin.Properties.Resource.SendVariableTextCommandName, LanriNia.Communicator.VariablePlugin.Properties.Resource.VariablePluginMainGroup,
            LanriNia.Communicator.VariablePlugin.Properties.Resource.VariabeleActionsSubGroup)
        {
            base.HasDialog = true;
        }
        #endregion
        
        #region methods
        public override void Execute(List<IProperty> properties)
        {
            string varName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool space = base.GetPropertyValue(properties, PropertySpace, false);
            // An empty name or an unknown variable sends nothing.
            if (!string.IsNullOrEmpty(varName))
            {
                GlobaleVariable globalVar = base.Document.GetGlobalVariable(varName);
                if (globalVar != null)
                {
                    string varValue = globalVar.Value;                    
                    // With value "Hello" and the space flag set, "Hello " is sent.
                    if (space)
                        varValue += " "; 
                    // The previous window is activated before TextSender.Send is called.
                    base.Document.DisplayDocument.Application.Tools.Window.ActivatePrevious();
                    TextSender.Send(varValue, base.Document.DisplayDocument, true);
                }
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The values are assigned before ShowDialog because this dialog copies them into its
            // controls only on Load.
            WriteVariableCommandDialog dlg = new WriteVariableCommandDialog();
            dlg.DialogText = base.Name;
            try
            {
                dlg.VariableName = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
                dlg.AddSpace = base.GetPropertyValue(properties, PropertySpace, false);
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }
            // After OK, the dialog's properties hold the values copied when OK was clicked; the
            // list is then rebuilt with the two entries, the flag written as "True" or "False".
            if (dlg.ShowDialog() != DialogResult.OK)
                return false;
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableName, dlg.VariableName));
            properties.Add(new PropertyClass(PropertySpace, dlg.AddSpace.ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Unlike the sibling commands, the summary starts with the bare variable name and has
            // no command prefix; for example "greeting, <AddSpace>".
            string result = base.GetPropertyValue(properties, PropertyVariableName, string.Empty);
            bool space = base.GetPropertyValue(properties, PropertySpace, false);
            if (space)
                result += ", " + LanriNia.Communicator.VariablePlugin.Properties.Resource.AddSpace;
            return result; 
        } 
        #endregion
    }
}
