/*
 * Builds the list of ready-made page sets offered for selection, in one of two modes. With a
 * category other than MyDisplays, it gathers third-party display entry points, content-context
 * home pages and every .cdd/.smd file under the source folder. With no category or MyDisplays, it
 * walks the folder for .ini entry points or display files. The private constructor resolves the
 * folder and collects the paths. It then turns each path into a ReadyMadeItem through the page-set
 * info provider, dropping hidden sets, and holds the list fixed for count, index and enumeration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;
using IniReader = LanriNia.Communicator.Utilities.Files.IniReader;
using ReadyMadeCategory = LanriNia.Communicator.SystemViewSelect.SystemViewSelectDocument.ReadyMadeCategory;

namespace LanriNia.Communicator.SystemViewSelect
{
	public class ReadyMadeCollection : IEnumerable<ReadyMadeItem>
	{
		/// <summary>
		/// Section and key read from each .ini file to find a page set's entry file; see
		/// ReadEntryPointFromIni.
		/// </summary>
		public const string VisibleSectionName = "Entry Page Set";
		public const string FileKeyName = "Filename";
		public const string IconKeyName = "Icon";
		public const string TitleKeyName = "Title";

		private readonly List<ReadyMadeItem> _readyMades;
		private readonly SystemViewSelectDocument _displayDocument;

		/// <summary>
		/// Shared instance with no document and zero items; it never reads the disk.
		/// </summary>
		public static readonly ReadyMadeCollection Empty = new ReadyMadeCollection();

		private ReadyMadeCollection()
		{
			_readyMades = new List<ReadyMadeItem>();
		}

		/// <summary>
		/// The category is passed on as a nullable so the private constructor can tell category
		/// mode from plain folder mode.
		/// </summary>
		public ReadyMadeCollection(SystemViewSelectDocument displayDocument, string sourceFolder, ReadyMadeCategory category) :
			this(displayDocument, sourceFolder, (ReadyMadeCategory?)category)
		{
		}

		/// <summary>
		/// A null category sends ReadReadyMadesFromDisk down the folder scan used for MyDisplays.
		/// </summary>
		public ReadyMadeCollection(SystemViewSelectDocument displayDocument, string sourceFolder) :
			this(displayDocument, sourceFolder, (ReadyMadeCategory?)null)
		{
		}

		private ReadyMadeCollection(SystemViewSelectDocument displayDocument, string sourceFolder, ReadyMadeCategory? category)
		{
			_displayDocument = displayDocument;
			// The disk is read here once; the list does not change or refresh afterwards.
			_readyMades = ReadReadyMadesFromDisk(sourceFolder, category);
		}

		internal int Count
		{
			get { return _readyMades.Count; }
		}

		/// <summary>
		/// The index must be in 0..Count-1, or the List indexer throws ArgumentOutOfRangeException.
		/// </summary>
		internal ReadyMadeItem GetAt(int index)
		{
			return _readyMades[index];
		}

		internal ReadyMadeItem this[int index]
		{
			get { return GetAt(index); }
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public IEnumerator<ReadyMadeItem> GetEnumerator()
		{
			return _readyMades.GetEnumerator();
		}

		#region Reading from disk

		/// <summary>
		/// MyDisplays, which is also what any unmapped category becomes, yields an empty list.
		/// </summary>
		private List<string> GetThirdPartyPaths(ReadyMadeCategory category)
		{
			List<string> searchResult = new List<string>();
			DisplayCategory displayCategory = ReadyMadeCategoryToDisplayCategory(category);

			if (displayCategory != DisplayCategory.MyDisplays)
				GetThirdPartyDisplayPaths(displayCategory, searchResult);

			return searchResult;
		}

		/// <summary>
		/// Context names the provider lists for the category but the active user has no context for
		/// are skipped.
		/// </summary>
		private List<string> GetContextHomePages(ReadyMadeCategory category)
		{
			List<string> result = new List<string>();
			ThirdPartyContent provider = _displayDocument.DisplayDocument.Application.Tools.ThirdPartyContent;
			IContentContextCollection contexts = _displayDocument.DisplayDocument.Application.ActiveUser.UserOptions.ContentContextCollection;

			DisplayCategory displayCategory = ReadyMadeCategoryToDisplayCategory(category);

			for (int i = 0, count = provider.GetContextCount(displayCategory); i < count; i++)
			{
				IContentContext context = contexts.GetByName(provider.GetContextName(displayCategory, i));
				if (context != null)
					result.Add(context.GetHomePageReference());
			}

			return result;
		}

		private void GetThirdPartyDisplayPaths(DisplayCategory category, List<string> result)  
		{
			ThirdPartyContent provider = _displayDocument.DisplayDocument.Application.Tools.ThirdPartyContent;

			// Paths are added in the provider's index order with no existence check;
			// ReadThirdPartyReadyMades checks later.
			for (int i = 0, count = provider.GetDisplayPathCount(category); i < count; i++)
			{
				string startPath = provider.GetDisplayPath(category, i);
				result.Add(startPath);
			}
		}

		private static DisplayCategory ReadyMadeCategoryToDisplayCategory(ReadyMadeCategory category)
		{
			switch (category)
			{
				case ReadyMadeCategory.TextCommunication:
					return DisplayCategory.TextCommunication;

				case ReadyMadeCategory.SymbolCommunication:
					return DisplayCategory.SymbolCommunication;

				case ReadyMadeCategory.Keyboard:
					return DisplayCategory.Keyboard;

				case ReadyMadeCategory.Email:
					return DisplayCategory.Email;

				case ReadyMadeCategory.TextMessaging:
					return DisplayCategory.TextMessaging;

				case ReadyMadeCategory.Games:
					return DisplayCategory.Games;

				case ReadyMadeCategory.Misc:
					return DisplayCategory.Misc;

				case ReadyMadeCategory.Telecommunication:
					return DisplayCategory.Telecommunication;

				case ReadyMadeCategory.Paper:
					return DisplayCategory.Paper;

				case ReadyMadeCategory.MyDisplays:
					return DisplayCategory.MyDisplays;

				// Any other value falls back to MyDisplays, so GetThirdPartyPaths returns nothing
				// for it.
				default:
					return DisplayCategory.MyDisplays;
			}
		}

		/// <summary>
		/// Paths come out in this order: third-party entry points, context home pages, then folder
		/// files. Example: "Displays" with the document at C:\Docs\a.x resolves to
		/// C:\Docs\Displays. If that folder does not exist, the result is empty, even the
		/// third-party and context paths, because the existence check wraps both branches.
		/// </summary>
		private List<ReadyMadeItem> ReadReadyMadesFromDisk(string sourceFolder, ReadyMadeCategory? category)
		{
			List<string> paths = new List<string>();

			if (!Path.IsPathRooted(sourceFolder))
			{
				string documentDirectory = Path.GetDirectoryName(_displayDocument.DisplayDocument.FileName);
				sourceFolder = Path.Combine(documentDirectory, sourceFolder);
			}

			if (Directory.Exists(sourceFolder))
			{
				// The nullable comparison is true only for a real category that is not MyDisplays.
				if (category.HasValue && category != ReadyMadeCategory.MyDisplays)
				{
					ReadyMadeCategory theCategory = category.Value;
					paths.AddRange(ReadThirdPartyReadyMades(theCategory));
					paths.AddRange(GetContextHomePages(theCategory));
					try
					{
						// The search covers the whole tree. If it throws, for example on an
						// unreadable subfolder, all folder files are lost, but the third-party and
						// context paths added above are kept.
						string[] filePaths = Directory.GetFiles(sourceFolder, "*.*", SearchOption.AllDirectories);
						foreach (string path in filePaths)
						{
							// Extensions are matched case-insensitively by lowering the path; the
							// same file found through several sources is not de-duplicated.
							if (path.ToLower().EndsWith(".cdd") || path.ToLower().EndsWith(".smd")) // Both CDD and SMD are supported here.
								paths.Add(path);
						}
					}
					catch (Exception) { }
				}
				else
				{
					paths.AddRange(ReadMyDisplays(sourceFolder));
				}
			}

			return GetReadyMadeItems(paths);
		}

		/// <summary>
		/// Input order is kept; paths whose page set reports itself hidden produce null and are
		/// left out.
		/// </summary>
		private List<ReadyMadeItem> GetReadyMadeItems(List<string> paths)
		{
			List<ReadyMadeItem> result = new List<ReadyMadeItem>(paths.Count);

			foreach (string path in paths)
			{
				ReadyMadeItem readyMadeItem = CreateReadyMadeFromPath(path);

				if (readyMadeItem != null)
					result.Add(readyMadeItem);
			}

			return result;
		}

		private List<string> ReadMyDisplays(string dir)
		{
			List<string> result = new List<string>();
			ReadMyDisplays(dir, result);
			return result;
		}

		/// <summary>
		/// A folder that has any .ini entry point contributes only those entries, and its
		/// subfolders are not searched. Otherwise it adds its own .cdd/.smd files and then recurses
		/// into each subfolder. Exceptions here are not caught, so they reach the constructor.
		/// </summary>
		private void ReadMyDisplays(string dir, List<string> searchResult)
		{
			List<string> entryPoints = ReadEntryPointsFromIniFiles(dir);

			if (entryPoints.Count > 0)
			{
				searchResult.AddRange(entryPoints);
			}
			else
			{
				string[] cdds = Directory.GetFiles(dir, "*.*", SearchOption.TopDirectoryOnly);
				foreach (string cdd in cdds)
				{
					if (cdd.ToLower().EndsWith(".cdd") || cdd.ToLower().EndsWith(".smd")) // Both CDD and SMD are supported here.
						searchResult.Add(cdd);
				}

				string[] directories = Directory.GetDirectories(dir);
				foreach (string subdir in directories)
				{
					ReadMyDisplays(subdir, searchResult);
				}
			}
		}

		/// <summary>
		/// Gives at most one entry per .ini file, only for files whose entry key is non-empty; a
		/// missing directory gives an empty list.
		/// </summary>
		private List<string> ReadEntryPointsFromIniFiles(string directory)
		{
			List<string> result = new List<string>();

			if (Directory.Exists(directory))
			{
				List<string> iniFiles = new List<string>(Directory.GetFiles(directory, "*.ini", SearchOption.TopDirectoryOnly));
				foreach (string iniFile in iniFiles)
				{
					IniReader reader = new IniReader(iniFile);
					string entryPoint = ReadEntryPointFromIni(reader, directory);
					if (entryPoint.Length > 0)
						result.Add(entryPoint);
				}
			}

			return result;
		}

		private string ReadEntryPointFromIni(IniReader reader, string baseDirectory)
		{
			// A missing key reads as String.Empty, which the caller treats as no entry point.
			string fileName = reader.ReadString(VisibleSectionName, FileKeyName, String.Empty);

			// Path.Combine leaves an already rooted file name unchanged and otherwise places it
			// under baseDirectory.
			if (fileName.Length > 0)
				fileName = Path.Combine(baseDirectory, fileName);

			return fileName;
		}

		/// <summary>
		/// The folder FileString gives for each third-party path is checked for .ini entry points.
		/// If it has any, they stand in for the path; otherwise the path is kept only when the file
		/// exists.
		/// </summary>
		private List<string> ReadThirdPartyReadyMades(ReadyMadeCategory category)
		{
			List<string> searchResult = new List<string>();

			List<string> paths = GetThirdPartyPaths(category);
			foreach (string path in paths)
			{
				FileString fileString = new FileString(path);
				string directory = fileString.GetDirectory();

				List<string> entryPoints = ReadEntryPointsFromIniFiles(directory);
				searchResult.AddRange(entryPoints);
				if (entryPoints.Count == 0 && File.Exists(path)) // Note that ReadEntryPointsFromIniFiles has the same directory checking.
					searchResult.Add(path);
			}

			return searchResult;
		}

		private ReadyMadeItem CreateReadyMadeFromPath(string path)
		{
			PageSetInfo info = _displayDocument.DisplayDocument.Application.Tools.PageSetInfoProvider.GetPageSetInfo(path);

			// A page set is kept unless its info says it is hidden; null tells GetReadyMadeItems
			// to skip it.
			if (info.IsHidden == false) // Note: Only hide page sets that report themself as hidden.
				return new ReadyMadeItem(info);

			return null;
		}
		#endregion
	}

}
