/*
 * Holds the state behind the page-set selection buttons: which page-set collections each button
 * lists and how far each button list is scrolled. The owning plugin hands it the display document
 * and calls Initialize to build one collection per ready-made category. Buttons name their source
 * through parameters, either a category number or a folder path.
 * GetReadyMadeCollectionFromButtonType turns those parameters into a collection. Folder
 * collections go into a static cache keyed by full path, shared by every instance until Reset
 * clears it. Scroll offsets are stored per display file, active page and source, so each page
 * keeps its own position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Controls;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
	/// <summary>
	/// Summary description for SystemViewSelectDocument.
	/// </summary>
	public class SystemViewSelectDocument : IContentContextCollectionProvider
	{
		// KEEP THIS EQUAL TO ONE MORE THAN THE HIGHEST ENUM VALUE!
		public const int CategoryCount = 10;
		public const int ScrollButtonCount = 4;

		/// <summary>
		/// Starts on the TextCommunication category. Every category collection stays null until
		/// Initialize runs with a display document set.
		/// </summary>
		public SystemViewSelectDocument()
		{
            _displayDocument = null;
			this._category = ReadyMadeCategory.TextCommunication;

			this._textCommunication = null;
			this._symbolCommunication = null;
			this._keyboards = null;
			this._email = null;
			this._textMessaging = null;
			this._games = null;
			this._misc = null;
			this._myDisplays = null;
			this._telecommunication = null;
			this._paper = null;

			_openedPaperBasedPageSetPath = String.Empty;
		}

		/// <summary>
		/// Drops the display document reference when the object is finalized.
		/// </summary>
		~SystemViewSelectDocument()
		{
			ReleaseObjects();
		}

		/// <summary>
		/// Dictionary key for scroll state. It combines the display file, the page name and either
		/// a folder path or a category. A folder key leaves the category at its default
		/// (TextCommunication). A category key leaves the path null.
		/// </summary>
		private class ScrollInfoKey
		{
			private readonly string _pageSetPath;
			private readonly string _pageName;
			private readonly string _sourcePath;
			private readonly ReadyMadeCategory _sourceCategory;

			public ScrollInfoKey( string pageSetPath, string pageIndex, string sourcePath )
			{
				_pageSetPath = pageSetPath;
				_pageName = pageIndex;
				_sourcePath = sourcePath;
			}

			public ScrollInfoKey(string pageSetPath, string pageIndex, ReadyMadeCategory sourceCategory)
			{
				_pageSetPath = pageSetPath;
				_pageName = pageIndex;
				_sourceCategory = sourceCategory;
			}

			#region Equality Members

			public bool Equals( ScrollInfoKey other )
			{
				if( ReferenceEquals( null, other ) )
				{
					return false;
				}
				if( ReferenceEquals( this, other ) )
				{
					return true;
				}
				// All four fields take part, so a folder key with a null path and a category key
				// differ only by their category.
				return Equals( other._pageSetPath, _pageSetPath ) &&
					Equals( other._pageName, _pageName ) &&
					Equals( other._sourcePath, _sourcePath ) &&
					Equals( other._sourceCategory, _sourceCategory );
			}

			public override bool Equals( object obj )
			{
				return Equals( obj as ScrollInfoKey );
			}

			public override int GetHashCode()
			{
				// Unchecked lets the multiply-and-xor wrap on overflow instead of throwing. Null
				// strings add 0.
				unchecked
				{
					int result = ( _pageSetPath != null ? _pageSetPath.GetHashCode() : 0 );
					result = ( result*397 ) ^ ( _pageName != null ? _pageName.GetHashCode() : 0 );
					result = ( result*397 ) ^ ( _sourcePath != null ? _sourcePath.GetHashCode() : 0 );
					result = ( result*397 ) ^ _sourceCategory.GetHashCode();
					return result;
				}
			}

			#endregion
		}

		/// <summary>
		/// Two positions per button source. ScrollOffset counts button pages. ScrollBarScrollOffset
		/// counts scroll-bar steps, each step being ScrollButtonCount button pages (see
		/// GetMaxScrollBarScrollValue).
		/// </summary>
		private class ScrollInfo
		{
			private int _scrollOffset;
			private int _scrollBarScrollOffset;

			public int ScrollBarScrollOffset
			{
				get { return _scrollBarScrollOffset; }
				set { _scrollBarScrollOffset = value; }
			}

			public int ScrollOffset
			{
				get { return _scrollOffset; }
				set { _scrollOffset = value; }
			}
		}

		private readonly Dictionary<ScrollInfoKey, ScrollInfo> _scrollInfos = new Dictionary<ScrollInfoKey, ScrollInfo>();
		/// <summary>
		/// Static, so every document instance and every button naming the same folder share one
		/// collection per normalized path.
		/// </summary>
		private static readonly Dictionary<string, ReadyMadeCollection> ReadyMadeCollections = new Dictionary<string, ReadyMadeCollection>();

		#region Public Properties

		public IContentContextCollection ContentContextCollection
		{
			get
			{
				return DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
			}
		}

		public SystemViewSelectPlugin Plugin
		{
			get { return _plugin; }

			set { _plugin = value; }
		}

		public string OpenedPaperBasedPageSetPath
		{
			get { return _openedPaperBasedPageSetPath; }
			set { _openedPaperBasedPageSetPath = value; }
		}
        
		#endregion

		private ReadyMadeCollection GetReadyMadeCollectionForDirectory(string path)
		{
			path = Environment.ExpandEnvironmentVariables( path );

			//
			// This document may have a different working directory than the main application
			// and a relative path may be specified instead of an absolute path.
			//
			if( !Path.IsPathRooted( path ) )
			{
				// Relative paths are resolved against the folder of the open display file, not the
				// process working directory. This needs DisplayDocument to be set.
				path = Path.Combine( Path.GetDirectoryName( DisplayDocument.FileName ), path );
			}

			//
			// Normalize the complete path so that equal directories share one cached collection.
			//
			path = Path.GetFullPath( path );

			// A missing folder gives the shared empty collection and is not cached, so a folder
			// created later is picked up on the next call.
			if( !Directory.Exists( path ) )
			{
				return ReadyMadeCollection.Empty;
			}

			ReadyMadeCollection collection;
			if( !ReadyMadeCollections.TryGetValue( path, out collection ) )
			{
				collection = new ReadyMadeCollection(this, path );
				ReadyMadeCollections.Add( path, collection );
			}

			return collection;
		}

		private ReadyMadeCollection GetReadyMadeCollectionForCategory( ReadyMadeCategory category )
		{
			// The result is not used. An integer outside the enum reaches the default branch below
			// and gets null.
			ValidateCategory( category );
			switch( category )
			{
				case ReadyMadeCategory.TextCommunication:
					return _textCommunication;

				case ReadyMadeCategory.SymbolCommunication:
					return _symbolCommunication;

				case ReadyMadeCategory.Keyboard:
					return _keyboards;

				case ReadyMadeCategory.Email:
					return _email;

				case ReadyMadeCategory.TextMessaging:
					return _textMessaging;

				case ReadyMadeCategory.Games:
					return _games;

				case ReadyMadeCategory.Misc:
					return _misc;

				case ReadyMadeCategory.MyDisplays:
					return _myDisplays;
                    
				case ReadyMadeCategory.Telecommunication:
					return _telecommunication;

				case ReadyMadeCategory.Paper:
					return _paper;

				default:
					return null;
			}
		}

		#region Button Position Methods

		/// <summary>
		/// These four accessors create a scroll entry on first use through
		/// GetScrollInfoFromButtonType. A read on a new source therefore returns 0.
		/// </summary>
		public int GetScrollBarScrollOffsetFromButtonType( IButtonType button )
		{
			return GetScrollInfoFromButtonType( button ).ScrollBarScrollOffset;
		}

		public void SetScrollBarScrollOffset( IButtonType buttonType, int scrollBarScrollOffset )
		{
			GetScrollInfoFromButtonType( buttonType ).ScrollBarScrollOffset = scrollBarScrollOffset;
		}

		public int GetScrollValueOffsetFromButtonType( IButtonType buttonType )
		{
			return GetScrollInfoFromButtonType( buttonType ).ScrollOffset;
		}

		public void SetScrollValueOffsetFromButtonType( IButtonType buttonType, int scrollValueOffset )
		{
			GetScrollInfoFromButtonType( buttonType ).ScrollOffset = scrollValueOffset;
		}

		/// <summary>
		/// The key uses the current display file and its active page, so the same button on
		/// different pages keeps separate offsets.
		/// </summary>
		private ScrollInfo GetScrollInfoFromButtonType( IButtonType buttonType )
		{
			string pageSetPath = DisplayDocument.FileName;
			string pageIndex = DisplayDocument.Display.ActivePage.Name;
			PageSetSourceType pageSetSourceType = GetSourceTypeFromButtonType( buttonType );
			switch( pageSetSourceType )
			{
				case PageSetSourceType.Category:
					var category = GetCategoryFromButtonType( buttonType );
					return GetScrollInfoInternal( new ScrollInfoKey( pageSetPath, pageIndex, category ) );

				case PageSetSourceType.Folder:
					string pageSetsDirectory = GetPageSetsDirectoryFromButtonType( buttonType );
					return GetScrollInfoInternal( new ScrollInfoKey( pageSetPath, pageIndex, pageSetsDirectory ) );

				default:
					// Neither defined source type reaches this branch. A value outside them gets
					// an object that is not stored, so offsets set on it are not kept.
					return new ScrollInfo();
			}
		}
        
		#endregion Button Position Methods

		#region Public Interface Methods

		/// <summary>
		/// Creates the ready-made collection of every category when a display document is set.
		/// </summary>
		public void Initialize()
		{
			// Without a display document nothing is built and IsInitialized stays false. Category
			// lookups then return null, and GetMaxScrollValue treats null as 0.
			if( _displayDocument != null )
			{
				var applicationPaths = _displayDocument.Application.ApplicationPaths;
				_textCommunication = new ReadyMadeCollection(
					this,
					applicationPaths.ReadyMadeTextCommunicationPath,
					ReadyMadeCategory.TextCommunication );
				_symbolCommunication =
					new ReadyMadeCollection(
						this,
						applicationPaths.ReadyMadeSymbolCommunicationPath,
						ReadyMadeCategory.SymbolCommunication );
				_keyboards = new ReadyMadeCollection( this, applicationPaths.ReadyMadeKeyboardsPath, ReadyMadeCategory.Keyboard );
				_email = new ReadyMadeCollection( this, applicationPaths.ReadyMadeEmailPath, ReadyMadeCategory.Email );
				_textMessaging = new ReadyMadeCollection(
					this,
					applicationPaths.ReadyMadeTextMessagingPath,
					ReadyMadeCategory.TextMessaging );
				_games = new ReadyMadeCollection( this, applicationPaths.ReadyMadeGamesPath, ReadyMadeCategory.Games );
				_misc = new ReadyMadeCollection( this, applicationPaths.ReadyMadeMiscPath, ReadyMadeCategory.Misc );
				// MyDisplays is read from the active user's display folder, not from the
				// application's ready-made paths. ResetMyPageSets rebuilds it in the same way.
				_myDisplays = new ReadyMadeCollection(
					this,
					_displayDocument.Application.ActiveUser.GetFolder( UserFolder.Displays ),
					ReadyMadeCategory.MyDisplays );
				_telecommunication = new ReadyMadeCollection(
					this,
					applicationPaths.ReadyMadeTelecommunicationPath,
					ReadyMadeCategory.Telecommunication );
				_paper = new ReadyMadeCollection( this, applicationPaths.ReadyMadePaperPath, ReadyMadeCategory.Paper );
					
				_isInitialized = true;
			}
		}
        
		/// <summary>
		/// Drops every category collection and also empties the static folder cache shared by all
		/// instances. Initialize must run again before category lookups return collections. Scroll
		/// offsets are left as they are.
		/// </summary>
		public void Reset()
		{
			_isInitialized = false;

			//Clear Collections
			_textCommunication = null;
			_symbolCommunication = null;
			_keyboards = null;
			_email = null;
			_textMessaging = null;
			_games = null;
			_misc = null;
			_myDisplays = null;
			_telecommunication = null;
			_paper = null;
			ReadyMadeCollections.Clear();
		}

		/// <summary>
		/// Needs DisplayDocument and its active user to be set.
		/// </summary>
		public void ResetMyPageSets()
		{
			//Update This one because _myDisplays is created on Initialize and we want to update the collection when the application is changed.
			_myDisplays = new ReadyMadeCollection(
				this,
				_displayDocument.Application.ActiveUser.GetFolder( UserFolder.Displays ),
				ReadyMadeCategory.MyDisplays );
		}
        #endregion
        
        public ReadyMadeCategory Category
        {
            get
            {
                return _category;
            }
            set
            {
                _category = value;
            }
        }
        
        public DisplayDocument DisplayDocument
        {
            get
            {
                return _displayDocument;
            }
            set
            {
                _displayDocument = value;
            }
        }
        
        public enum ReadyMadeCategory
        {
            TextCommunication,
            SymbolCommunication,
            Keyboard,
            Email,
            TextMessaging,
            Games,
            Misc,
            MyDisplays,
	        Telecommunication,
	        Paper
        };
        
		public bool IsInitialized => _isInitialized;

		public void ReleaseObjects()
        {
			DisplayDocument = null;
        }

		/// <summary>
		/// Returns the highest button-page index. Example: 10 items with 4 buttons per page gives
		/// (10-1)/4 = 2, so pages 0 to 2. Exactly 8 items gives 7/4 = 1. A null or empty
		/// collection, or a non-positive page size, gives 0.
		/// </summary>
		public int GetMaxScrollValue(ReadyMadeCollection collection, int buttonsPerPage)
		{
			if(buttonsPerPage <= 0)
				return 0;
			if(collection == null)
				return 0;
			
			int nCount = collection.Count;
			if(nCount <= 0)
				return 0;
			
			int nMaxScroll = (nCount - 1)/buttonsPerPage;
			return nMaxScroll;
		}

		public int GetMaxScrollBarScrollValue(ReadyMadeCollection collection, int buttonsPerPage)
		{
			int maxScrollBarScrollValue = GetMaxScrollValue(collection, buttonsPerPage);
			if( maxScrollBarScrollValue <= 0 )
			{
				return 0;
			}
			// Integer division by ScrollButtonCount (4). Example: 10 items at 1 per page gives a
			// max scroll of 9, and 9/4 = 2 scroll-bar steps. A max scroll of 3 gives 0.
			int nScrollable = maxScrollBarScrollValue / SystemViewSelectDocument.ScrollButtonCount; // Number of scrollable pages, rather than button pages.
			return nScrollable;
		}

		public int GetMaxScrollValueFromButtonType(IButtonType buttonType, int buttonsPerPage)
		{
		    ReadyMadeCollection readyMadeCollectionFromButtonType = GetReadyMadeCollectionFromButtonType(buttonType);
            return GetMaxScrollValue(readyMadeCollectionFromButtonType, buttonsPerPage);
		}

		public int GetMaxScrollBarScrollValue(IButtonType buttonType, int buttonsPerPage)
		{
			ReadyMadeCollection _backupCollection = GetReadyMadeCollectionFromButtonType(buttonType);
			return GetMaxScrollBarScrollValue(_backupCollection, buttonsPerPage);
		}
        
		public int GetMaxScrollBarScrollValue( ReadyMadeCategory category, int buttonsPerPage )
		{
			ReadyMadeCollection _backupCollection = GetReadyMadeCollectionForCategory(category);
			return GetMaxScrollBarScrollValue(_backupCollection, buttonsPerPage);
		}
        
		public int GetMaxScrollBarScrollValue( string directory, int buttonsPerPage )
		{
			ReadyMadeCollection _backupCollection = GetReadyMadeCollectionForDirectory(directory);
			return GetMaxScrollBarScrollValue(_backupCollection, buttonsPerPage);
		}
        
		/// <summary>
		/// Refreshes every button that uses one of the plugin's button types, so Plugin and
		/// DisplayDocument must both be set.
		/// </summary>
		public void UpdateSystemViewSelectButtons()
        {
            ButtonTypeHandler handler = DisplayDocument.Application.Tools.ButtonTypeHandler;

            foreach (PluginButtonTypeClass<SystemViewSelectDocument> pluginButtonType in Plugin.ButtonTypes)
            {
                handler.UpdateButtonsByType(pluginButtonType.ID );
            }
        }
        
		/// <summary>
		/// Sets offsets back to 0 but keeps the entries, so the dictionary does not shrink.
		/// </summary>
		public void ResetScrollValues()
		{
			// Clear the cached scrolling information.

			foreach( ScrollInfo scrollInfo in _scrollInfos.Values )
			{
				scrollInfo.ScrollBarScrollOffset = 0;
				scrollInfo.ScrollOffset = 0;
			}
		}

		#region Private Helper Methods

		private ScrollInfo GetScrollInfoInternal( ScrollInfoKey key )
		{
			ScrollInfo scrollInfo;
			// Entries are created on demand and never removed, one for each file, page and source
			// that has been queried.
			if( !_scrollInfos.TryGetValue( key, out scrollInfo ) )
			{
				scrollInfo = new ScrollInfo();
				_scrollInfos.Add( key, scrollInfo );
			}
			return scrollInfo;
		}

		/// <summary>
		/// Reads the "SelectedCategory" parameter as an integer. A missing, empty or non-numeric
		/// value gives TextCommunication. A number outside the enum is cast without a check, so the
		/// category switch returns null for it.
		/// </summary>
		private static ReadyMadeCategory GetCategoryFromButtonType(IButtonType buttonType)
        {
			ReadyMadeCategory category = ReadyMadeCategory.TextCommunication;

            if(buttonType != null)
            {
                Parameter categoryParameter = buttonType.GetByName("SelectedCategory");
                if(categoryParameter != null && categoryParameter.Value != "")
                {
                    try
                    {
						category = (ReadyMadeCategory) Convert.ToInt32( categoryParameter.Value );
                    }
						
                    catch(System.Exception)
                    {
						category = ReadyMadeCategory.TextCommunication;
                    }
                }
            }
            
            return category;
        }

		/// <summary>
		/// Returns an empty string when the parameter is absent. An empty path then resolves to the
		/// display file's own folder.
		/// </summary>
		private static string GetPageSetsDirectoryFromButtonType( IButtonType buttonType )
		{
			string directory = string.Empty;

			if( buttonType != null )
			{
				Parameter pageSetsDirectoryParameter = buttonType.GetByName( "SelectedPagesetsDirectory" );
				if( pageSetsDirectoryParameter != null )
				{
					directory = pageSetsDirectoryParameter.Value;
				}
			}
			return directory;
		}

		public string GetHomePageFromButtonType(IButtonType buttonType)
		{
			IContentContextCollection contentContextCollection = DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;
			IContentContext context = GetContextFromButtonType( buttonType );
			// The context name comes from the button's "SelectedContentContextName" parameter, or
			// from the collection's default context when the parameter is absent.
			return contentContextCollection.GetOrAddByName( context.Name ).HomePagePath;
		}

		/// <summary>
		/// If the source type is neither of the two cases, the result stays the shared empty
		/// collection. The category branch can return null before Initialize has run.
		/// </summary>
		public ReadyMadeCollection GetReadyMadeCollectionFromButtonType(IButtonType buttonType)
		{
			var sourceType = GetSourceTypeFromButtonType( buttonType );

			ReadyMadeCollection collection = ReadyMadeCollection.Empty;
			switch (sourceType) {
				case PageSetSourceType.Category:
					ReadyMadeCategory category = GetCategoryFromButtonType( buttonType );
					collection = GetReadyMadeCollectionForCategory( category );
					break;
				case PageSetSourceType.Folder:
					string pageSetsDirectory = GetPageSetsDirectoryFromButtonType( buttonType );
					collection = GetReadyMadeCollectionForDirectory( pageSetsDirectory );
					break;
			}
			return collection;
		}

		/// <summary>
		/// Order of defaults: a missing "PageSetSourceType" parameter means Folder. A parameter
		/// that is present but empty or unparsable means Category (see SourceTypeFromString).
		/// </summary>
		private static PageSetSourceType GetSourceTypeFromButtonType( IButtonType buttonType )
		{
			PageSetSourceType pageSetSourceType = PageSetSourceType.Folder;

			Parameter sourceTypeParameter = buttonType.GetByName( "PageSetSourceType" );
			if( sourceTypeParameter != null )
			{
				pageSetSourceType = SourceTypeFromString(sourceTypeParameter.Value);
			}
			
			return pageSetSourceType;
		}

		/// <summary>
		/// Enum.Parse here is case-sensitive and also accepts numeric strings. Parse failures are
		/// swallowed, so the Category default is kept.
		/// </summary>
		internal static PageSetSourceType SourceTypeFromString(string sourceTypeValue)
		{
			PageSetSourceType pageSetSourceType = PageSetSourceType.Category;
			if( sourceTypeValue.Length > 0 )
			{
				try
				{
					pageSetSourceType = (PageSetSourceType)Enum.Parse( typeof( PageSetSourceType ), sourceTypeValue );
				}

				catch( Exception )
				{
				}
			}
			return pageSetSourceType;
		}

		private ContentContext GetContextFromButtonType( IButtonType buttonType )
		{
			IUser activeUser = DisplayDocument.Application.ActiveUser;
			IContentContextCollection contextCollection = activeUser.UserOptions.ContentContextCollection;
			// Falls back to the collection's default context when the button names none.
			ContentContext context = contextCollection.Default;

			IParameter contextNameParameter = buttonType.GetByName( "SelectedContentContextName" );
			if( contextNameParameter != null )
			{
				string contextName = contextNameParameter.Value;
				context = contextCollection.GetOrAddByName( contextName );
			}
			return context;
		}

		public SelectedDisplaysCollection GetSelectedPageSetsFromButtonType(ButtonType buttonType)
		{
			ContentContext context = ( ContentContext )GetContextFromButtonType( buttonType );
			return context.SelectedPageSets;
		}

		private static bool ValidateCategory( ReadyMadeCategory category )
		{
			int categoryValue = ( int )category;
			// Depends on CategoryCount matching the enum: 10 members, numbered 0 to 9.
			bool valid = ( categoryValue >= 0 && categoryValue < CategoryCount );

			return valid;
		}
		#endregion Private Helper Methods

		#region Fields

		private bool _isInitialized;
		private SystemViewSelectPlugin _plugin;
		private DisplayDocument _displayDocument;
        private ReadyMadeCategory _category;
		
		private ReadyMadeCollection _textCommunication;
		private ReadyMadeCollection _symbolCommunication;
		private ReadyMadeCollection _keyboards;
		private ReadyMadeCollection _email;
		private ReadyMadeCollection _textMessaging;
		private ReadyMadeCollection _games;
		private ReadyMadeCollection _misc;
		private ReadyMadeCollection _myDisplays;
		private ReadyMadeCollection _telecommunication;
		private ReadyMadeCollection _paper;
		private string _openedPaperBasedPageSetPath;

		#endregion
    }
}
