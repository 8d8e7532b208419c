/*
 * Tracks which page of the IME candidate list is visible on the display. Page size is always taken
 * from the active page as the highest CandidateListButtonType list index plus one, so it follows
 * whatever layout is currently shown. ScrollNext and ScrollPrevious move one page, wrap around at
 * either end and select the first candidate of the new page, while SetScollLevel follows an index
 * that was chosen elsewhere. Each page change made by scrolling ends in UpDateButtons so the
 * candidate buttons are redrawn, and the remaining methods pass straight through to the plugin's
 * ImeHandler.
 */
using LanriNia.Communicator.ImePlugin.ButtonTypes;
using LanriNia.Communicator.ImePlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.ImePlugin
{
	public class CandidateListScrollHelper
	{
		private readonly global::LanriNia.Communicator.ImePlugin.ImePlugin _imePlugin;

		/// <summary>
		/// Zero-based page number; the candidates on page n start at index n times the page size.
		/// </summary>
		private int _scrollLevel;

		private int _maxScrollLevel;

		public int CandidateListScrollLevel
		{
			get
			{
				return _scrollLevel;
			}
			set
			{
				_scrollLevel = value;
			}
		}

		public CandidateListScrollHelper(global::LanriNia.Communicator.ImePlugin.ImePlugin imePlugin)
		{
			_imePlugin = imePlugin;
			_scrollLevel = 0;
			_maxScrollLevel = 0;
		}

		public void SetCandidateListPageSize()
		{
			int pageSize = _imePlugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
			_imePlugin.ImeHandler.SetCandidateListPageSize(pageSize);
		}

		public int GetCandidateCount()
		{
			return _imePlugin.ImeHandler.GetCandidateCount();
		}

		public string GetCandidateAt(int index)
		{
			return _imePlugin.ImeHandler.GetCandidateAt(index);
		}

		public void SelectCandidateAt(int index)
		{
			_imePlugin.ImeHandler.SelectCandidateAt(index);
		}

		public void SetScollLevel(int selectedIndex)
		{
			int candidatesPerPage = _imePlugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
			if (candidatesPerPage > 0)
			{
				int previousScrollLevel = _scrollLevel;
				// For example, with 4 candidate buttons, selected index 9 gives page 2; the
				// buttons are refreshed only when the page actually changes.
				_scrollLevel = selectedIndex / candidatesPerPage;
				if (_scrollLevel != previousScrollLevel)
				{
					UpDateButtons();
				}
			}
			else
			{
				_scrollLevel = 0;
			}
		}

		public void ScrollStart()
		{
			_scrollLevel = 0;
		}

		public void UpDateButtons()
		{
			_imePlugin.UpdateButtons(CandidateListButtonType.ButtonTypeID);
		}

		public void ScrollNext()
		{
			int candidateCount = GetCandidateCount();
			if (candidateCount > 0)
			{
				int candidatesPerPage = _imePlugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
				if (candidatesPerPage > 0)
				{
					// With 4 buttons, 10 candidates give 10/4 = 2 with a remainder, so pages 0 to
					// 2 exist; 8 candidates give 2 with no remainder, so the last page is 1.
					_maxScrollLevel = GetCandidateCount() / candidatesPerPage;
					if (candidateCount % candidatesPerPage == 0)
					{
						_maxScrollLevel--;
					}
					if (_scrollLevel < _maxScrollLevel)
					{
						_scrollLevel++;
						_imePlugin.ImeHandler.SelectCandidateAt(candidatesPerPage * _scrollLevel);
					}
					else
					{
						_scrollLevel = 0;
						_imePlugin.ImeHandler.SelectCandidateAt(candidatesPerPage * _scrollLevel);
					}
					UpDateButtons();
				}
			}
		}

		public void ScrollPrevious()
		{
			int candidateCount = GetCandidateCount();
			if (candidateCount > 0)
			{
				int candidatesPerPage = _imePlugin.DisplayDocument.Display.ActivePage.GetHighestListIndexByType(CandidateListButtonType.ButtonTypeID) + 1;
				if (candidatesPerPage > 0)
				{
					_maxScrollLevel = candidateCount / candidatesPerPage;
					if (candidateCount % candidatesPerPage == 0)
					{
						_maxScrollLevel--;
					}
					if (_scrollLevel > 0)
					{
						_scrollLevel--;
						_imePlugin.ImeHandler.SelectCandidateAt(candidatesPerPage * _scrollLevel);
					}
					else
					{
						_scrollLevel = _maxScrollLevel;
						_imePlugin.ImeHandler.SelectCandidateAt(candidatesPerPage * _scrollLevel);
					}
					UpDateButtons();
				}
			}
		}
	}
}
