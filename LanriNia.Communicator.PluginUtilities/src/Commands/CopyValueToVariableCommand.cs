/*
 * Base class for plug-in commands that store a value produced by a subclass in a named global
 * variable. Execute, ShowDialog and GetDetails each wrap the raw property list in a new
 * TProperties, and the variable name is read from and written to that wrapper. The dialog edits
 * only the variable name, and GetDetails puts that name into the summary text.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.Commands
{
    public abstract class CopyValueToVariableCommand<TDocument, TProperties> : PluginCommandClass<TDocument>
        where TProperties : CopyValueToVariableCommandProperties, new()
    {
        /// <summary>
        /// If this returns null, the variable is left as an empty string, because Execute clears it
        /// before calling this method.
        /// </summary>
        protected abstract string GetValueToCopy(TProperties properties);

        protected CopyValueToVariableCommand(string id, string name, string description, string groupName)
            : base(id, name, description, groupName)
        {
            // Marks the command as having a configuration dialog, which ShowDialog below provides.
            HasDialog = true;
        }

        protected CopyValueToVariableCommand(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
            HasDialog = true;
        }

        public sealed override void Execute(List<IProperty> propertiesList)
        {
            var properties = new TProperties { PropertyList = propertiesList };
            IGlobalVariable globalVariable = Plugin.PluginHandler.GetOrCreateGlobalVariable(properties.VariableName);
            globalVariable.Value = "";

            string valueFromV3 = GetValueToCopy(properties);
            if (valueFromV3 != null)
            {
                globalVariable.Value = valueFromV3;
            }
        }

        public sealed override bool ShowDialog(List<IProperty> propertyList)
        {
            var properties = new TProperties { PropertyList = propertyList };
            return ShowDialog(properties);
        }

        public virtual bool ShowDialog(TProperties properties)
        {
            // The dialog starts with the variable name currently stored in the properties.
            var dialog = new CopyToVariableDialog(properties.VariableName) { Name = Name };
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The edited name is written back only on OK; any other result returns false and
                // leaves the properties unchanged.
                properties.VariableName = dialog.VariableName;
                return true;
            }
            return false;
        }

        public sealed override string GetDetails(List<IProperty> properties)
        {
            return GetDetails(new TProperties { PropertyList = properties });
        }

        protected virtual string GetDetails(TProperties properties)
        {
            return String.Format(Resources.CopyValueToPropertyCommandDetails, properties.VariableName);
        }
    }
}
