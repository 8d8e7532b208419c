/*
 * Base for the list button types that highlight selected entries with colours kept in the
 * document's ColorManager. Before a button updates, OnBeforeUpdateButton tries to load the three
 * colours from plugin properties until it succeeds once. GetAttributes asks the subclass's
 * IsSelected about each index and copies every colour that is not negative into that entry's
 * attributes. GetShownBrowserItem maps a list index to the browser item it shows, and Reset clears
 * the inherited _orginalAttributes.
 */
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;

namespace LanriNia.Communicator.PictureViewer.ButtonTypes
{
    public abstract class ResetableMultiselectableList : MultiStateButtonType<PictureViewerDocument>
    {
        protected ResetableMultiselectableList(string id, string name, string description, string groupName, string subGroupName)
            : base(id, name, description, groupName, subGroupName)
        {
        }

        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            // The colours live on the document, so once one button sets Initiated, every list type
            // built on this document skips the read.
            if (!Document.ColorManager.Initiated)
            {
                // A missing or non-integer property value leaves the manager uninitialised, and
                // the read is tried again on the next update.
                int backgroundColor, borderColor, textColor;
                // All three values must parse before any is stored; because of the short-circuit,
                // a failed background value means the other two are not read.
                if (int.TryParse(GetPluginPropertyValue(
                                     "{60FD097A-F333-4cef-949E-9B8FDEEA4D5F}",
                                     button), out backgroundColor) &&
                    int.TryParse(GetPluginPropertyValue(
                                     "{B647CCFD-A88E-4c0e-8841-3243B04FBDF6}",
                                     button), out borderColor) &&
                    int.TryParse(GetPluginPropertyValue(
                                     "{A7190271-C366-467d-A7F6-8ADC276A447E}",
                                     button), out textColor))
                {
                    Document.ColorManager.BackgruoundColor = backgroundColor;
                    Document.ColorManager.BorderColor = borderColor;
                    Document.ColorManager.TextColor = textColor;
                    Document.ColorManager.Initiated = true;
                }
            }
        }
        protected override ButtonAttributes GetAttributes(int index)
        {
            var att = new ButtonAttributes();
            // An unselected entry gets empty attributes, so its button keeps its normal look.
            if (IsSelected(index))
            {
                // A negative colour leaves that attribute unset: a BorderColor of -1 keeps the
                // button's own border.
                if (Document.ColorManager.BorderColor >= 0)
                {
                    att.BorderColor = Document.ColorManager.BorderColor;
                }

                if (Document.ColorManager.TextColor >= 0)
                {
                    att.FGColor = Document.ColorManager.TextColor;
                }

                if (Document.ColorManager.BackgruoundColor >= 0)
                {
                    att.BGColor = Document.ColorManager.BackgruoundColor;
                    // Setting a background also turns transparency off, so the colour is drawn.
                    att.Transparang = Tristate.False;
                }
            }
            return att;
        }

        /// <summary>
        /// Subclasses decide what counts as selected for a list position; GetAttributes calls this
        /// once per index.
        /// </summary>
        protected abstract bool IsSelected(int index);

        /// <summary>
        /// The browser's item that the list button with this index shows: in pictures-only mode
        /// the groups are skipped and the thumbnails' scroll level added, as when the button is
        /// filled.
        /// </summary>
        protected Item GetShownBrowserItem(int index)
        {
            PageHandler pageHandler = Document.GetPageHandler(((PictureViewerPlugin)Plugin).GetBrowserName(), "");
            if (((PictureViewerPlugin)Plugin).GetUseOnlyPictures())
            {
                // The group entries come first in the filter output, so they are skipped; for
                // example, index 1 with 3 groups and a scroll level of 4 reads output item 8.
                index += ((PictureViewerFilter)pageHandler.LastFilter).GetGroupsCount();
                index += Document.OtherListsScrollManager.GetScrollLevel(PictureThumbnail.ButtonTypeID);
                return pageHandler.LastFilter.OutputItems.GetAt(index);
            }
            // In any other mode the page handler resolves the index on its own.
            return pageHandler.GetItemByIndex(index);
        }

        public void Reset()
        {
            _orginalAttributes.Clear();
        }
    }
}
