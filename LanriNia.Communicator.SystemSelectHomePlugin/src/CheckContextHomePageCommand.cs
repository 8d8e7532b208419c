using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Resources = LanriNia.Communicator.SystemSelectHomePlugin.Properties.Resources;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    /// <summary>
    /// Checks whether a content context's home page is a given page set file, or the home page of
    /// another context, and puts "True" or "False" into the named variable.
    /// </summary>
    internal class CheckContextHomePageCommand : PluginCommandClass<SystemSelectHomeDocument>
    {
        public const string CheckForContext = "CheckForContext";
        public const string CheckAgainst = "CheckAgainstType";
        public const string SourcePath = "SourcePath";
        public const string SourceContext = "SourceContext";
        public const string ResultVariable = "ResultVariable";

        public CheckContextHomePageCommand()
            : base("{B7D35A19-0C4E-4F82-9E61-3A8F27C5D0B4}", Resources.CheckContextHomePageName, Resources.CheckContextHomePageDescription, Resources.SubSystem, Resources.SystemSelectHomePluginName)
        {
            HasDialog = true;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new CheckContextHomePageDialog(Document.DisplayDocument, GetPropertyValue(properties, CheckForContext, ""),
                CheckContextHomePageDialog.ParseCheckAgainstType(GetPropertyValue(properties, CheckAgainst, "")),
                GetPropertyValue(properties, SourcePath, ""), GetPropertyValue(properties, SourceContext, ""), GetPropertyValue(properties, ResultVariable, ""));
            dialog.DialogText = Name;
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return false;
            }

            properties.Clear();
            properties.Add(new PropertyClass(CheckForContext, dialog.CheckForContextName));
            properties.Add(new PropertyClass(CheckAgainst, dialog.CheckAgainst.ToString()));
            properties.Add(new PropertyClass(SourcePath, dialog.CheckAgainstPath));
            properties.Add(new PropertyClass(SourceContext, dialog.CheckAgainstContext));
            properties.Add(new PropertyClass(ResultVariable, dialog.VariableName));
            return true;
        }

        /// <summary>
        /// A relative path is taken from the folder of the open page set, as SetContextHomePageCommand
        /// takes it; paths compare without regard to case.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            ContentContextCollection contexts = Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            string home = contexts.GetOrAddByName(GetPropertyValue(properties, CheckForContext, "")).GetHomePageReference();
            string other;
            switch (CheckContextHomePageDialog.ParseCheckAgainstType(GetPropertyValue(properties, CheckAgainst, "")))
            {
                case CheckContextHomePageDialog.CheckAgainstType.Path:
                    string path = GetPropertyValue(properties, SourcePath, "");
                    other = string.IsNullOrEmpty(path) ? path : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Document.DisplayDocument.FileName), path));
                    break;
                case CheckContextHomePageDialog.CheckAgainstType.HomePage:
                    other = contexts.GetOrAddByName(GetPropertyValue(properties, SourceContext, "")).GetHomePageReference();
                    break;
                default:
                    return;
            }

            bool same = string.Equals(home ?? "", other ?? "", StringComparison.OrdinalIgnoreCase);
            Plugin.PluginHandler.GetOrCreateGlobalVariable(GetPropertyValue(properties, ResultVariable, "")).Value = same.ToString();
        }
    }
}
