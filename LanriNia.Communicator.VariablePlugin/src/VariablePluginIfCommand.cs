/*
 * Script condition command: Execute compares the compVal1 and compVal2 properties with the
 * compType comparison through the shared document and stores True or False as text in
 * ExecuteResult. The dialog edits the three properties, and GetDetails renders them as a readable
 * condition such as count >= 3.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Properties;
using Resource = LanriNia.Communicator.VariablePlugin.Properties.Resource;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.VariablePlugin
{
    public class VariablePluginIfCommand : PluginCommandClass<VariablePluginDocument>
    {
        public static String CommandID
        {
            get { return "{86855154-6202-4f45-B6A6-7114F8B354A7}"; }
        }

        /// <summary>
        /// These names match the parameters ConvertCommand writes for converted If and ElseIf
        /// lines.
        /// </summary>
        public const String PropertyValueVar1 = "compVal1";
        public const String PropertyValueVar2 = "compVal2";
        public const String PropertyVariableCompareType = "compType";

        public VariablePluginIfCommand()
            : base(CommandID, Resource.IFCommandName, Resource.IFCommandInfo, Resource.VariablePluginMainGroup, Resource.ConditionalStatementsSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            string var1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);
            string var2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);
            // compType is read as an integer and cast; a value outside compareType still casts
            // without error.
            compareType compType = (compareType)GetPropertyValue(properties, PropertyVariableCompareType, 0);

            // Boolean.ToString gives True or False.
            ExecuteResult = Document.CompareVariables(var1, var2, compType).ToString();
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            IFCommandDialog dialog = new IFCommandDialog();
            dialog.DialogText = Name;

            try
            {
                dialog.Value1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);               
                dialog.Value2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);
                // If a read throws, the error is shown and the dialog opens with only the fields
                // read before the throw filled in.
                dialog.CompareType = (compareType)GetPropertyValue(properties, PropertyVariableCompareType, 0);
            }
            catch (Exception ex)
            {          
                ExceptionHandler.ShowException(ex);
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list is replaced by exactly these three properties, with the compare
                // type as integer text, e.g. '4' for biggerOrEqual.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyValueVar1,dialog.Value1));
                properties.Add(new PropertyClass(PropertyValueVar2,dialog.Value2));
                properties.Add(new PropertyClass(PropertyVariableCompareType, ((int)dialog.CompareType).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string var1 = GetPropertyValue(properties, PropertyValueVar1, string.Empty);
            string var2 = GetPropertyValue(properties, PropertyValueVar2, string.Empty);
            compareType compType = (compareType)GetPropertyValue(properties, PropertyVariableCompareType, 0);

            //COMPARE TYPES: equals, not, lager, smaler,..compareType
            string returnText = var1;
            // Builds 'var1 operator var2'; the not case uses a resource text rather than a symbol.
            switch (compType)
            {
                case compareType.equals:
                    returnText = returnText + " " + "=";
                    break;
                case compareType.lager:
                    returnText = returnText + " " + ">";
                    break;
                case compareType.smaler:
                    returnText = returnText + " " + "<";
                    break;
                case compareType.not:
                    returnText = returnText + " " + Resource.NotEqualTo;
                    break;
                case compareType.smallerOrEqual:
                    returnText = returnText + " " + "<=";
                    break;
                case compareType.biggerOrEqual:
                    returnText = returnText + " " + ">=";
                    break;
                default:
                    // An unknown type discards var1, so the result is error followed by var2.
                    returnText = "error";
                    break;
            }
            // An empty right operand is shown as two quotes, e.g. name = "" for an equals test
            // against nothing.
            if (var2.Equals(""))
            {
                var2 = "\"\"";
            }
            returnText = returnText + " " + var2;
            return returnText;
        }
    }
}
