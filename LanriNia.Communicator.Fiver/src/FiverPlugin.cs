/*
 * Plugin entry point that owns the single Executor shared by all of its parts. The constructor
 * registers one command, the item and status button types and the two victory page properties, and
 * points each of them back to this plugin as both Plugin and Document. Page notifications refresh
 * the board or drop its bindings. ConvertCommand maps older script command names onto the new
 * command and button types.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Fiver.Properties;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Fiver.PluginProperties;

namespace LanriNia.Communicator.Fiver
{
    public class FiverPlugin : PluginClass
    {
        /// <summary>
        /// One executor per plugin instance, so every button and command of this plugin works on
        /// the same board.
        /// </summary>
        private Executor executor = new Executor();

        #region Constructors

        public FiverPlugin()
            : base()
        {
            this.ID = "{1FB06101-C734-4eb9-A614-B720DD04EAAF}";
            this.Name = FiverResources.FiverPluginName;
            this.Description = FiverResources.PluginDescription;

            //For each command type, create an instance of the class and add it to the Commands-collection
            Commands.Add(new SelectFiverItemCommand());
            // The wiring loops visit everything in each collection, so anything added before them
            // also gets its Plugin and Document set.
            foreach (PluginCommandClass<FiverPlugin> command in Commands)
            {
                command.Plugin = this;
                command.Document = this;
            }

            //For each button type, create an instance of the class and add it to the ButtonTypes-collection
            ButtonTypes.Add(new FiverItemButtonType());
            ButtonTypes.Add(new FiverStatusButtonType());
            foreach (PluginButtonTypeClass<FiverPlugin> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
                buttonType.Document = this;
            }

            //For each Plugin property, create an instance of the class and add it to the PluginProperties-collection
            PluginProperties.Add(new PropertyVictoryPage());
            PluginProperties.Add(new PropertyVictoryPopupPage());
            foreach (PluginPropertyClass<FiverPlugin> pluginProperty in PluginProperties)
            {
                pluginProperty.Plugin = this;
                pluginProperty.Document = this;
            }
            
        }

		#endregion

		#region Properties

        public Executor Executor
        {
            get { return executor; }
        }
        
        #endregion

        #region Overrides

        public override string PluginPropertiesText
        {
            get { return FiverResources.PluginPropertiesText; }
        }

        /// <summary>
        /// Passes the document to the executor as well, which it needs in order to find buttons and
        /// navigate.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            executor.DisplayDocument = displayDocument;
        }

        /// <summary>
        /// On page or popup open, an already initialized board redraws all its cells and status
        /// buttons, and UpdateAll can throw if a cell has no button. On page close, the bindings
        /// and flags are reset, so the next page starts a fresh board.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            //Handle the notifications that this Plugin is interested in
            switch (notifyID)
            {
                case (int)NotifyConstants.PostPageOpen:
                    {
                        if (executor.IsInitialized)
                        {
                            executor.UpdateAll();
                        }
                        break;
                    }
                case (int)NotifyConstants.PostPopupPageOpen:
                    {
                        if (executor.IsInitialized)
                        {
                            executor.UpdateAll();
                        }
                        break;
                    }
                case (int)NotifyConstants.PageClose:
                    {
                        if (executor.IsInitialized || executor.InitializeFailed)
                        {
                            executor.RemoveAll();
                        }
                        break;
                    }   
            }
        }

        /// <summary>
        /// Reports whether the dialog was confirmed with OK; any other result returns false.
        /// </summary>
        public override bool ShowPropertySettingsDialog(
            ref List<PluginPropertyValue> propertiesPage,
            ref List<PluginPropertyValue> propertiesDisplay,
            ref List<PluginPropertyValue> propertiesAllPages)
        {
            FiverPluginPropertiesDialog dialog = new FiverPluginPropertiesDialog(
                DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Command names are compared case-insensitively. Returning true means this plugin handled
        /// the line, and false passes the line on.
        /// </summary>
        public override bool ConvertCommand(string line)
        {
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string commandName = parser.GetCommand();

            Version3CommandConverter commandConverter = DisplayDocument.Application.Tools.CommandConverter;
            // The old initialize command is consumed and produces nothing, because the item button
            // type now initializes the board.
            if (string.Compare(commandName, "Fiver.InitializeFiver", true) == 0)
            {
                // Remove
                return true;
            }
            else if (string.Compare(commandName, "Fiver.AddBoardObject", true) == 0)
            {
                // Only the plugin source registers the button. Other sources still count the line
                // as handled but do nothing with it.
                switch(commandConverter.Source)
                {
                    // New button
                    case CommandConverterSource.vcsPlugin:
                    {
                        ((IVersion3CommandConverter)commandConverter).RegisterCommandToButtonType(parser.GetStringParameter(0), FiverItemButtonType.ButtonTypeID, true);
                        break;
                    }
                }

                return true;
            }
            else if (string.Compare(commandName, "Fiver.OnBoardClick", true) == 0)
            {
                // Only a button execution line is turned into the select command.
                switch(commandConverter.Source)
                {
                    // "Execution" button
                    case CommandConverterSource.vcsButtonExecutionCommand:
                    {
                        ((IVersion3CommandConverter)commandConverter).AddCommand(SelectFiverItemCommand.CommandID);
                        break;
                    }
                }

                return true;
            }
            else if (string.Compare(commandName, "Fiver.AddStatusButton", true) == 0)
            {
                switch(commandConverter.Source)
                {
                    // New button
                    case CommandConverterSource.vcsPlugin:
                    {
                        ((IVersion3CommandConverter)commandConverter).RegisterCommandToButtonType(parser.GetStringParameter(0), FiverStatusButtonType.ButtonTypeID, false);
                        break;
                    }
                }
                
                return true;
            }
            else
            {
                // Unknown command names are left for others to convert.
                return false;
            }
        }
        #endregion
    }
}
