/*
 * Keeps the keyboard state for display pages: it loads character tables from a layout file, works
 * out a row-and-column grid from where a page's keyboard buttons sit, and gives each button its
 * text for every layout and content mode. RunViewRefresh is the entry point: it builds a page's
 * grid the first time one of its buttons is asked for, then GetCharValue picks the text for the
 * current layout and the page's content mode. LoadLayout(true) has to run before any refresh,
 * because until a valid file is read every refresh returns "NoFile". Content and shift are kept
 * per page, with global fallbacks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using System.Drawing;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.KeyboardPlugin.Properties;

namespace LanriNia.Communicator.KeyboardPlugin
{
	public class KeyboardDocument
	{
		public enum Layout
		{
			/// <summary>
			/// The numeric order matters: each value indexes PageButton.LowerCaseContent, and
			/// LoadLayout accepts only 0 to 3.
			/// </summary>
			qwerty, abc, scan, pointer
		}
		
		public enum Content
		{
			none, 
			lower,
			upper,
			digits,
			signs,
			firstLetterUpper
		}

		public enum SpaceAndBackspaceContent
		{
			standardChar, custom, picture
		}
		
		public KeyboardPlugin Plugin
		{
			set {_plugin = value;}
		}

		public Layout CurrentLayout
		{
			set {_currentLayout = value;}
		}

		public DisplayDocument DisplayDocument
		{
			get {return _displayDocument;}
			set {this._displayDocument = value;}
		}

		public Dictionary<int, int> ChangedColorsLower = new Dictionary<int, int>();
		public Dictionary<int, int> ChangedColorsUpper = new Dictionary<int, int>();
		public Dictionary<int, int> ChangedColorsDigits = new Dictionary<int, int>();
		public Dictionary<int, int> ChangedColorsSigns = new Dictionary<int, int>();
		public const string Backspace = "Backspace";
		public const string Space = "Space";
		public const char SpaceChar = 'V';
		public const char BackspaceChar = '!';
		/// <summary>
		/// Amount added to or taken from each color channel when passed to ChangeToSelectedColor.
		/// </summary>
		public const byte HighlightColorChange = 80;

		public Dictionary<int, DisplayButtonProperties> SpaceAndBackspaceButtonsIds= new Dictionary<int, DisplayButtonProperties>();
		
		private const int _maxRows = 12;
		private string _abcList = "";
		private string _frequencyList = "";
		private string _signsList = "";
		private Layout _currentLayout;
		/// <summary>
		/// Maps a page name to the buttons RebuildMatrix found on that page; a button id missing
		/// from every list causes its page to be rebuilt.
		/// </summary>
		private Dictionary<string, List<PageButton>> _pageButtons = new Dictionary<string,List<PageButton>>();
		private List<string> _qwertyList10;
		private List<string> _qwertyList11;
		private List<string> _qwertyList12;
		private bool _globalShift = false;
		/// <summary>
		/// Per-page overrides: a page without an entry falls back to _globalShift, and
		/// _currentContent falls back to _globalContent in the same way.
		/// </summary>
		private Dictionary<string, bool> _shiftState = new Dictionary<string,bool>();
		private Content _globalContent = Content.lower;
		private Dictionary<string, Content> _currentContent = new Dictionary<string,Content>();
		private DisplayDocument _displayDocument;
		private KeyboardPlugin _plugin;
		/// <summary>
		/// Set only when ReadLayoutFile finds every checked line at its expected length; while it
		/// is false RunViewRefresh returns "NoFile".
		/// </summary>
		private bool _fileInitialized = false;
		
		private void ReadLayoutFile(string filePath)
		{
			_qwertyList10 = new List<string>();
			_qwertyList11 = new List<string>();
			_qwertyList12 = new List<string>();
			_abcList = "";
			_frequencyList = "";
			
			try
			{
				List<string> lines = new List<string>();
				using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
				using (StreamReader reader = new StreamReader(fs))
				{
					string line;
					while((line = reader.ReadLine()) != null)
					{
						lines.Add(line);
					}
				}
				if (lines[1].Length == 10 && lines[2].Length == 10 && lines[3].Length == 10
				    && lines[5].Length == 11 && lines[6].Length == 11 && lines[7].Length == 11
				    && lines[9].Length == _maxRows && lines[10].Length == _maxRows && lines[11].Length == _maxRows
				    && lines[13].Length == 36 && lines[15].Length == 36)
				{
					_qwertyList10.Add(lines[1]);
					_qwertyList10.Add(lines[2]);
					_qwertyList10.Add(lines[3]);
					
					_qwertyList11.Add(lines[5]);
					_qwertyList11.Add(lines[6]);
					_qwertyList11.Add(lines[7]);
					
					_qwertyList12.Add(lines[9]);
					_qwertyList12.Add(lines[10]);
					_qwertyList12.Add(lines[11]);
					
					_abcList = lines[13];
					
					_frequencyList = lines[15];
					
					_signsList = lines[17];
					
					_fileInitialized = true;
				}
				else
				{
					_fileInitialized = false;
				}
			}
			catch
			{
				_fileInitialized = false;
			}
		}
		
		/// <summary>
		/// With readFile true, it drops all built page grids and the global shift, then rereads the
		/// table file named in the user's general options. Folder and name are joined by plain
		/// concatenation, so the folder value must end with a separator. With false, only the
		/// current layout is reread from the options.
		/// </summary>
		public void LoadLayout(bool readFile)
		{
			if(readFile)
			{
				_pageButtons.Clear();
				_globalShift = false;
				string layoutsFolder = DisplayDocument.Application.ApplicationPaths.InstalledKeyboardLayoutFilesPath;
				string layoutFileName = DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayoutFile + ".dta";
				string layoutFilePath = layoutsFolder + layoutFileName;
				ReadLayoutFile(layoutFilePath);
			}
			_currentLayout = (Layout)DisplayDocument.Application.ActiveUser.UserOptions.GeneralOptions.KeyboardLayout;
			// A stored value outside the four Layout values falls back to abc.
			if((int)_currentLayout > 3 || (int)_currentLayout < 0)
			{
				_currentLayout = Layout.abc;
			}
		}
		
		public void DestroyLists()
		{
			SpaceAndBackspaceButtonsIds.Clear();
			_currentContent.Clear();
			_shiftState.Clear();
			ChangedColorsDigits.Clear();
			ChangedColorsLower.Clear();
			ChangedColorsSigns.Clear();
			ChangedColorsUpper.Clear();
			_pageButtons.Clear();
			_globalContent = Content.lower;
			_globalShift = false;
		}

		/// <summary>
		/// Returns the text for one button. If the id is in no page list yet, the grid for that
		/// button's whole page is rebuilt first, not just that button.
		/// </summary>
		public string RunViewRefresh(int Id)
		{
			if (_fileInitialized)
			{
				if (this.GetButtonById(Id) == null)
				{
					this.RebuildMatrix(Id);
				}
				return GetCharValue(Id);
			}
			return "NoFile";
		}

		/// <summary>
		/// With currentPageOnly the page gets its own override. Otherwise every page that already
		/// has an override is set to the same value and the global default changes too, so
		/// afterwards all pages agree.
		/// </summary>
		public void SetShift(string pageName, bool shift, bool currentPageOnly)
		{
			if (currentPageOnly)
			{
				if (_shiftState.ContainsKey(pageName))
				{
					_shiftState[pageName] = shift;
				}
				else
				{
					_shiftState.Add(pageName, shift);
				}
			}
			else
			{
				if (_shiftState.Count > 0)
				{
					// The keys are copied out first because the dictionary is cleared before they
					// are added again.
					List<string> keys = new List<string>();
					foreach (string key in _shiftState.Keys)
					{
						keys.Add(key);
					}
					_shiftState.Clear();
					foreach (string key in keys)
					{
						_shiftState.Add(key, shift);
					}
				}
				_globalShift = shift;
			}
		}
		
		public bool GetShift(string pageName)
		{
			return _shiftState.ContainsKey(pageName) ? _shiftState[pageName] : _globalShift;
		}

		public void SetCurrentContent(string pageName, Content content, bool currentPageOnly)
		{
			if (currentPageOnly)
			{
				if (_currentContent.ContainsKey(pageName))
				{
					_currentContent[pageName] = content;
				}
				else
				{
					_currentContent.Add(pageName, content);
				}
			}
			else
			{
				if (_currentContent.Count > 0)
				{
					List<string> keys = new List<string>();
					foreach(string key in _currentContent.Keys)
					{
						keys.Add(key);
					}
					_currentContent.Clear();
					foreach(string key in keys)
					{
						_currentContent.Add(key, content);
					}
				}
				_globalContent = content;
			}
		}

		public Content GetCurrentContent(string pageName)
		{
			return _currentContent.ContainsKey(pageName) ? _currentContent[pageName] : _globalContent;
		}
		
		/// <summary>
		/// Moves a Win32 color by colorChange per channel. A light color, with a channel sum above
		/// 384, is darkened and a darker one is lightened, each channel clamped to 0..255. With
		/// colorChange 80, (200,200,200) sums to 600 and becomes (120,120,120), while (10,100,200)
		/// sums to 310 and becomes (90,180,255). The result is rebuilt from RGB only, so it is
		/// opaque.
		/// </summary>
		public static int ChangeToSelectedColor(int previousColor, byte colorChange)
		{
			Color selected = ColorTranslator.FromWin32(previousColor);
			int red = 0;
			int green = 0;
			int blue = 0;
			if (selected.R + selected.G + selected.B > 384)
			{
				if (selected.R >= colorChange)
				{
					red = selected.R - colorChange;
				}
				else
				{
					red = 0;
				}
				if (selected.G >= colorChange)
				{
					green = selected.G - colorChange;
				}
				else
				{
					green = 0;
				}
				if (selected.B >= colorChange)
				{
					blue = selected.B - colorChange;
				}
				else
				{
					blue = 0;
				}
			}
			else
			{
				if (selected.R + colorChange <= 255)
				{
					red = selected.R + colorChange;
				}
				else
				{
					red = 255;
				}
				if (selected.G + colorChange <= 255)
				{
					green = selected.G + colorChange;
				}
				else
				{
					green = 255;
				}
				if (selected.B + colorChange <= 255)
				{
					blue = selected.B + colorChange;
				}
				else
				{
					blue = 255;
				}
			}
			selected = Color.FromArgb(red, green, blue);
			return ColorTranslator.ToWin32(selected);
		}
		
		/// <summary>
		/// Searches every page in turn and returns null when no page list holds the id.
		/// </summary>
		private PageButton GetButtonById(int Id)
		{
			PageButton ret = null;
			foreach(string key in _pageButtons.Keys)
			{
				List<PageButton> inPage = _pageButtons[key];
				ret = inPage.Find(button => button.Id == Id);
				if(ret != null) break;
			}
			return ret;
		}
		
		/// <summary>
		/// Builds the grid for the page that holds the given button, after resetting that page's
		/// content to lowercase and shift to off. It takes the center of each keyboard-type button,
		/// finds rows as peaks of a smoothed profile of the center Y values, gives each button its
		/// nearest row and numbers columns left to right. Then it fills every layout slot, plus
		/// digits and signs, from the loaded tables.
		/// </summary>
		private void RebuildMatrix(int id)
		{
			IDisplayObject selectedButton = DisplayDocument.Display.GetButtonFromID(id);

			string pageName = selectedButton.Page.Name;
			ResetPageContent(selectedButton.Page);
			DisplayObjectCollectionHandler pageOrigins = new DisplayObjectCollectionHandler(selectedButton.Page.DisplayObjects);
			List<IDisplayButton> buttons = pageOrigins.GetAllButtonTypeInstances("{9CF14461-8749-4fa4-B704-F27BE04D3ED4}");
			if (_pageButtons.ContainsKey(pageName))
			{
				_pageButtons[pageName].Clear();
			}
			else
			{
				_pageButtons.Add(pageName, new List<PageButton>());
			}

			int minY = 10000000;
			int maxY = 0;
			int minX = 10000000;
			int maxX = 0;
			// Ends up holding the smallest button height, which pads the Y range and sets the
			// smoothing width.
			int avgButtonDimensions = 10000000;
			List<int> rows = new List<int>();
			List<int> columns = new List<int>();
			List<int> sortedYValues = new List<int>();
			foreach (IDisplayButton button in buttons)
			{
				IDisplayObject buttonObject = (IDisplayObject)button;
				int y = buttonObject.Top + buttonObject.Height / 2;
				int x = buttonObject.Left + buttonObject.Width / 2;
				_pageButtons[pageName].Add(new PageButton(buttonObject.ID, x, y, pageName));
				sortedYValues.Add(y);
				if (y > maxY) maxY = y;
				if (y < minY) minY = y;
				if (x > maxX) maxX = x;
				if (x < minX) minX = x;
				if (buttonObject.Height < avgButtonDimensions) avgButtonDimensions = buttonObject.Height;
			}
			minY -= avgButtonDimensions;
			maxY += avgButtonDimensions;
			int allSteps = 47;
			// The integer division happens first: a padded range of 470 pixels gives 1 + 10 = 11
			// pixels per step across 47 steps.
			float avgRowHeight = 1 + (maxY - minY) / allSteps;
			double[] Ys = new double[allSteps];
			double prevV = 0;
			bool bigger = false;
			for (int i = 0; i < allSteps; i++)
			{
				foreach(int s in sortedYValues)
				{
					double yy = minY + i * avgRowHeight + avgRowHeight / 2;
					// Adds an unnormalized Gaussian from every button center, with sigma a quarter
					// of the smallest height, sampled at the middle of step i.
					Ys[i] += Gauss(yy, s, avgButtonDimensions / 4.0);
				}
				if (Ys[i] > prevV) bigger = true;
				// A fall after a rise marks a peak at step i-1. minY + i*h - h/2 is exactly the
				// middle of that previous step, so each detected row sits on a local maximum.
				if (Ys[i] < prevV && bigger)
				{
					rows.Add((int)(minY + i * avgRowHeight - avgRowHeight / 2));
					bigger = false;
				}
				prevV = Ys[i];
			}

			foreach (PageButton button in _pageButtons[pageName])
			{
				// Each button goes to its nearest detected row; on equal distance the lower row
				// index wins, since only a strictly smaller distance replaces it.
				int minDistance = Math.Abs(rows[0] - button.Y);
				button.Row = 0;
				int rowNumber = 0;
				foreach (int y in rows)
				{
					if (Math.Abs(y - button.Y) < minDistance)
					{
						minDistance = Math.Abs(y - button.Y);
						button.Row = rowNumber;
					}
					rowNumber++;
				}
			}

			int rowNO = 0;
			int lastColNo = 0;
			bool fitsQwerty = true;
			int maxRowElements = -1;
			foreach (int row in rows)
			{
				List<PageButton> inRow = _pageButtons[pageName].FindAll(inButton => inButton.Row == rowNO);
				// A page counts as qwerty only if every non-empty row has at least 10 buttons; the
				// widest row then picks the 10-, 11- or 12-column table.
				if (inRow.Count > 0 && inRow.Count < 10)
				{	//no qwerty layout
					fitsQwerty = false;
					break;
				}
				if (inRow.Count > maxRowElements) maxRowElements = inRow.Count;
				rowNO++;
			}
			rowNO = 0;

			foreach (int row in rows)
			{
				List<PageButton> inRow = _pageButtons[pageName].FindAll(inButton => inButton.Row == rowNO);
				inRow.Sort((a, b) => a.X.CompareTo(b.X));
				int column = 0;
				foreach (PageButton button in inRow)
				{
					button.Column = column;
					if (!fitsQwerty)
					{
						// Without a qwerty shape, the qwerty slot falls back to alphabet order.
						button.LowerCaseContent[(int)Layout.qwerty] = GetLetterForAbc(lastColNo + column);
					}
					else
					{
						if (maxRowElements == 10)
						{
							button.LowerCaseContent[(int)Layout.qwerty] = GetLetterForQwerty10(rowNO, column);
						}
						else if (maxRowElements == 11)
						{
							button.LowerCaseContent[(int)Layout.qwerty] = GetLetterForQwerty11(rowNO, column);
						}
						else
						{
							// Any widest row other than 10 or 11 uses the 12-column table; columns
							// beyond its width get empty text.
							button.LowerCaseContent[(int)Layout.qwerty] = GetLetterForQwerty12(rowNO, column);
						}
					}
					// lastColNo + column is the button's index in reading order, rows top to
					// bottom and each row left to right. Abc letters, signs and digits share this
					// index; digits run 1..9 and then 0 for the first ten buttons.
					button.LowerCaseContent[(int)Layout.abc] = GetLetterForAbc(lastColNo + column);
					button.SignsContent = GetSign(lastColNo + column);
					button.DigitsContent = GetDigit(lastColNo + column);
					column++;
				}
				columns.Add(inRow.Count);
				lastColNo += inRow.Count;
				rowNO++;
			}
			// Middle cell for the pointer layout: with 3 rows middleRow is 1, and a middle row of
			// 10 buttons gives middleColumn 5.
			int middleRow = rowNO / 2;
			int middleColumn = columns[middleRow] / 2;
			// Pointer order puts the button nearest the middle cell first; distances within 0.01
			// count as equal and are broken by row, then column. The nearest button gets Space,
			// the next Backspace, then _frequencyList in order.
			this._pageButtons[pageName].Sort((a, b) => 
			                                 {
			                                 	double aDistance = Math.Sqrt((a.Column - middleColumn)*(a.Column - middleColumn) + (a.Row - middleRow)*(a.Row - middleRow));
			                                 	double bDistance = Math.Sqrt((b.Column - middleColumn)*(b.Column - middleColumn) + (b.Row - middleRow)*(b.Row - middleRow));
			                                 	if (Math.Abs(aDistance - bDistance) > 0.01)
			                                 	{
			                                 		return aDistance.CompareTo(bDistance);
			                                 	}
			                                 	else if (a.Row != b.Row)
			                                 	{
			                                 		return a.Row.CompareTo(b.Row);
			                                 	}
			                                 	else
			                                 	{
			                                 		return a.Column.CompareTo(b.Column);
			                                 	}
			                                 });
			for (int i = 0; i < this._pageButtons[pageName].Count; i++)
			{
				this._pageButtons[pageName][i].LowerCaseContent[(int)Layout.pointer] = GetLetterForScan(i);
			}
			// Scan order runs along anti-diagonals from the top-left: (0,0) gets Space, (0,1) gets
			// Backspace, (1,0) gets the first _frequencyList character, and so on.
			this._pageButtons[pageName].Sort((a, b) => 
			                                 {
			                                 	int sumA = a.Column + a.Row;
			                                 	int sumB = b.Column + b.Row;
			                                 	if (sumA != sumB)
			                                 	{
			                                 		return sumA.CompareTo(sumB);
			                                 	}
			                                 	else if (a.Row != b.Row)
			                                 	{
			                                 		return a.Row.CompareTo(b.Row);
			                                 	}
			                                 	else
			                                 	{
			                                 		return a.Column.CompareTo(b.Column);
			                                 	}
			                                 });
			for (int i = 0; i < this._pageButtons[pageName].Count; i++)
			{
				this._pageButtons[pageName][i].LowerCaseContent[(int)Layout.scan] = GetLetterForScan(i);
			}
		}

		/// <summary>
		/// The weight is 1 at zero distance and about 0.61 at one sigma.
		/// </summary>
		private double Gauss(double firstPoint, double secondPoint, double sigma)
		{
			double diff = Math.Abs(firstPoint - secondPoint);
			return Math.Exp(-1.0 * diff * diff / (2.0 * sigma * sigma));
		}
		
		private string GetLetterForQwerty12(int row, int column)
		{
			if (row >= _qwertyList12.Count)
			{
				return "";
			}
			else if (column >= _qwertyList12[row].Length)
			{
				return "";
			}
			else
			{
				return _qwertyList12[row].Substring(column, 1);
			}
		}
		
		private string GetLetterForQwerty11(int row, int column)
		{
			if (row >= _qwertyList11.Count)
			{
				return "";
			}
			else if (column >= _qwertyList11[row].Length)
			{
				return "";
			}
			else
			{
				return _qwertyList11[row].Substring(column, 1);
			}
		}
		
		private string GetLetterForQwerty10(int row, int column)
		{
			if (row >= _qwertyList10.Count)
			{
				return "";
			}
			else if (column >= _qwertyList10[row].Length)
			{
				return "";
			}
			else
			{
				return _qwertyList10[row].Substring(column, 1);
			}
		}
		
		private string GetLetterForAbc(int index)
		{
			if (index >= _abcList.Length)
			{
				return "";
			}
			else
			{
				return _abcList[index].ToString();
			}
		}

		/// <summary>
		/// Indices 0 and 1 are the Space and Backspace markers, later indices read _frequencyList
		/// shifted by two, and anything past its end is empty text.
		/// </summary>
		private string GetLetterForScan(int index)
		{
			if (index >= _frequencyList.Length + 2)
			{
				return "";
			}
			else if (index == 0)
			{
				return Space;
			}
			else if (index == 1)
			{
				return Backspace;
			}
			else
			{
				return _frequencyList[index - 2].ToString();
			}
		}
		
		private string GetSign(int index)
		{
			if (index >= _signsList.Length)
			{
				return "";
			}
			else
			{
				return _signsList[index].ToString();
			}
		}
		
		private string GetDigit(int index)
		{
			if (index < 9)
			{
				return (index + 1).ToString();
			}
			else if (index == 9)
			{
				return "0";
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Formats the grid cell as "row,column", e.g. "2,7"; the id must already be in a built
		/// grid.
		/// </summary>
		private string GetMatrixPosition(int buttonId)
		{
			PageButton button = GetButtonById(buttonId);
			int row = button.Row;
			return row.ToString() + "," + button.Column.ToString();
		}
		
		/// <summary>
		/// Uses the page's own content mode when it has one, else the global mode; shift state is
		/// not read here. Upper leaves the Space and Backspace markers unchanged so they keep their
		/// exact text. The none and firstLetterUpper modes give empty text.
		/// </summary>
		private string GetCharValue(int buttonId)
		{
			PageButton button = GetButtonById(buttonId);
			if (_currentContent.ContainsKey(button.PageName))
			{
				Content currentContent = _currentContent[button.PageName];
				switch (currentContent)
				{
					case Content.lower:
						return button.LowerCaseContent[(int)_currentLayout];
					case Content.upper:
						if (button.LowerCaseContent[(int)_currentLayout].Equals(Space)
						    || button.LowerCaseContent[(int)_currentLayout].Equals(Backspace))
						{
							return button.LowerCaseContent[(int)_currentLayout];
						}
						else
						{
							return button.LowerCaseContent[(int)_currentLayout].ToUpperInvariant();
						}
					case Content.digits:
						return button.DigitsContent;
					case Content.signs:
						return button.SignsContent;
					default:
						return "";
				}
			}
			else
			{
				switch (_globalContent)
				{
					case Content.lower:
						return button.LowerCaseContent[(int)_currentLayout];
					case Content.upper:
						if (button.LowerCaseContent[(int)_currentLayout].Equals(Space)
						    || button.LowerCaseContent[(int)_currentLayout].Equals(Backspace))
						{
							return button.LowerCaseContent[(int)_currentLayout];
						}
						else
						{
							return button.LowerCaseContent[(int)_currentLayout].ToUpperInvariant();
						}
					case Content.digits:
						return button.DigitsContent;
					case Content.signs:
						return button.SignsContent;
					default:
						return "";
				}
			}
		}
		
		/// <summary>
		/// A page without its own override resets the global default instead, which also changes
		/// every other page that relies on it.
		/// </summary>
		private void ResetPageContent(Page page)
		{
			if (_currentContent.ContainsKey(page.Name))
			{
				_currentContent[page.Name] = Content.lower;
			}
			else
			{
				_globalContent = Content.lower;
			}
			if (_shiftState.ContainsKey(page.Name))
			{
				_shiftState[page.Name] = false;
			}
			else
			{
				_globalShift = false;
			}
		}
	}
}
