/*
 * A script command that only carries a remark text: its dialog edits the text, stored under
 * remarkText, and its details line shows it unchanged.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Dialogs;
using LanriNia.Communicator.VariablePlugin.Properties;
using Resource = LanriNia.Communicator.VariablePlugin.Properties.Resource;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.VariablePlugin
{
    class RemarkCommand : PluginCommandClass<VariablePluginDocument>
    {
        public static string CommandID
        {
            get { return "{23CFEBC2-E59C-4c92-93F8-9B6B8FE26849}"; }
        }

        public const string PropertyRemarkText = "remarkText";

        public RemarkCommand()
            : base(CommandID, Resource.RemarkCommandName, Resource.RemarkCommandInfo, Resource.VariablePluginMainGroup, Resource.SubGroupOther)
        {
            HasDialog = true;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            RemarkCommandDialog dialog = new RemarkCommandDialog();
            dialog.DialogText = Name;
            try
            {
                // A failure reading the stored remark is shown to the user, and the dialog still
                // opens with its remark left unset.
                dialog.Remark = GetPropertyValue(properties, PropertyRemarkText, string.Empty);
            }
            catch (Exception ex)
            {               
                ExceptionHandler.ShowException(ex);
            }
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the whole property list is replaced, so only remarkText remains; on cancel
                // the list is untouched and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(PropertyRemarkText , dialog.Remark));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Empty when the property is missing, so an unset remark shows no details.
            return GetPropertyValue(properties, PropertyRemarkText, string.Empty);
        }
    }
}
