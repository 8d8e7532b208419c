using System;

using System.IO;
using System.Collections;
using System.Collections.Generic;
using LanriNia.Communicator.Utilities;


namespace LanriNia.Communicator.TextFiles
{
	// Handles all text file operations
	public class ViewTextFilesHandler
	{
		private List<string> _textFilesList = new List<string>();
		private bool _hasEnumeratedFiles;
		private bool _ascendingSort = true;
		private SortCategory _sortCategory;
		private int _textFileScrollOffset;
		private int _selectedFileContentOffset;
		private string _selectedFileName = "";
		private string _selectedFileContent = "";
		private int _selectedFileIndex = -1;
		private int _lastSelectedFileContentObjectHeight = 200;
		private bool _isInOpenLastUsed;


		public ViewTextFilesHandler()
		{
		
		}

		public int SelectedFileIndex
		{
			get{ return _selectedFileIndex;}
			set{_selectedFileIndex = value;} 
		}

		public string SelectedFileName
		{
			get{ return _selectedFileName;}
			set{_selectedFileName = value;} 
		}

		public string SelectedFileContent
		{
			get{ return _selectedFileContent;}
			set{_selectedFileContent = value;} 
		}

		public int TextFileScrollOffset
		{
			get{ return _textFileScrollOffset;}
			set
			{
				// Values outside 0..Count-1 are ignored and the old offset stays. With an empty
				// list no value is accepted.
				if( value >= 0 &&  value < _textFilesList.Count )
				{
					_textFileScrollOffset = value;
				}
                    
			} 
		}

		public int SelectedFileContentOffset
		{
			get{ return _selectedFileContentOffset;}
			// Negative values are clamped to 0.
			set{_selectedFileContentOffset = Math.Max( value, 0 );} 
		}
        
		public int LastSelectedFileContentObjectHeight
		{
			get{ return _lastSelectedFileContentObjectHeight;}
			set{_lastSelectedFileContentObjectHeight = value;}
		}

		public bool IsInOpenLastUsed
		{
			get{return _isInOpenLastUsed;}
			set{_isInOpenLastUsed = value;}
		}

		// Opens the file at index.
		public void OpenTextFile( int index )
		{
			// An index outside the list is a no-op, and the current selection is kept.
			if( index < 0 || index >= _textFilesList.Count )
			{
				return;
			}

			string fileContent;
			// If the read fails, the selection and content stay unchanged.
			if( !ReadTextFile( _textFilesList[ index ], out fileContent) )
			{
				return;
			}

			_selectedFileContent = fileContent;
			_selectedFileName = _textFilesList[ index ];
			_selectedFileIndex = index;
                
			// after a new file was openeded, 
			// the "scroll down" is reseted
			_selectedFileContentOffset = 0;
		}

		public void OpenLastedUsedTextFile()
		{
			SortCategory selected = _sortCategory;
			bool ascending = _ascendingSort;

			if( !_hasEnumeratedFiles )
			{
				UpdateTextFilesList();
				_hasEnumeratedFiles = true;
			}

			// Picks the newest file by sorting by modification date, newest first. The user's
			// chosen sort is saved above and put back afterwards.
			SortTextFiles(SortCategory.modificationDate, false);

			// With more than one file and the flag set, index 1 is opened, the second newest.
			// Otherwise index 0. With no files, OpenTextFile returns early and nothing changes.
			if (_textFilesList.Count > 1 && _isInOpenLastUsed)
			{
				OpenTextFile(1);
			}
			else
			{
				OpenTextFile(0);
			}
            

			// SortTextFiles overwrote both fields with the temporary sort, so the saved values are
			// restored before the list is sorted back.
			_sortCategory = selected;
			_ascendingSort = ascending;

			SortTextFiles( _sortCategory, _ascendingSort );
		}

		// Reads a text file.
		// If unsuccessful, fileContent is set to empty string
		// if successful, fileContent is the file's contents.
		public bool ReadTextFile( string fileName, out string content )
		{
			try
			{
				content = File.ReadAllText( fileName );	
				return true;
			}
			catch( IOException e)
			{
				ExceptionHandler.ShowException(e);
				content = string.Empty;
				return false;
			}
			catch( UnauthorizedAccessException e)
			{
				ExceptionHandler.ShowException(e);
				content = string.Empty;
				return false;
			}
		}

		public List<string> GetTextFiles()
		{
			if( !_hasEnumeratedFiles )
			{
				UpdateTextFilesList();
				_hasEnumeratedFiles = true;
			}
			return _textFilesList;
		}

		// Loads the names of all underlaying members
		// of the _path directory to textFilesList.
		private void UpdateTextFilesList()
		{
			try
			{
				string path = TextFilesPlugin.TextFilesPath;
				DirectoryInfo d = new DirectoryInfo( path );

				FileInfo[] f = d.GetFiles( "*.txt" );
                
				string previouslySelected = ( _selectedFileIndex >= 0 && _selectedFileIndex < _textFilesList.Count ) ? _textFilesList[ _selectedFileIndex ] : "";
				// Allocate new list. At this point the currently selected
				// item in textFilesList is a deadpointer.
				_textFilesList = new List<string>();

                
				for( int i = 0; i < f.Length; ++i )
				{
					_textFilesList.Add( f[ i ].FullName );
				}
				_selectedFileIndex = _textFilesList.IndexOf( previouslySelected );
             
				// apply sort again
				SortTextFiles( _sortCategory, _ascendingSort );
			}
			catch( Exception )
			{}
		}

