/*
 * Abstract base for item filters: a subclass fills _outputItems through Apply, handles clicks
 * through PerformSelect, and sets _details and _groupsAvailable, which the read-only properties
 * expose. Subclasses raise OnItemsCollectionChanged through FireOnItemsCollectionChanged whenever
 * their output changes.
 */
using LanriNia.Communicator.Utilities.DotNet;

namespace LanriNia.Communicator.PictureViewer
{
    public abstract class Filter
    {
        protected ItemsCollection _inputItems;
        protected ItemsCollection _outputItems;
        protected bool _lastApplyResult;
        protected bool _groupsAvailable;
        protected string _details = "";

        public abstract string Name { get; }
        public abstract string ID { get; }
        
        public abstract ItemsCollection Apply(ItemsCollection inList);
        public abstract bool PerformSelect(Item selected, SelectionType type);

        public Filter()
        {
        }

        public event OnItemsChangeEventHandler OnItemsCollectionChanged;

        public bool GroupsAvailable
        {
            get { return _groupsAvailable; }
        }

        public ItemsCollection OutputItems
        {
            get { return _outputItems; }
        }

        protected void FireOnItemsCollectionChanged(OnItemsChangeEventArgs args)
        {
            // The event is raised through EventHelper, with this filter as the sender.
            EventHelper.Fire(OnItemsCollectionChanged, this, args);
        }

        public string Details
        {
            get
            {
                return _details;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
