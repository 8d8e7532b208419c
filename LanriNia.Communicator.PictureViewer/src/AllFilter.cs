/*
 * Defines the filter that shows the whole picture library. Apply records it as the last applied
 * filter, takes the library's Pictures collection as its output, clears the selection and resets
 * the viewer. After a library change it re-reads that collection, but only resets the viewer when
 * it is the active filter. Selection goes through the base class helpers.
 */
using LanriNia.Communicator.Utilities;
using ExceptionHandler = LanriNia.Communicator.Utilities.ExceptionHandler;

namespace LanriNia.Communicator.PictureViewer
{
    public class AllFilter : PictureViewerFilter
    {
        public override ItemsCollection Apply(ItemsCollection inList)
        {
            this.CheckLibrary();
            PictureViewerFilter._lastApplied = this.ID;
            this._outputItems = _pictureLibrary.Pictures;
            this._outputItems.CurrentFilter = this;
            DeselectAllInLibrary();
            this.SetViewer();
            return _outputItems;
        }

        public override string Name { get { return Properties.Resources.AllPicturesFilterName; } }
        public override string ID { get { return "{FC3B0D2A-AB2D-4515-B62C-1B0E61BA39F4}"; } }

        protected override bool ReorganizeItemsAfterItemsChange(OnLibraryContentChangedEventArgs args)
        {
            this._outputItems = _pictureLibrary.Pictures;

            // The output is re-read either way. The viewer is reset, and true returned, only when
            // this filter was the last one applied or the shared record is empty.
            if (PictureViewerFilter._lastApplied == this.ID || PictureViewerFilter._lastApplied == "")
            {
                this.SetViewer();
                return true;
            }

            return false;

        }

        public override bool PerformSelect(Item selected, SelectionType type)
        {
            this.SelectPicture(selected, type);
            this.UpdateSelectedInViewer(selected, new ItemComparerById());

            return true;
        }

    }
}
