/*
 * Implements a command that moves the shared user-list scroll position, the document's
 * UserPreviewScrollStatus, one step up or down and then asks the plugin to refresh its buttons.
 * The direction is kept as an integer property under a single key. ShowDialog writes that
 * property, and Execute and GetDetails read it back with Down as the default. Scrolling down is
 * capped by a maximum level, worked out from how many user name or preview list rows the active
 * page holds and how many users the application has. Scrolling up stops at zero.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Users.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Users
{
    class ScrollUserCommand : PluginCommandClass<UsersDocument>
    {
        #region Private Consts
        /// <summary>
        /// Key of the only property this command stores; ShowDialog replaces the whole property
        /// list with just this entry.
        /// </summary>
        private const string PropScrollDirection = "Scroll Direction";
        #endregion

        #region Private Variables
        private static string CommandID
        {
            get { return "{1694EB31-CA62-4797-BDE9-312C943CAE36}"; }
        }
        #endregion

        #region Constructors
        public ScrollUserCommand():
            base( CommandID, UsersResources.ScrollUserDownName, UsersResources.ScrollUserDownDescription, 
            UsersResources.SubSystem, UsersResources.PluginName)
        {

            // Flags the command as having a settings dialog, which ShowDialog below supplies.
            HasDialog = true;
        }
        #endregion

        #region IPluginCommand Members

        public override void  Execute(List<IProperty> properties)
        {
            if (!Document.Initialize())
            {
                return;
            }

            ScrollDirection direction = GetScrollDirection(properties);

            if (direction == ScrollDirection.Down)
            {
                ScrollDown();
            }
            else if (direction == ScrollDirection.Up)
            {
                ScrollUp();
            }
            // Buttons are refreshed even when the direction matched neither case, so list buttons
            // redraw from the current scroll status.
            UpdateButtons();
        }

        private ScrollDirection GetScrollDirection(List<IProperty> properties)
        {
            ScrollDirection scrollDirection = ScrollDirection.Down;
            try
            {
                // The stored integer is cast straight to the enum, and a missing property yields
                // Down. If reading throws, the exception is shown and Down is kept.
                scrollDirection =  (ScrollDirection) GetPropertyValue (properties, PropScrollDirection, (int)(ScrollDirection.Down));

            } catch (Exception exception) 
            {
                ExceptionHandler.ShowException(exception);
            }
            return scrollDirection;
        }

        private void ScrollDown()
        {
            // Example: with a maximum level of 2, status 1 moves to 2 and status 2 stays at 2.
            int level = Math.Min(Document.UserPreviewScrollStatus +1, GetMaxScrollLevel());
            SetScrollLevel(level);
        }

        private void ScrollUp()
        {
            int level = Math.Max(0, Document.UserPreviewScrollStatus - 1);
            SetScrollLevel(level);
        }


        /// <summary>
        /// Gets Max Level for scrolling through users in speficied cases 
        /// currently when one UserPreviewButton or one UserNameButton exist.
        /// </summary>
        private int GetMaxScrollLevel()
        {
            int numberOfScrollViewButtons = GetScrollViewButtonCount();
            int totalNumberOfElements = GetTotalNumberOfElements();

            // With no list buttons or no users, only level 0 exists; this check also keeps the
            // division below from dividing by zero.
            if (numberOfScrollViewButtons <= 0 || totalNumberOfElements <= 0)
            {
                return 0;
            }

            // Gives the number of pages after the first. Example: 10 users on 4 rows gives
            // (10-1)/4 = 2, so levels 0, 1 and 2 show users 0-3, 4-7 and 8-9. Subtracting one
            // stops an exact fit, such as 8 users on 4 rows, from adding an empty last page.
            return (totalNumberOfElements -1) / numberOfScrollViewButtons;
        }

        /// <summary>
        /// Create and show a dialog for settings the scroll direction property.
        /// </summary>
        /// <param name="properties">The current set of properties for this plugin command.</param>
        /// <returns><c>true</c> if the user pressed OK; <c>false</c> otherwise.</returns>
        public override bool  ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dialog = new VerticalScrollDirectionDialog(
                Name);
            dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PropScrollDirection, (int)(ScrollDirection.Down));

            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                // Stores the direction as the text of its integer value, the same key that Execute
                // and GetDetails read.
                properties.Add(new PropertyClass(PropScrollDirection,((int)(dialog.ScrollDirection)).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection scrollDirection = (ScrollDirection)GetPropertyValue(properties, PropScrollDirection, (int)(ScrollDirection.Down));
            switch (scrollDirection)
            {
                case ScrollDirection.Down:
                    return UsersResources.Down;
                case ScrollDirection.Up:
                    return UsersResources.Up;
                default:
                    // Any value other than Down or Up shows no details.
                    return String.Empty;
            }
        }
        #endregion

        #region Scroll Helpers
        private int GetScrollViewButtonCount()
        {
            // Calculate the max scroll level from the active page, this
            // gives a better result since some users may not be visible
            // on all pages (_when_ all users are not visible).
            Page activePage = Document.DisplayDocument.Display.ActivePage;
            // Takes the larger of the two highest indexes, so a page with name buttons at indexes
            // 0-2 and preview buttons at 0-1 counts 3 rows.
            int highestIndex = Math.Max(activePage.GetHighestListIndexByType(UserNameButtonType.ButtonTypeID), 
                activePage.GetHighestListIndexByType(UserPreviewButtonType.ButtonTypeID));
            int buttons = highestIndex + 1;
            return buttons;
        }

        private   void UpdateButtons()
        {
            UsersPlugin plugin = (UsersPlugin)this.Plugin;
            // Casts the owning plugin to UsersPlugin to reach its UpdateButtons.
            plugin.UpdateButtons();
        }

        private   void SetScrollLevel(int level)
        {
            // The list button types multiply this shared value by their row count to choose which
            // users they show.
            Document.UserPreviewScrollStatus = level;
        }

        private int GetTotalNumberOfElements() 
        {
            return Document.DisplayDocument.Application.UserInformationCollection.Count;
        }

        #endregion

    }
}
