/*
 * Defines the command that changes a variable by an operand using one of the AdjustType
 * operations. ShowDialog loads the name, operand and operation into a dialog and, on OK, rewrites
 * the property list with the edited choices, storing the operation as its integer value. Execute
 * reads the same three properties and hands them to Document.AdjustVariable. GetDetails renders
 * them as a short formula-like text. All three methods fall back to 1, cast to AdjustType, when no
 * operation is stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;

namespace LanriNia.Communicator.VariablePlugin
{
    class VariablePluginAdjustVariableCommand : PluginCommandClass<VariablePluginDocument>
    {
        public const string PropertyVariableName = "Variable Name";
        public const string PropertyVariableValue = "Variable Value";
        public const string PropertyAdjustType = "adjustType";

        /// <summary>
        /// Fixed identifier handed to the base constructor together with the resource texts.
        /// </summary>
        public static string CommandID
        {
            get { return "{12F6E1AF-3A7F-482e-9DF7-DB5181CF9030}"; }
        }

        public VariablePluginAdjustVariableCommand() : base(CommandID, 
                                                        Resource.AdjustVariableCommandName,
                                                        Resource.AdjustVariableCommandInfo,
                                                        Resource.VariablePluginMainGroup,
                                                        Resource.VariablePluginVariableGroup) 
                                                        { HasDialog = true; }

        public override void Execute(List<IProperty> properties)
        {
            var name = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            var val = GetPropertyValue(properties, PropertyVariableValue, string.Empty);
            // The operation is stored as an integer, and a missing entry becomes whichever
            // AdjustType member has the value 1.
            var adjtype = (AdjustType)GetPropertyValue(properties, PropertyAdjustType, 1);

             Document.AdjustVariable(name,val,adjtype);
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            AdjustVariableCommandDialog dialog = new AdjustVariableCommandDialog();
            dialog.DialogText = Name;
            // Any exception while loading the stored values is shown to the user, and the dialog
            // still opens with whatever fields were set before it.
            try
            {
                dialog.VariableName = GetPropertyValue(properties, PropertyVariableName, string.Empty);
                dialog.Adjustvalue = GetPropertyValue(properties, PropertyVariableValue, string.Empty);
                dialog.AdjustType = (AdjustType)GetPropertyValue(properties, PropertyAdjustType, 1);
                
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }

            // Cancel returns false and leaves the stored properties unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // Clearing first leaves exactly three entries; the operation is written as its integer
            // so the integer reads in Execute and GetDetails can cast it back.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyVariableName, dialog.VariableName));
            properties.Add(new PropertyClass(PropertyVariableValue, dialog.Adjustvalue));
            properties.Add(new PropertyClass(PropertyAdjustType, ((int)dialog.AdjustType).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var name = GetPropertyValue(properties, PropertyVariableName, string.Empty);
            var val = GetPropertyValue(properties, PropertyVariableValue, string.Empty);
            var adjtype = (AdjustType)GetPropertyValue(properties, PropertyAdjustType, 1);

            // Example: name total with Minus and operand 5 gives total - 5; an operation outside
            // the five listed cases leaves only the name and a trailing space.
            string detailsString = name + " ";

            if      (adjtype == AdjustType.Plus)     detailsString = detailsString + "+ " + val;
            else if (adjtype == AdjustType.Minus)    detailsString = detailsString + "- " + val;
            else if (adjtype == AdjustType.Multiply) detailsString = detailsString + "* " + val;
            else if (adjtype == AdjustType.Divide)   detailsString = detailsString + "/ " + val;
            else if (adjtype == AdjustType.Append)   detailsString = detailsString + Resource.AppendText + " " + val;
            return detailsString;
        }
    }
}
