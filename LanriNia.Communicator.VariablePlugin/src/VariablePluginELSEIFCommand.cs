/*
 * Defines a comparison command in the conditional-statements subgroup that compares two operands
 * with a chosen compareType and reports the outcome through ExecuteResult. ShowDialog edits both
 * operands and the comparison kind in an IFCommandDialog and, on OK, rewrites the property list,
 * saving the kind as its integer value. Execute passes the stored values to
 * Document.CompareVariables and keeps the boolean answer as text. GetDetails renders the condition
 * as readable text.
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
    public class VariablePluginElseifCommand : PluginCommandClass<VariablePluginDocument>
    {
        #region Properties
        public const string PropertyValueVar1 = "compVal1";
        public const string PropertyValueVar2 = "compVal2";
        public const string PropertyVariableCompareType = "compType";

        #endregion

        #region Constructors
        /// <summary>
        /// Fixed identifier handed to the base constructor together with the resource texts.
        /// </summary>
        public static string CommandID
        {
            get { return "{C71773D2-1BE1-4727-8542-20281CC01370}"; }
        }

        public VariablePluginElseifCommand() : base(CommandID, Resource.ELSEIFCommandName, Resource.ELSEIFCommandInfo, Resource.VariablePluginMainGroup, Resource.ConditionalStatementsSubGroup) { HasDialog = true; }

        #endregion

        #region Class methods

        public override void Execute(List<IProperty> properties)
        {
            var valalue1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);
            var value2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);
            // A missing comparison kind defaults to 0 cast to compareType.
            var type = (compareType) GetPropertyValue(properties, PropertyVariableCompareType, 0);
            // bool.ToString stores True or False as the command's ExecuteResult.
            ExecuteResult = (Document.CompareVariables(valalue1, value2, type)).ToString();
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            IFCommandDialog dialog = new IFCommandDialog();
            dialog.DialogText = Name;
            // Any exception while loading the stored values is shown to the user, and the dialog
            // still opens with whatever fields were set before it.
            try
            {
                dialog.Value1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);
                dialog.Value2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);
                dialog.CompareType = (compareType)GetPropertyValue(properties, PropertyVariableCompareType, 0);
            }
            catch (Exception e)
            {
                ExceptionHandler.ShowException(e);
            }

            // Cancel returns false and leaves the stored properties unchanged.
            if (dialog.ShowDialog() != DialogResult.OK)
                return false;

            // Clearing first leaves exactly three entries; the kind is written as an integer to
            // match the integer read back in Execute and GetDetails.
            properties.Clear();
            properties.Add(new PropertyClass(PropertyValueVar1, dialog.Value1));
            properties.Add(new PropertyClass(PropertyValueVar2, dialog.Value2));
            properties.Add(new PropertyClass(PropertyVariableCompareType, ((int)dialog.CompareType).ToString()));
            return true;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var valalue1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);
            var value2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);

            var type = (compareType) GetPropertyValue(properties, PropertyVariableCompareType, 0);

            string details = valalue1;
            switch (type)
            {
                case compareType.equals:         details = details + " ="; break;
                case compareType.lager:          details = details + " >"; break;
                case compareType.smaler:         details = details + " <"; break;
                case compareType.not:            details = details + " " + Resource.NotEqualTo; break;
                case compareType.biggerOrEqual:  details = details + " >="; break;
                case compareType.smallerOrEqual: details = details + " <="; break;
                // An unknown kind replaces the whole text, so the result reads error followed by
                // the second operand.
                default: details = "error";
                    break;
            }
            // An empty second operand is shown as two quote marks; for example, a with equals and
            // an empty second operand gives a = "".
            if(value2.Equals(""))
            {
                value2 = "\"\"";
            }

            details = details + " " + value2;

            return details;
        }
        #endregion
    }
}
