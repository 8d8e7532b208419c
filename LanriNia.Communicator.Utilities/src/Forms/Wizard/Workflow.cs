/*
 * Holds an ordered list of wizard pages with a cursor marking the current page. Moves shift the
 * cursor by one within the list's bounds. A workflow can check whether it may take over from
 * another workflow at a given page, and then jump its cursor to that page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LanriNia.Communicator.Utilities.Forms.Wizard
{
    public class Workflow
    {
        private List<IWizardPage> _pages;
        /// <summary>
        /// Position in _pages of the shown page; it starts at 0 and is changed only by MoveNext,
        /// MoveBack and SwitchToPage.
        /// </summary>
        private int _currentPageIndex;

        public String Name { get; private set; }
        public String Title { get; private set; }

        public IWizardPage CurrentPage
        {
            get { return _pages[_currentPageIndex]; }
        }

        public Workflow(String name, IEnumerable<IWizardPage> pages)
        {
            Name = name;
            SetPages(pages);
        }

        public Workflow(String name, IEnumerable<IWizardPage> pages, String title) : this(name, pages)
        {
            Title = title;
        }

        public Boolean MoveNext()
        {
            if (CanMoveNext())
            {
                _currentPageIndex++;
                return true;
            }

            return false;
        }

        private void SetPages(IEnumerable<IWizardPage> pages)
        {
            _pages = pages.ToList();
        }

        public Boolean MoveBack()
        {
            if (CanMoveBack())
            {
                _currentPageIndex--;
                return true;
            }

            return false;
        }

        public Boolean CanMoveNext()
        {
            // With three pages the cursor ranges from 0 to 2, so moving next is allowed only at 0
            // or 1.
            return _currentPageIndex < _pages.Count - 1;
        }

        public Boolean CanMoveBack()
        {
            return _currentPageIndex > 0;
        }

        public virtual bool CanMigrateFromWorkflow(Workflow workflow, IWizardPage sourcePage)
        {
            // couldn't migrate if source page is not part of current workflow
            if (!_pages.Contains(sourcePage))
            {
                return false;
            }

            // Compares, in order, the pages before sourcePage in both workflows. For example,
            // leaving [A, B, C] at B for [A, B, D] gives [A] on both sides, so migration is
            // allowed; a target of [X, B, D] is refused.
            var workflowPagesBeforeSourcePage = _pages.TakeWhile(wf => wf != sourcePage);
            var sourceWorkflowPagesBeforeSourcePage = workflow._pages.TakeWhile(wf => wf != sourcePage);
            return workflowPagesBeforeSourcePage.SequenceEqual(sourceWorkflowPagesBeforeSourcePage);
        }

        public virtual bool IsStructureValid()
        {
            // Valid only when no page object appears twice, which keeps the IndexOf lookup in
            // SwitchToPage unambiguous.
            return !_pages.GroupBy(p => p).Any(g => g.Count() > 1);
        }

        public virtual bool IsPagesStateValid()
        {
            return _pages.All(p => p.IsValid());
        }

        public void InitializePages()
        {
            _pages.ForEach(p => p.Initialize());
        }

        public void SwitchToPage(IWizardPage targetPage)
        {
            var index = _pages.IndexOf(targetPage);
            if (index == -1)
            {
                throw new ArgumentException("targetPage", "There is no targetPage in workflow.");
            }

            _currentPageIndex = index;
        }
    }
}
