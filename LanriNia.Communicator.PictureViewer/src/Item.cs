/*
 * Defines the node type shared by the browse trees. An item has an ID, a title, a thumbnail, a
 * selection flag and a group flag, and it can link to a collection above it, an owning item and a
 * child collection. File adds a path that serves as both ID and thumbnail source.
 */
using System;

namespace LanriNia.Communicator.PictureViewer
{
    public class Item : IComparable
    {
        protected ItemsCollection _parrent;
        protected ItemsCollection _child;
        protected GraphicalObject _thumbnail;
        protected Item _parrentItem;
        protected bool _isGroup;
        protected bool _isSelected;
        protected string _title;

        public string ID
        {
            get { return _id; }
        }
        protected string _id;

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public bool IsGroup
        {
            get { return _isGroup; }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; }
        }

        /// <summary>
        /// Links are stored as given; callers set them so that navigation reaches the level above
        /// through Parrent and the owning group through ParrentItem.
        /// </summary>
        public Item(string id,bool isGroup, string title, GraphicalObject thumbnail,
            ItemsCollection parrent, Item parrentItem, ItemsCollection child)
        {
            _id = id;
            _isGroup = isGroup;
            _thumbnail = thumbnail;
            _child = child;
            _title = title;
            _parrent = parrent;
            _parrentItem = parrentItem;
        }
        /// <summary>
        /// Creates an unlinked item; a null Parrent is what DateFilter takes as the top level.
        /// </summary>
        public Item(string id, bool isGroup, string title, GraphicalObject thumbnail)
        {
            _id = id;
            _isGroup = isGroup;
            _thumbnail = thumbnail;
            _child = null;
            _title = title;
            _parrent = null;
            _parrentItem = null;
        }

        public Item ParrentItem
        {
            get { return _parrentItem; }
            set { _parrentItem = value; }
        }

        public ItemsCollection Parrent
        {
            get { return _parrent; }
            set { _parrent = value; }
        }

        public ItemsCollection Child
        {
            get { return _child; }
            set { _child = value; }
        }

        public GraphicalObject Thumbnail
        {
            get { return _thumbnail; }
        }

        #region IComparable Members
        /// <summary>
        /// Compares by ID, against another Item's ID or directly against a string; any other
        /// object, including null, compares as equal.
        /// </summary>
        public int CompareTo(object obj)
        {
            Item item = obj as Item;
            if (item == null)
            {
                string s = obj as string;
                if (s == null)
                {
                    return 0;
                }
                return ID.CompareTo(s);
            }
            return ID.CompareTo(item.ID);
        }
        #endregion
    }

    public class File : Item
    {
        protected string _path;

        public File(string path, string titel)
            : base(path, false, titel, new GraphicalObject(path))
        {
            _path = path;
        }

        public string Path
        {
            get { return _path; }
        }
    }
}
