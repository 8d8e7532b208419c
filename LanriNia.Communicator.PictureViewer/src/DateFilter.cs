/*
 * Groups the picture library into a tree of year, month and day groups built from each picture's
 * Created date, with pictures as leaves of their day. Each group's child collection starts with a
 * ".." item linking back to the level above, and navigation swaps _outputItems to a group's child
 * or back. Library additions and removals are merged into the existing tree by climbing to the top
 * with GoToTopRememberPath, editing through GetItemForDay and descending again with
 * BackToRemeberedPosition. SetDetails rebuilds the breadcrumb text from the ParrentItem chain of
 * the current level.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PictureViewer.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.PictureViewer
{
    public class DateFilter : PictureViewerFilter
    {
        /// <summary>
        /// Created on first access of GroupPicture from the embedded calendar image, then reused as
        /// the thumbnail of every group.
        /// </summary>
        private TempFile _groupPicture;

        public string GroupPicture
        {
            get
            {
                if (_groupPicture == null)
                {
                    _groupPicture = new TempFile(Resources.calendar_month_128, "calendar.png");
                }
                return _groupPicture.Path;
            }
        }

        /// <summary>
        /// IDs of the groups between the top and the current level, pushed while climbing so that
        /// the year ID ends on top and pops first when descending.
        /// </summary>
        private Stack<string> _pathUp = new Stack<string>();

        private Stack<string> _detailsCreator = new Stack<string>();

        public DateFilter()
        {
            _outputItems = new ItemsCollection(this, new List<Item>());
            _groupsAvailable = true;
        }

        public override string Name
        {
            get { return Resources.FilterDate; }
        }

        public override string ID
        {
            get { return "{A2B7BC3E-81E2-4c39-B249-6F4328E52157}"; }
        }

        /// <summary>
        /// Returns the current collection unchanged while the library is not ready. The tree is
        /// built only while _outputItems is empty; when it already holds items, the current level
        /// is kept and only selection, viewer and details are reset.
        /// </summary>
        public override ItemsCollection Apply(ItemsCollection inList)
        {
            _lastApplied = ID;
            if (!_pictureLibrary.Ready)
                return _outputItems;
            if (_outputItems.Items.Count == 0)
            {
                // A fresh top-level collection is needed because GetItemForYear searches and
                // extends _outputItems directly.
                _outputItems = new ItemsCollection(this, new List<Item>());

                //INITIAL FILL UP////////////////////
                Item newItem;
                foreach (Picture p in _pictureLibrary.Pictures)
                {
                    newItem = GetItemForDay(p.Created);
                    newItem.Child.Items.Add(p);
                }

                //SORTING////////
                _outputItems.Items.Sort(new DateSorter());
                foreach (Item i in _outputItems)
                {
                    i.Child.Items.Sort(new DateSorter());
                    foreach (Item mi in i.Child.Items)
                    {
                        mi.Child.Items.Sort(new DateSorter());
                        if (mi.Title != "..")
                            mi.Title = GetMonthNameAsString(int.Parse(mi.Title ));

                        foreach (Item di in mi.Child.Items)
                        {
                            // LastComparer keeps the back item first and orders the day's pictures
                            // newest first.
                            di.Child.Items.Sort(new LastComparer());
                        }
                    }
                }
            }

            //DEMARK PICTURES
            DeselectAllInLibrary();

            //SET PICTURES
            SetViewer();

            //DETAILS
            SetDetails();

            return _outputItems;
        }

        /// <summary>
        /// Nothing happens until the library is ready. A rebuild reapplies only when this filter
        /// was applied last; additions and removals are merged only once a tree exists, and any
        /// other reason returns false.
        /// </summary>
        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            if (_pictureLibrary.Ready)
            { 
                switch (args.Reason)
                {
                    case ChangeReason.building:
                        if (_lastApplied == ID)
                        {
                            Apply(null);
                            return true;
                        }
                        return false;
                    case ChangeReason.itemsAdded:
                        if (_outputItems.Items.Count > 0)
                            return AddNewItems(args.ItemsIds);
                        break;
                    case ChangeReason.itemsRemoved:
                        if (_outputItems.Items.Count > 0)
                            return RemoveItems(args.ItemsIds);
                        break;
                }
            }
            return false;
        }

        /// <summary>
        /// Selecting ".." moves up to the collection above (the back item's Parrent), another group
        /// moves down into its child, and a picture is handed to the selection and viewer helpers.
        /// </summary>
        public override bool PerformSelect(Item selected, SelectionType type)
        {
            if (selected.IsGroup)
            {
                if (selected.ID == "..")
                    _outputItems = selected.Parrent;
                else
                    _outputItems = selected.Child;

                DeselectAllInLibrary();
                SetViewer();
                SetDetails();
            }
            else
            {
                SelectPicture(selected, type);
                UpdateSelectedInViewer(selected);
            }
            return true;
        }

        /// <summary>
        /// Does nothing at the top level, which is recognized by a first item without Parrent. With
        /// oneUp and a back item first it climbs one level, otherwise it returns to the years.
        /// </summary>
        public override void ResetPosition(bool oneUp)
        {
            if (_outputItems.Items.Count > 0 && _outputItems.Items[0].Parrent != null)
            {
                DeselectAllInLibrary();

                if (oneUp && _outputItems.Items.Count > 0 && _outputItems.Items[0].ID == "..")
                {
                    _outputItems = _outputItems.Items[0].Parrent;
                }
                else
                    GoToTop();

                SetDetails();
                SetViewer();
                FireOnItemsCollectionChanged(new OnItemsChangeEventArgs(false));
            }
        }

        /// <summary>
        /// Merges pictures from the top level and then restores the previous path, so the view
        /// stays where it was if that path still exists. A picture whose ID is already in its day
        /// group is skipped. A change is reported only while this filter is the active one.
        /// </summary>
        private bool AddNewItems(List<Item> toAdd)
        {
            bool change = false;

            GoToTopRememberPath(false);
            Item newItem;
            bool exists;
            foreach (Picture p in toAdd)
            {
                newItem = GetItemForDay(p.Created);
                // A day group holding only its back item has just been created, so its month may
                // still carry the numeric title from GetItemForMonth and is renamed from its ID
                // here.
                if (newItem.Child.Items.Count == 1)
                    newItem.ParrentItem.Title = GetMonthNameAsString(int.Parse(newItem.ParrentItem.ID));

                exists = false;
                foreach (Item contained in newItem.Child.Items)
                {
                    if (contained.ID == p.ID)
                    {
                        exists = true;
                        break;
                    }
                }
                if (!exists)
                {
                    newItem.Child.Items.Add(p);
                    change = true;
                }
            }

            BackToRemeberedPosition();
            SetDetails();

            if (_lastApplied == ID)
            {
                SetViewer();
                return change;
            }
            return false;
        }

        /// <summary>
        /// Each picture's day group is found from its Created date at the top level; after removal,
        /// DeleteEmptyPaths prunes groups left with nothing but "..". Returns true whenever this
        /// filter is the active one.
        /// </summary>
        private bool RemoveItems(List<Item> list)
        {
            bool change = false;

            GoToTopRememberPath(false);

            Item parrent;
            Item toRemove;
            foreach (Item p in list)
            {
                GoToTop();
                parrent = GetItemForDay(((Picture)p).Created);
                toRemove = null;

                change = false;
                foreach (Item contained in parrent.Child.Items)
                {
                    if (contained.ID == p.ID)
                    {
                        toRemove = contained;
                        change = true;
                        break;
                    }
                }
                if (change)
                {
                    parrent.Child.Items.Remove(toRemove);
                    DeleteEmptyPaths(parrent.Child);
                }
            }
            BackToRemeberedPosition();
            SetDetails();

            if (_lastApplied == ID)
            {
                SetViewer();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Descends from the top by popping one group ID per level, so a remembered path of 2021,
        /// 3, 12 walks year, month and day. If an ID is no longer present, the stack is cleared and
        /// the view stays at the deepest level found. The loop ends once the stack is empty.
        /// </summary>
        private void BackToRemeberedPosition()
        {
            GoToTop();
            bool error = false;
            do
            {
                if (_pathUp.Count > 0)
                {
                    error = true;
                    string year = _pathUp.Pop();
                    Item yearItem = null;
                    foreach (Item item in _outputItems)
                    {
                        if (item.ID == year)
                        {
                            yearItem = item;
                            error = false;
                            break;
                        }
                    }
                    if (error)
                    {
                        _pathUp.Clear();
                        //is invalid
                    }
                    else
                        _outputItems = yearItem.Child;
                }
                else
                    error = true;
            } while (!error);
        }

        /// <summary>
        /// Climbs by following the Parrent of the first item, which below the top is the back item,
        /// and pushes the ID of the group being left; only the outermost call clears the stack.
        /// From day 12 of March 2021 it pushes 12, 3 and 2021 in that order.
        /// </summary>
        private void GoToTopRememberPath(bool recursiveCall)
        {
            if (!recursiveCall)
                _pathUp.Clear();


            if (_outputItems.Items.Count > 0 && _outputItems.Items[0].Parrent != null)
            {
                _pathUp.Push(_outputItems.Items[0].ParrentItem.ID);
                _outputItems = _outputItems.Items[0].Parrent;
                GoToTopRememberPath(true);
            }
        }
        /// <summary>
        /// The same climb without recording the path; it stops when the first item has no Parrent,
        /// as top-level year items do.
        /// </summary>
        private void GoToTop()
        {
            if (_outputItems.Items.Count > 0 && _outputItems.Items[0].Parrent != null)
            {
                _outputItems = _outputItems.Items[0].Parrent;
                GoToTop();
            }
        }

        /// <summary>
        /// While a collection holds only its back item, the group owning it is removed from the
        /// collection above, and that collection is checked next. Removing the last picture of a
        /// day can thus remove the day, its month and its year.
        /// </summary>
        private void DeleteEmptyPaths(ItemsCollection start)
        {
            while (start.Items.Count == 1 && start.Items[0].ID == "..")
            {
                Item toRemove = start.Items[0].ParrentItem;
                start = start.Items[0].Parrent;
                start.Items.Remove(toRemove);
            }
        }

        /// <summary>
        /// Looks the year up in _outputItems, so callers must be at the top level. A new year gets
        /// no Parrent or ParrentItem, which is how GoToTop and SetDetails recognize the top, and a
        /// child collection whose back item points at this level.
        /// </summary>
        private Item GetItemForYear(DateTime year)
        {
            Item selected = null;
            foreach (Item i in _outputItems)
            {
                if (i.ID == year.Year.ToString())
                {
                    return i;
                }
            }
            selected = new Item(year.Year.ToString(), true, year.Year.ToString(), new GraphicalObject(GroupPicture));
            ItemsCollection newChild = new ItemsCollection(this,new List<Item>());
            Item backItem = new Item("..", true, "..", new GraphicalObject(_document.DefaultBackPicture), _outputItems, selected, new ItemsCollection(this, new List<Item>()));
            newChild.Items.Add(backItem);
            selected.Child = newChild;
            _outputItems.Items.Add(selected);
            return selected;
        }

        private Item GetItemForMonth(DateTime month)
        {
            Item yearItem = GetItemForYear(month);
            Item selected = null;
            foreach (Item i in yearItem.Child)
            {
                if (i.ID == month.Month.ToString())
                {
                    return i;
                }
            }
            // Unlike a year, a month records its containing collection and its year as parents,
            // and its title starts as the month number.
            selected = new Item(month.Month.ToString(), true, month.Month.ToString(), new GraphicalObject(GroupPicture),yearItem.Child,yearItem, null);
            ItemsCollection newChild = new ItemsCollection(this, new List<Item>());
            Item backItem = new Item("..", true, "..", new GraphicalObject(_document.DefaultBackPicture), yearItem.Child, selected, new ItemsCollection(this, new List<Item>()));
            newChild.Items.Add(backItem);
            selected.Child = newChild;
            yearItem.Child.Items.Add(selected);
            return selected;
        }

        private Item GetItemForDay(DateTime day)
        {
            Item monthItem = GetItemForMonth(day);
            Item selected = null;
            foreach (Item i in monthItem.Child)
            {
                if (i.ID == day.Day.ToString())
                {
                    return i;
                }
            }
            selected = new Item(day.Day.ToString(), true, day.Day.ToString(), new GraphicalObject(GroupPicture), monthItem.Child, monthItem,null );
            ItemsCollection newChild = new ItemsCollection(this, new List<Item>());
            Item backItem = new Item("..", true, "..",new GraphicalObject(_document.DefaultBackPicture), monthItem.Child, selected,null);
            newChild.Items.Add(backItem);
            selected.Child = newChild;
            monthItem.Child.Items.Add(selected);
            return selected;
        }

        /// <summary>
        /// Starts from the group owning the current level (the first item's ParrentItem) and pushes
        /// title, then separator, while climbing, so popping yields top-down text. Day 12 of March
        /// 2021 gives "&gt;2021&gt;March&gt;12" with the month localized; at the top level the text
        /// stays empty.
        /// </summary>
        private void SetDetails()
        {
            _details = "";
            if (_outputItems.Items.Count == 0)
                return;

            _detailsCreator.Clear();
            Item parrent = _outputItems.Items[0].ParrentItem;
            while (parrent != null)
            {
                _detailsCreator.Push(parrent.Title);
                _detailsCreator.Push(">");
                parrent = parrent.ParrentItem;
            }

            while (_detailsCreator.Count > 0)
            {
                _details += _detailsCreator.Pop();
            }
        }

        /// <summary>
        /// Maps 1 to 12 onto localized month names; any other number yields an empty string.
        /// </summary>
        public static string GetMonthNameAsString(int i)
        {
            switch (i)
            {
                case 1:
                    return Resources.MonthJanuary;
                case 2:
                    return Resources.MonthFebruary; 
                case 3:
                    return Resources.MonthMarch;
                case 4:
                    return Resources.MonthApril;
                case 5:
                    return Resources.MonthMay;
                case 6:
                    return Resources.MonthJune;
                case 7:
                    return Resources.MonthJuly;
                case 8:
                    return Resources.MonthAugust;
                case 9:
                    return Resources.MonthSeptember;
                case 10:
                    return Resources.MonthOctober;
                case 11:
                    return Resources.MonthNovember;
                case 12:
                    return Resources.MonthDecember;
            }
            return "";
        }
    }
}