		public void ScrollTextFilesToSelectedFile( int count )
		{
			if( count > 0 )
			{
				// Integer division, then back to an index. With the selected index 7 and a count of 3 this gives 6. With
				// no selection (-1) and a count above 1 it gives 0.
				_textFileScrollOffset = ( _selectedFileIndex / count ) * count;
			}
			else
			{
				_textFileScrollOffset = 0;
			}
		}
        
		public void ScrollTextFilesDown( int count )
		{
			int lastPossibleOffset = _textFilesList.Count - 1;

			// The move happens only when the whole step fits. With 10 files, offset 8 and a count
			// of 3, the offset stays at 8.
			if( _textFileScrollOffset + count <= lastPossibleOffset )
			{
				_textFileScrollOffset = Math.Min( _textFileScrollOffset + count, lastPossibleOffset);
			}  
		}

       
		public void ScrollTextFilesUp( int count )
		{
			_textFileScrollOffset = Math.Max( _textFileScrollOffset - count, 0);
		}

		public void ScrollTextFilesToTop()
		{
			_textFileScrollOffset = 0;
		}

		public void DeleteSelectedTextFile()
		{
			if( !_selectedFileName.Equals("") )
			{
				try
				{
					// remove the selected text file and delete it.
					File.Delete( _selectedFileName );
					// The list is searched by full path, so this removes the entry only if the
					// stored name is the same path string.
					_textFilesList.Remove( _selectedFileName );
                    
					_selectedFileName = "";
					_selectedFileIndex = -1;
					_selectedFileContent = "";
					_selectedFileContentOffset = 0;

					// After deletion, make sure the textfile
					// offset is not referring to a deleted text file. 
					if( _textFileScrollOffset >= _textFilesList.Count && _textFileScrollOffset > 0 )
					{
						_textFileScrollOffset = _textFilesList.Count - 1;
					}
				}
				catch( IOException )
				{}
				catch( UnauthorizedAccessException )
				{}
			}

		}

		public void OnTextFileChange( string fileName, string fileContent )
		{
			// Did the changed file change the currently
			// displayed file contents?
			if( _selectedFileName.Equals( fileName ) )
			{
				_selectedFileContent = fileContent;
				_selectedFileContentOffset = 0;
			}

			// Was this a new file?
			bool isInList = false;

			foreach( string s in _textFilesList )
			{
				if( s.Equals( fileName ) )
				{
					isInList = true;
					break;
				}
			}
            
			// A name not in the list rebuilds it from disk, which also picks up other new files.
			if( !isInList )
			{
				// The entire list is regenerated. This is because the 
				// user may have added more than one text file.
				UpdateTextFilesList();
			}
		}

		internal void SortTextFiles( SortCategory category, bool ascending )
		{
			// Text files are stored from index 0.
			string selected = "";
			// The selected path is kept by value so its new index can be found after sorting.
			if( _selectedFileIndex >= 0 && _selectedFileIndex  < _textFilesList.Count )
			{
				selected = _textFilesList[ _selectedFileIndex ];
			}

			_sortCategory = category;
			_ascendingSort = ascending;

			switch( category )
			{
				case SortCategory.fileName:
					_textFilesList.Sort( new FileNameComparer( ascending ) );
					break;

				default:
					_textFilesList.Sort( new ModificationDateComparer( ascending ) );
					break;
			}

			// if selected equals "", then _selectedItem is always -1
			if( selected != "" )
			{   
				// FindIndex returns -1 if the path is no longer in the list.
				_selectedFileIndex = _textFilesList.FindIndex( delegate( string toSearch)
				                                              {return toSearch == selected;} );
			}

		}
	}

	#region Comparer classes
	public class ModificationDateComparer : IComparer<string>
	{
		private int _ascending = 1;

		public ModificationDateComparer( bool ascending )
		{
			if( !ascending )
			{
				_ascending = -1;
			}
		}

		public int Compare( string x, string y )
		{
			int compValue;

			try
			{
				FileInfo fileX = new FileInfo( x );
				FileInfo fileY = new FileInfo( y );

				// Multiplying by -1 reverses the order. Files are read from disk on every
				// comparison.
				compValue = _ascending*fileX.LastWriteTime.CompareTo( fileY.LastWriteTime );
			}
			catch( Exception e )
			{
				ExceptionHandler.ShowException(e);
				// On failure the pair counts as equal, so List.Sort may leave them in any order.
				compValue = 0;
			}

			return compValue;
		}
	}

	public class FileNameComparer : IComparer<string>
	{
		private int _ascending = 1;

		public FileNameComparer( bool ascending )
		{
			if( !ascending )
			{
				_ascending = -1;
			}
		}

		public int Compare( string x, string y )
		{
			try
			{
				// An ordinal or culture-aware compare of full paths, so the folder part also
				// counts.
				return _ascending*x.CompareTo( y );
			}
			catch
			{
				return 0;
			}
		}
	}
	#endregion
}
