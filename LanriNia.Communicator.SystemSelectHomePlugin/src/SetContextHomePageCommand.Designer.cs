using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SystemSelectHomePlugin;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemSelectHomePlugin
{

    internal class SetContextHomePageCommand
        : PluginCommandClass<SystemSelectHomeDocument>
    {
        public const string DestinationContext = "DestinationContext";
        public const string SetTo = "SetToType";
        public const string SourcePath = "SourcePath";
        public const string SourceContext = "SourceContext";
        public const string SourceVariable = "SourceVariable";

        private static new string CommandID
        {
            get
            {
                return "{E5B43AC0-A797-4b26-9A35-26844FBA8A12}";
            }
        }

        public SetContextHomePageCommand() : base
        (
            CommandID,
            Properties.Resources.SetContextHomePageName,
            Properties.Resources.SetContextHomePageDescription,
            Properties.Resources.SubSystem,
            Properties.Resources.SystemSelectHomePluginName
        )
        {
            this.HasDialog = true;
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            string destinationContextName = GetPropertyValue(properties, DestinationContext, "");
            string setTo = GetPropertyValue(properties, SetTo, "");
            string sourcePath = GetPropertyValue(properties, SourcePath, "");
            string sourceContextName = GetPropertyValue(properties, SourceContext, "");
            string sourceVariableName = GetPropertyValue(properties, SourceVariable, "");

            SetContextHomePageDialog.SetToType setHomeToType = SetContextHomePageDialog.ParseSetToType(setTo);
            SetContextHomePageDialog setContextHomePageDialog = 
                new SetContextHomePageDialog((DisplayDocument)Document.DisplayDocument, destinationContextName, setHomeToType, sourcePath,  sourceContextName,  sourceVariableName);

            setContextHomePageDialog.DialogText = this.Name;

            if (setContextHomePageDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                destinationContextName = setContextHomePageDialog.DestinationContextName;
                setHomeToType = setContextHomePageDialog.SetHomeToType;
                sourcePath = setContextHomePageDialog.SourcePath;
                sourceContextName = setContextHomePageDialog.SourceContextName;
                sourceVariableName = setContextHomePageDialog.VariableName;
                properties.Add(new PropertyClass(DestinationContext, destinationContextName));
                properties.Add(new PropertyClass(SetTo, ((int)setHomeToType).ToString()));
                properties.Add(new PropertyClass(SourcePath, sourcePath));
                properties.Add(new PropertyClass(SourceContext, sourceContextName));
                properties.Add(new PropertyClass(SourceVariable, sourceVariableName));

                ContentContextCollection contentContextCollection = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;

                ContentContext destinationContext = contentContextCollection.GetOrAddByName(destinationContextName);
                if (setContextHomePageDialog.UseContextForSource)
                {
                    ContentContext sourceContext = contentContextCollection.GetOrAddByName(sourceContextName);
                }

                return true;
            }
            else
            {
                return false;
            }
        }

        public override void Execute(List<IProperty> properties)
        {
            string destinationContextName = GetPropertyValue(properties, DestinationContext, "");
            string setTo = GetPropertyValue(properties, SetTo, "");
            string sourcePath = GetPropertyValue(properties, SourcePath, "");
            string sourceContextName = GetPropertyValue(properties, SourceContext, "");
            string sourceVariableName = GetPropertyValue(properties, SourceVariable, "");

            SetContextHomePageDialog.SetToType setHomeToType = SetContextHomePageDialog.ParseSetToType(setTo);

            string homePageReference = "";
            ContentContextCollection contentContextCollection = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
            ContentContext destinationContext = contentContextCollection.GetOrAddByName(destinationContextName);
            if (setHomeToType == SetContextHomePageDialog.SetToType.Path)
            {
                if (!String.IsNullOrEmpty(sourcePath))
                {
                    try
                    {
                        homePageReference = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.Document.DisplayDocument.FileName), sourcePath));
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }
            else if (setHomeToType == SetContextHomePageDialog.SetToType.HomePage)
            {
                ContentContext sourceContext = contentContextCollection.GetOrAddByName(sourceContextName);
                homePageReference = sourceContext.GetHomePageReference();
            }
            else if (setHomeToType == SetContextHomePageDialog.SetToType.Variable)
            {
                IGlobalVariable foundVariable = this.Plugin.PluginHandler.GetGlobalVariable(sourceVariableName);
                if (foundVariable == null)
                    return;
                homePageReference = foundVariable.Value;
            }
            else
            {
                return;
            }


            if (destinationContext == null)
                return;
            
            destinationContext.HomePagePath = homePageReference;
            contentContextCollection.SaveContentContextByName(destinationContext.Name);

            ButtonTypeHandler buttonTypeHandler = this.Document.DisplayDocument.Application.Tools.ButtonTypeHandler;

            buttonTypeHandler.UpdateButtonsByType(CurrentHomePreviewButtonType.ButtonTypeID);
        }

        public override string GetDetails(List<IProperty> properties)
        {
            string destinationContextName = GetPropertyValue(properties, DestinationContext, "");
            ContentContext destinationContext = this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection.GetByName(destinationContextName);
            if (destinationContext != null && destinationContext.Name == this.Document.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection.Default.Name)
                return Properties.Resources.StandardPageSetSelection;
            else
                return Properties.Resources.PageSetSelection.Replace("%1", destinationContextName);
        }
    }

}
