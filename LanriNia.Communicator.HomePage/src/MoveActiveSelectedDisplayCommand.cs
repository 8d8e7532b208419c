/*
 * Moves the active entry of a content context's selected page-set list to a new position, as a
 * button-only command with a settings dialog. Execute acts only while a display button is pressed
 * and the context has an active entry. It gets the target from ComputeNewIndex, moves the entry
 * with MoveActiveSelectedPageSet, then points the active index at the new slot so the same page
 * set stays active. Settings live in a flat property list that the nested PropertiesWrapper reads
 * and writes; ShowDialog fills it from the dialog and GetDetails turns it into a summary.
 */
#region Using directives

using System;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.HomePage.Properties;
using System.Collections.Generic;
using System.Windows.Forms;

#endregion

namespace LanriNia.Communicator.HomePage
{
    /// <summary>
    /// A command for moving the active selected display within the selected displays
    /// </summary>
    public class MoveActiveSelectedDisplayCommand : PluginCommandClass<HomePageDocument>
    {
        /// <summary>
        /// The command ID
        /// </summary>
        public static string CommandID { get { return "{80DAAB7A-8299-488D-B47A-089305A6BFAC}"; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public MoveActiveSelectedDisplayCommand()
            : base(
            CommandID,
            HomePageResources.MoveActiveSelectedPageSetName,
            HomePageResources.MoveActiveSelectedPageSetDescription,
            HomePageResources.HomePageGroupName,
            HomePageResources.SelectedDisplaysSubGroup)
        {
            ButtonOnlyCommand = true;
            HasDialog = true;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="propertiesList">The properties of the command</param>
        public override void Execute(List<IProperty> propertiesList)
        {
            DisplayButton pressedButton = Document.DisplayDocument.PressedButton;

            // Without a pressed button the command does nothing, so running it any other way than
            // from a button press has no effect.
            if (pressedButton == null)
            {
                return;
            }

            PropertiesWrapper properties = new PropertiesWrapper(this, propertiesList);
            int currentIndex = Document.GetActiveSelectedPageSetsIndex(properties.ContentContextName);

            // An index of -1 means the context has no active selected page set, so there is
            // nothing to move.
            if (currentIndex == -1)
            {
                return;
            }

            // ComputeNewIndex reads the active index again itself rather than taking currentIndex,
            // so both reads must see the same document state.
            int newIndex = ComputeNewIndex(properties);

            // A clamped result can equal the current index, for example Up from index 0 or Bottom
            // when the entry is already last; then the list, the active index and the buttons are
            // left untouched.
            if (currentIndex != newIndex)
            {
                // The entry is moved before the active index is stored, so the stored index then
                // names the same page set at its new slot.
                MoveActiveSelectedPageSet(properties, currentIndex, newIndex);
                Document.SetActiveSelectedPageSetsIndex(properties.ContentContextName, newIndex);
                ((HomePagePlugin)Plugin).UpdateButtons();
            }
        }

        /// <summary>
        /// The name is removed at oldIndex and reinserted at newIndex, which counts positions after
        /// the removal: moving index 1 to 3 in [A,B,C,D] gives [A,C,D] then [A,C,D,B], so B ends at
        /// 3 as Execute records.
        /// </summary>
        private void MoveActiveSelectedPageSet(PropertiesWrapper properties, int oldIndex, int newIndex)
        {
            IContentContextCollection contextCollection = Document.ContentContextCollection;
            ContentContext context = contextCollection.GetByName(properties.ContentContextName);
            SelectedDisplaysCollection selectedPageSets = context.SelectedPageSets;
            string pageSetName = selectedPageSets.GetAt(oldIndex);
            selectedPageSets.Remove(oldIndex);
            selectedPageSets.InsertAt(pageSetName, newIndex);
        }

        /// <summary>
        /// Maps the Destination setting to a target index, then clamps it to 0..count-1. Up from 0
        /// gives -1, which clamps to 0; Down from the last of 5 entries gives 5, which clamps to 4.
        /// An unknown destination returns the current index, which Execute treats as no move.
        /// </summary>
        private int ComputeNewIndex(PropertiesWrapper properties)
        {
            int oldIndex = Document.GetActiveSelectedPageSetsIndex(properties.ContentContextName);
            int maxPageSetIndex = Document.GetSelectedPageSetsCount(properties.ContentContextName) - 1;
            int newIndex;

            switch (properties.Destination)
            {
                case MoveDestination.Up:
                    newIndex = oldIndex - 1;
                    break;

                case MoveDestination.Down:
                    newIndex = oldIndex + 1;
                    break;

                case MoveDestination.Top:
                    newIndex = 0;
                    break;

                case MoveDestination.Bottom:
                    newIndex = maxPageSetIndex;
                    break;

                default:
                    return oldIndex;
            }

            // Min is applied before Max, so for an empty list (max index -1) the result comes out
            // as 0.
            newIndex = Math.Min(newIndex, maxPageSetIndex);
            newIndex = Math.Max(newIndex, 0);
            return newIndex;
        }
        /// <summary>
        /// Shows the command settings dialog
        /// </summary>
        /// <param name="propertiesList">The properties of the command</param>
        /// <returns>True if OK was pressed in the dialog otherwise False</returns>
        public override bool ShowDialog(List<IProperty> propertiesList)
        {
            // The dialog starts from the stored settings.
            MoveActiveSelectedDisplayCommandDialog dialog = new MoveActiveSelectedDisplayCommandDialog(Document);
            dialog.DialogText = Name;
            PropertiesWrapper properties = new PropertiesWrapper(this, propertiesList);
            dialog.Destination = properties.Destination;
            dialog.ContentContextName = properties.ContentContextName;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The wrapper setters append rather than replace, so the list is cleared first to
                // keep one entry per key; Cancel leaves the list as it was.
                propertiesList.Clear();
                properties.Destination = dialog.Destination;
                properties.ContentContextName = dialog.ContentContextName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get a short summary of the what the command will do
        /// </summary>
        /// <param name="propertiesList">The properties that will be used when the command is run</param>
        /// <returns>A description as a string</returns>
        public override string GetDetails(List<IProperty> propertiesList)
        {
            PropertiesWrapper properties = new PropertiesWrapper(this, propertiesList);
            string returnString = string.Format(HomePageResources.MoveActiveSelectedPageSetInfo,
                NameForDestination(properties.Destination));

            // The context name is added in brackets only when it isn't the default context's name,
            // so a default-context command shows just the destination text.
            if (Document.ContentContextCollection.IsNameDefault(properties.ContentContextName) == false)
            {
                returnString = string.Format("{0} ({1})", returnString, properties.ContentContextName);
            }

            return returnString;
        }

        /// <summary>
        /// Any value outside the four cases is described with the Up text.
        /// </summary>
        private string NameForDestination(MoveDestination destination)
        {
            switch (destination)
            {
                case MoveDestination.Up:
                    return HomePageResources.MoveUp;

                case MoveDestination.Down:
                    return HomePageResources.MoveDown;

                case MoveDestination.Top:
                    return HomePageResources.MoveTop;

                case MoveDestination.Bottom:
                    return HomePageResources.MoveBottom;

                default:
                    return HomePageResources.MoveUp;
            }
        }

        /// <summary>
        /// Typed view over the command's property list. The getters read through the command's
        /// GetPropertyValue with fallbacks of an empty context name and destination 0. The setters
        /// add a new property instead of replacing one, which is why ShowDialog clears the list
        /// before writing.
        /// </summary>
        private class PropertiesWrapper
        {
            private const string PropertyContextName = "ContextName";
            private const string PropertyMoveDestination = "MoveDestination";
            private List<IProperty> _properties;
            private MoveActiveSelectedDisplayCommand _command;

            internal PropertiesWrapper(MoveActiveSelectedDisplayCommand command, List<IProperty> properties)
            {
                this._properties = properties;
                this._command = command;
            }

            internal string ContentContextName
            {
                get { return _command.GetPropertyValue<string>(_properties, PropertyContextName, ""); }
                set { _properties.Add(new PropertyClass(PropertyContextName, value)); }
            }

            internal MoveDestination Destination
            {
                // Stored as an int and cast back to MoveDestination on read.
                get { return (MoveDestination)_command.GetPropertyValue<int>(_properties, PropertyMoveDestination, 0); }
                set { _properties.Add(new PropertyClass(PropertyMoveDestination, (int)value)); }
            }
        }
    }
}
