/*
 * Holds the phrase plugin's per-user navigation state: which phrase list is selected, which phrase
 * within it is selected, how far each of the two button grids has scrolled, the edit modes, a
 * remembered selection and the highlight colors. The query and edit methods resolve the active
 * user's phrase list collection through Plugin, so Plugin must be set before NewUserLogin or any
 * list operation runs. Selections are plain indices, and the validity checks treat any index
 * outside 0..Count-1 as no selection. Scroll levels are page numbers: a level times the number of
 * buttons of that kind on the active page gives the first index shown, and the button types use
 * this to map a button to an item.
 */
using System;
using LanriNia.Communicator.PhrasePlugin.Properties;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PhrasePlugin
{
	public class PhraseHandler
	{
        /// <summary>
        /// Mode flag for phrase editing; this class only stores it and resets it to UNDEFINED on
        /// login.
        /// </summary>
        public enum EditPhraseStateEnum
        {
            UNDEFINED,
            EDIT_NEW_PHRASE,
            EDIT_EXISTING_PHRASE
        }

        /// <summary>
        /// The same kind of mode flag for editing whole phrase lists, also reset to UNDEFINED on
        /// login.
        /// </summary>
        public enum EditPhraseListStateEnum
        {
            UNDEFINED,
            EDIT_NEW_PHRASE_LIST,
            EDIT_EXISTING_PHRASE_LIST
        }

        /// <summary>
        /// Selection copied by RememberSelectedPhrase and consumed by SelectRememberedPhrase.
        /// </summary>
        private int _RememberedPhraseIndex = 0;
        private int _RememberedPhraseListIndex = 0;
        private EditPhraseStateEnum _editPhraseState = EditPhraseStateEnum.UNDEFINED;
        private EditPhraseListStateEnum _editPhraseListState = EditPhraseListStateEnum.UNDEFINED;

		private PluginClass _Plugin;
		private int _SelectedPhrase;
		private int _SelectedPhraseList;
		/// <summary>
		/// Page numbers into the phrase grid and the list grid; the scroll methods keep them
		/// between 0 and the last page computed from the current counts.
		/// </summary>
		private int _PhraseScrollLevel;
		private int _PhraseListScrollLevel;
		/// <summary>
		/// One-shot flags: PhraseListButtonType loads the list highlight colors only while
		/// _PhraseListInitialize is false, then sets it.
		/// </summary>
		private bool _PhraseItemInitialize;
        private bool _PhraseListInitialize;
        /// <summary>
        /// Requests to jump to the last page; PhraseListButtonType consumes and clears the list
        /// flag on its next update.
        /// </summary>
        private bool _goToListEndPhraseList;
        private bool _goToListEndPhrase;
		private bool _isInitialized;

        /// <summary>
        /// Highlight colors stay -1 until set through their properties.
        /// </summary>
        private int _phraseItemSelectedBorderColor = -1;
        private int _phraseItemSelectedBGColor = -1;

        private int _phraseListSelectedBorderColor = -1;
        private int _phraseListSelectedBGColor = -1;

        public PhraseHandler()
        {
            _isInitialized = false;
        }

        /// <summary>
        /// Resets selection, scrolling and edit modes for a newly logged-in user.
        /// SetDefaultPhraseList runs last, so it replaces the -1 just given to the list selection,
        /// while the phrase selection stays -1.
        /// </summary>
        public void NewUserLogin()
        {
            _RememberedPhraseIndex = -1;
            _RememberedPhraseListIndex = -1;
            _SelectedPhrase = -1;
            _SelectedPhraseList = -1;
            _PhraseScrollLevel = 0;
            _PhraseListScrollLevel = 0;
            _editPhraseState = EditPhraseStateEnum.UNDEFINED;
            _editPhraseListState = EditPhraseListStateEnum.UNDEFINED;

            SetDefaultPhraseList();
        }

        /// <summary>
        /// Only raises the flag; both button types call this on an update while IsInitialized is
        /// false.
        /// </summary>
        public void Initialize()
        {
            IsInitialized = true;
        }

		/// <summary>
		/// Stores the index GetIndexOf reports for the name without checking it, and leaves
		/// SelectedPhrase unchanged. Later callers rely on IsSelectedPhraseListValid or
		/// GetSelectedPhraseList to reject an index outside the collection.
		/// </summary>
		public void SetSelectedPhraseList(string phraseListName)
		{
            PhraseListCollection phraseListCollection = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;
            SelectedPhraseList = phraseListCollection.GetIndexOf(phraseListName);
		}

        public void RememberSelectedPhrase()
        {
            _RememberedPhraseIndex = SelectedPhrase;
            _RememberedPhraseListIndex = SelectedPhraseList;
        }

        /// <summary>
        /// Restores both indices and then clears the saved copy. For example, saved list 2 and
        /// phrase 5 become the selection once, and a second call selects -1 and -1.
        /// </summary>
        public void SelectRememberedPhrase()
        {
            SelectedPhrase = _RememberedPhraseIndex;
            SelectedPhraseList = _RememberedPhraseListIndex;

            _RememberedPhraseIndex = -1;
            _RememberedPhraseListIndex = -1;
        }

		/// <summary>
		/// Read-only here; only the scroll methods and ScrollToBottomPhraseList change it.
		/// </summary>
		public int PhraseListScrollLevel
		{
			get { return _PhraseListScrollLevel; }
		}

		public bool GoToListEndPhraseList
		{
			get { return _goToListEndPhraseList; }
			set { _goToListEndPhraseList = value; }
		}

		public bool GoToListEndPhrase
		{
			get { return _goToListEndPhrase; }
			set { _goToListEndPhrase = value; }
		}

		public bool PhraseListInitialize
		{
			get { return _PhraseListInitialize; }
			set { _PhraseListInitialize = value; }
		}

        public int PhraseListSelectedBorderColor
        {
            get { return _phraseListSelectedBorderColor; }
            set { _phraseListSelectedBorderColor = value; }
        }

        public int PhraseListSelectedBGColor
        {
            get { return _phraseListSelectedBGColor; }
            set { _phraseListSelectedBGColor = value; }
        }

        public int PhraseItemSelectedBGColor
        {
            get { return _phraseItemSelectedBGColor; }
            set { _phraseItemSelectedBGColor = value; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }

        public int PhraseItemSelectedBorderColor
        {
            get { return _phraseItemSelectedBorderColor; }
            set { _phraseItemSelectedBorderColor = value; }
        }

        public EditPhraseStateEnum EditPhraseState
        {
            get { return _editPhraseState; }
            set { _editPhraseState = value; }
        }

        public EditPhraseListStateEnum EditPhraseListState
        {
            get { return _editPhraseListState; }
            set { _editPhraseListState = value; }
        }

		public PluginClass Plugin
		{
			get { return _Plugin; }
			set { _Plugin = value; }
		}

		public int SelectedPhrase
		{
			get { return _SelectedPhrase; }
			set { _SelectedPhrase = value; }
		}

		public int PhraseScrollLevel
		{
			get { return _PhraseScrollLevel; }
			set	{ _PhraseScrollLevel = value; }
		}

		public int SelectedPhraseList
		{
			get	{ return _SelectedPhraseList; }
			set	{ _SelectedPhraseList = value; }
		}

		public bool PhraseItemInitialize
		{
			get { return _PhraseItemInitialize; }
			set { _PhraseItemInitialize = value; }
		}

        /// <summary>
        /// Selects the list whose name the collection reports as its default; the phrase selection
        /// is not touched.
        /// </summary>
        public void SetDefaultPhraseList()
        {
            PhraseListCollection phraseListCollection = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;
            string defaultListName = phraseListCollection.DefaultPhraseList;
            _SelectedPhraseList = phraseListCollection.GetIndexOf(defaultListName);
        }

        public bool IsSelectedPhraseListValid()
        {
            return IsPhraseListIndexValid(_SelectedPhraseList);
        }

        /// <summary>
        /// True only for 0 &lt;= index &lt; Count of the active user's collection. With 3 lists, 0
        /// to 2 pass and -1 or 3 fail.
        /// </summary>
        public bool IsPhraseListIndexValid(int phraseListIndex)
        {
            PhraseListCollection phraseListCollection = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            if ((phraseListIndex >= 0) && (phraseListIndex < phraseListCollection.Count))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks the phrase index against the currently selected list, not a list chosen by the
        /// caller, and returns false whenever no valid list is selected.
        /// </summary>
        public bool IsPhraseIndexValid(int phraseIndex)
        {
            PhraseListCollection phraseListCollection = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;

            if (IsSelectedPhraseListValid())
            {
                PhraseList phraseList = phraseListCollection.GetAt(_SelectedPhraseList);
                if ((phraseIndex >= 0) && (phraseIndex < phraseList.Count))
                {
                    return true;
                }
            }

            return false;
        }

        public bool IsSelectionValid()
        {
            return IsSelectedPhraseListValid() && IsPhraseIndexValid(_SelectedPhrase);
        }

		/// <summary>
		/// Swaps the selected phrase with the one before it and moves the selection along, so the
		/// same phrase stays selected. A selection of 3 swaps with 2 and becomes 2. Nothing happens
		/// at index 0, with no list, or with an out-of-range selection.
		/// </summary>
		public void MovePhraseUp()
		{
			PhraseList phraseList = GetSelectedPhraseList();
			if (phraseList == null)
			{
				return;
			}

			if ((SelectedPhrase < 0) || (SelectedPhrase >= phraseList.Count))
			{
				return;
			}

			int index1 = SelectedPhrase - 1;
			if (index1 >= 0)
			{
				SwapPhrase(phraseList, SelectedPhrase, index1);
	            SelectedPhrase = index1;
			}
		}

		/// <summary>
		/// Mirror of MovePhraseUp toward the end; the last phrase cannot move down.
		/// </summary>
		public void MovePhraseDown()
		{
			PhraseList phraseList = GetSelectedPhraseList();

			if (phraseList == null)
			{
				return;
			}

			if ((SelectedPhrase < 0) || (SelectedPhrase >= phraseList.Count))
			{
				return;
			}

			int index1 = SelectedPhrase + 1;

			if (index1 < phraseList.Count)
			{
                SwapPhrase(phraseList, SelectedPhrase, index1);
				SelectedPhrase = index1;
			}
		}

		/// <summary>
		/// Reorders whole lists in the collection, casting the indices to Int16 for Swap, and keeps
		/// the moved list selected; the first list stays put.
		/// </summary>
		public void MovePhraseListUp()
		{
			if ((SelectedPhraseList < 0) || (SelectedPhraseList >= GetPhraseListCount()))
			{
				return;
			}

			int index1 = SelectedPhraseList - 1;

			if (index1 >= 0)
			{
                Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection.Swap((Int16)SelectedPhraseList, (Int16)index1);
				SelectedPhraseList = index1;
			}
		}

		/// <summary>
		/// Same as MovePhraseListUp in the other direction; the last list stays put.
		/// </summary>
		public void MovePhraseListDown()
		{
			if ((SelectedPhraseList < 0) || (SelectedPhraseList >= GetPhraseListCount()))
			{
				return;
			}

			int index = SelectedPhraseList + 1;

			if (index < GetPhraseListCount())
			{
                Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection.Swap((Int16)SelectedPhraseList, (Int16)index);
				SelectedPhraseList = index;
			}
		}

		/// <summary>
		/// Moves one page down, then clamps to the last page. With a maximum of 2, a call at level
		/// 2 leaves it at 2.
		/// </summary>
		public void ScrollPhraseDown()
		{
            _PhraseScrollLevel = _PhraseScrollLevel + 1;
			_PhraseScrollLevel = Min(_PhraseScrollLevel, GetMaxPhraseScrollLevel());
		}

		/// <summary>
		/// Moves one page up, stopping at 0.
		/// </summary>
		public void ScrollPhraseUp()
		{
			_PhraseScrollLevel = _PhraseScrollLevel - 1;

			if (_PhraseScrollLevel < 0)
			{
				_PhraseScrollLevel = 0;
			}
		}

		public void ScrollPhraseListDown()
		{
			_PhraseListScrollLevel = _PhraseListScrollLevel + 1;
            _PhraseListScrollLevel = Min(_PhraseListScrollLevel, GetMaxPhraseListScrollLevel());
		}

        public void ScrollPhraseListUp()
		{
			_PhraseListScrollLevel = _PhraseListScrollLevel - 1;

			if (_PhraseListScrollLevel < 0)
			{
				_PhraseListScrollLevel = 0;
			}
		}

		private int Min(int x, int y)
		{
			if (x < y)
			{
				return x;
			}

			return y;
		}

		/// <summary>
		/// The last page index is (Count - 1) / buttons, so 10 phrases on 4 buttons give 9 / 4 = 2:
		/// pages 0..2 show 0-3, 4-7 and 8-9. An empty list gives -1 / 4 = 0 under C# truncating
		/// division, and a missing list or zero buttons gives 0.
		/// </summary>
		private int GetMaxPhraseScrollLevel()
		{
			PhraseList phrases = GetSelectedPhraseList();
			int phraseButtonCount = GetPhraseButtonCount();

			if ((phrases != null) && (phraseButtonCount != 0))
			{
				int scrollLevel = ((phrases.Count - 1) / phraseButtonCount);
	            return scrollLevel;
			}

			return 0;
		}

		/// <summary>
		/// Same page formula for the list grid, using the phrase list button count and requiring a
		/// positive count.
		/// </summary>
		private int GetMaxPhraseListScrollLevel()
		{
			int phraseListButtonCount = GetPhraseListButtonCount();
			PhraseListCollection phraseListCollection = GetPhraseListCollection();

			if ((phraseListCollection != null) && (phraseListButtonCount > 0))
			{
				int scrollLevel = (phraseListCollection.Count - 1) / phraseListButtonCount;
                return scrollLevel;
            }

			return 0;
		}

		public PhraseListCollection GetPhraseListCollection()
		{
			UserTools x = Plugin.DisplayDocument.Application.ActiveUser.UserTools;
			return x.PhraseListCollection;
		}

		/// <summary>
		/// Returns null instead of throwing when the selection is outside the collection. The move,
		/// scroll and edit methods use that null as their test for no list.
		/// </summary>
		public PhraseList GetSelectedPhraseList()
		{
            PhraseListCollection phraseListCollection = Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection;
            Int16 index = (Int16)SelectedPhraseList;

			if ((index >= 0) && (SelectedPhraseList < phraseListCollection.Count))
			{
				return phraseListCollection.GetAt(index);
			}

			return null;
		}

		/// <summary>
		/// Counts the buttons on the active page whose type matches the literal identifier;
		/// GetMaxPhraseScrollLevel uses this count as its page size.
		/// </summary>
		private int GetPhraseButtonCount()
		{
            return Plugin.DisplayDocument.Display.ActivePage.GetButtonCountByType(@"{18433AF0-F2B0-4b34-BD5A-F6BB5396F158}");
		}

		/// <summary>
		/// Page size for the list grid, taken from PhraseListButtonType's type identifier.
		/// </summary>
		private int GetPhraseListButtonCount()
		{
            int count = Plugin.DisplayDocument.Display.ActivePage.GetButtonCountByType(PhraseListButtonType.ButtonTypeID);
			return count;
		}

		/// <summary>
		/// Exchanges two entries together with their frequencies. The first entry's text and
		/// frequency are saved before being overwritten, then written into the second slot.
		/// </summary>
		private void SwapPhrase(PhraseList phrases, int x, int y)
		{
			if (phrases != null)
			{
				Int16 index1 = (Int16)x;
				Int16 index2 = (Int16)y;

				string phrase = phrases.GetAt(index1);
				int freq = phrases.GetFrequencyAt(index1);

				phrases.SetAt(index1, phrases.GetAt(index2), phrases.GetFrequencyAt(index2));
				phrases.SetAt(index2, phrase, freq);
			}
		}

		private int GetPhraseListCount()
		{
            return Plugin.DisplayDocument.Application.ActiveUser.UserTools.PhraseListCollection.Count;
		}

		/// <summary>
		/// Replaces the selected phrase's text while keeping its frequency; does nothing unless a
		/// valid list and phrase are selected.
		/// </summary>
		public void UpdateSelectedPhrase(string mbContent)
		{
			PhraseList phraseList = GetSelectedPhraseList();

			if (phraseList != null)
			{
				if ((SelectedPhrase >=0) && (SelectedPhrase < phraseList.Count))
				{
					phraseList.SetAt(SelectedPhrase, mbContent, phraseList.GetFrequencyAt(SelectedPhrase));
				}
			}
		}

		/// <summary>
		/// With no valid selected list, creates a list named by the PHRASE_LIST resource, selects
		/// it by name and adds the phrase there, so adding a phrase with nothing selected still
		/// stores it.
		/// </summary>
		public void AddPhraseToSelectedPhraseList(string mbContent)
		{
			PhraseList phraseList = GetSelectedPhraseList();
			if (phraseList != null)
			{
				phraseList.Add(mbContent);
			}
			else
			{
				AddPhraseList(PhraseRes.PHRASE_LIST);
                SetSelectedPhraseList(PhraseRes.PHRASE_LIST);
				phraseList = GetSelectedPhraseList();
				phraseList.Add(mbContent);
			}
		}

        /// <summary>
        /// Renames the selected list; does nothing when no valid list is selected.
        /// </summary>
        public void UpdateSelectedPhraseList(string mbContent)
        {
            PhraseList phraseList = GetSelectedPhraseList();
            if (phraseList != null)
            {
                phraseList.Name = mbContent;
            }
        }

		public void AddPhraseList(string mbContent)
		{	
			PhraseListCollection phraseListCollection = GetPhraseListCollection();
		    if (phraseListCollection != null)
			{
				phraseListCollection.Add(mbContent);
			}
		}

        /// <summary>
        /// Jumps straight to the last page computed by GetMaxPhraseScrollLevel.
        /// </summary>
        public void ScrollToBottomPhrase()
        {
            _PhraseScrollLevel = GetMaxPhraseScrollLevel();
        }

        /// <summary>
        /// Used by PhraseListButtonType when GoToListEndPhraseList is set.
        /// </summary>
        public void ScrollToBottomPhraseList()
        {
            _PhraseListScrollLevel = GetMaxPhraseListScrollLevel();
        }
	}
}
