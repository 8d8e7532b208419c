/*
 * Registers the page-set selection commands and button types with the host. It gives all of them
 * one shared SystemViewSelectDocument and keeps that document's display document current. Host
 * notifications drive resets. A change of active user, or a switch of user, drops the document's
 * collections. A user-library update rebuilds only the user's own display collection and redraws
 * every button of this plugin.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    public enum PageSetSourceType
    { 
        Folder,
        Category
    }

    public class SystemViewSelectPlugin : PluginClass
    {
        private const int ActiveUserChangedNotifyId = 2;
        private const int UserLibraryUpdatedNotifyId = 27;

        private SystemViewSelectDocument _systemViewSelectDocument = new SystemViewSelectDocument();

        public SystemViewSelectPlugin()
        {
            ID = "{554475D1-F0AE-4d7b-80E9-EFBD47588D7E}";
			Name = Properties.SVSResources.PluginName;
			Description = Properties.SVSResources.PluginDescription;
            DefaultVisible = false;
            _systemViewSelectDocument.Plugin = this;
            Commands.Add( new GoToDisplayNameCommand() );
			Commands.Add( new SelectReadyMadeCommand() );
            Commands.Add(new ScrollCategoryUpCommand());
            Commands.Add(new ScrollCategoryCommand());
            Commands.Add(new ScrollCategoryDownCommand());
            Commands.Add(new SetSelectedPageSetListCommand());
            Commands.Add(new SetHomePageFromReadyMadeCommand());
            Commands.Add(new OpenSelectedPaperBasedPageSetCommand());

			Commands.Add( new SelectPageSetCommand() );
			Commands.Add( new GetSelectedPageSetsCountCommand() );

            // Each command must derive from PluginCommandClass<SystemViewSelectDocument>,
            // otherwise this cast throws. All of them share the single document instance, so their
            // scroll and selection state is shared.
            foreach (PluginCommandClass<SystemViewSelectDocument> cmd in Commands)
            {
                cmd.Plugin = this;
                cmd.Document = _systemViewSelectDocument;
            }

            ButtonTypes.Add( new ReadyMadeImagePreviewButtonType() );
            ButtonTypes.Add( new ReadyMadeNameButtonType() );
            ButtonTypes.Add( new ReadyMadeSelectedButtonType() );
            ButtonTypes.Add( new ReadyMadeBackgroundFrameButtonType() );
            ButtonTypes.Add( new ReadyMadeSelectedHomePageButtonType() );
            ButtonTypes.Add( new ScrollCategoryButtonType() );
            ButtonTypes.Add( new ScrollCategoryMoreButtonType() );
            ButtonTypes.Add( new ScrollCategoryUpButtonType() );
            ButtonTypes.Add( new ScrollCategoryDownButtonType() );

            // Button types are wired to the same document as the commands, so one document serves
            // both.
            foreach (PluginButtonTypeClass<SystemViewSelectDocument> bt in ButtonTypes)
            {
                bt.Plugin = this;
                bt.Document = _systemViewSelectDocument;
            }
        }
        
        public SystemViewSelectDocument SystemViewSelectDocument
        {
            get
            {
                return _systemViewSelectDocument;
            }
        }

        /// <summary>
        /// Only forwards the display document. Initialize on the document is not called here.
        /// </summary>
        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            _systemViewSelectDocument.DisplayDocument = displayDocument;
        }
        
        public override void Notify(int notifyID, string extraInformation)
        {
			// The active-user reset only clears collections. Buttons are not redrawn here, unlike
			// the library-update branch below.
			if( notifyID == ActiveUserChangedNotifyId
	            && _systemViewSelectDocument != null )
			{
				_systemViewSelectDocument.Reset();
			}
			// Rebuilds MyDisplays from the current user's display folder, then redraws buttons so
			// their counts and scroll limits reflect the new contents.
			if( notifyID == UserLibraryUpdatedNotifyId)
			{
				_systemViewSelectDocument.ResetMyPageSets();
				UpdateButtons();
			}
        }

		/// <summary>
		/// Needs DisplayDocument to be set, since the button handler is reached through its
		/// application.
		/// </summary>
		public void UpdateButtons()
		{
			ButtonTypeHandler handler = DisplayDocument.Application.Tools.ButtonTypeHandler;

			foreach (PluginButtonTypeClass<SystemViewSelectDocument> pluginButtonType in ButtonTypes)
			{
				handler.UpdateButtonsByType(pluginButtonType.ID );
			}
		}
        
        public override void PrepareSwitchUser()
        {
			_systemViewSelectDocument.Reset();
		}
	}
}
