namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using PluginBase;
    using PluginUtilities;
    using Dialogs;
    
    /// <summary>
    /// Plugin command that Scrolls Candidate List (generates input by browsing through Candidate List)
    /// Command ID : {552896AA-DFDE-4b32-83C4-2E0DE8213164}
    /// </summary>
    internal class ScrollCandidateListAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Holds the ScrollDirection enum as integer text.
        /// </summary>
        public const string DirectionProperty = "ScrollDirection";

        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{552896AA-DFDE-4b32-83C4-2E0DE8213164}"; }
        }

        /// <summary>
        /// Public constructor 
        /// </summary>
        public ScrollCandidateListAction()
            : base(
                CommandID,
                Properties.Resources.ScrollCandidateListActionName,
                Properties.Resources.ScrollCandidateListActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.CandidateListSubGroup)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties with type ScrollDirection</param>
        public override void Execute(List<IProperty> properties)
        {
            // Scrolling only happens during composition; otherwise the command does nothing.
            if (Document.ImeHandler.IsInComposition())
            {
                // A missing property defaults to 1, cast to ScrollDirection; ShowDialog and
                // GetDetails use the same default.
                ScrollDirection scrollDirection = (ScrollDirection)GetPropertyValue(properties, DirectionProperty, 1);
                // Input language 0 uses the Japanese handling; every other value is handled as
                // Chinese.
                if (Document.ImeHandler.GetInputLanguage() == 0)
                {
                    this.ScrollJapanese(scrollDirection);
                }
                else
                {
                    this.ScrollChinese(scrollDirection);
                }
            }
        }

        /// <summary>
        /// Scroll for chinese
        /// </summary>
        /// <param name="direction">direction</param>
        private void ScrollChinese(ScrollDirection direction)
        {
            // Chinese paging is done with PageDown and PageUp keys, and single steps with the
            // arrow keys.
            if (direction == ScrollDirection.Down)
            {
                TextSender.Send("{PGDN}", Document.DisplayDocument, false);
            }
            else if (direction == ScrollDirection.Up)
            {
                TextSender.Send("{PGUP}", Document.DisplayDocument, false);
            }
            else if (direction == ScrollDirection.OneUp)
            {
                TextSender.Send("{UP}", Document.DisplayDocument, false);
            }
            else if (direction == ScrollDirection.OneDown)
            {
                TextSender.Send("{DOWN}", Document.DisplayDocument, false);
            }
        }

        /// <summary>
        /// Scroll for japanese
        /// </summary>
        /// <param name="direction">direction</param>
        private void ScrollJapanese(ScrollDirection direction)
        {
            if (direction == ScrollDirection.Down)
            {
                // Japanese paging goes through ScrollHelper rather than a key; only single steps
                // send keys.
                Document.ScrollHelper.ScrollNext();
            }
            else if (direction == ScrollDirection.Up)
            {
                Document.ScrollHelper.ScrollPrevious();
            }
            else if (direction == ScrollDirection.OneUp)
            {
                TextSender.Send("{UP}", Document.DisplayDocument, false);
            }
            else if (direction == ScrollDirection.OneDown)
            {
                // A single step down sends a space, not the Down arrow, on the Japanese path.
                TextSender.Send(" ", Document.DisplayDocument, false);
            }
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            var dialog = new ScrollDirectionDialog(Name);
            dialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, DirectionProperty, 1);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Stored as the enum's integer text for GetPropertyValue to read back.
                properties.Add(new PropertyClass(DirectionProperty, ((int)dialog.ScrollDirection).ToString()));
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Details to add after the name of the function in the actions window
        /// </summary>
        /// <param name="properties">Properties that has the data</param>
        /// <returns>Scroll Direction</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            ScrollDirection scrollDirection = (ScrollDirection)GetPropertyValue(properties, DirectionProperty, 1);
            if (scrollDirection == ScrollDirection.Down)
            {
                return Properties.Resources.PageDown;
            }
            else if (scrollDirection == ScrollDirection.Up)
            {
                return Properties.Resources.PageUp;
            }
            else if (scrollDirection == ScrollDirection.OneUp)
            {
                return Properties.Resources.OneUp;
            }
            
            // Any value that is not Down, Up or OneUp is described as OneDown, including values
            // outside the enum.
            return Properties.Resources.OneDown;
        }
    }
}
