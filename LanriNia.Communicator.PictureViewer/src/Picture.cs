/*
 * Describes one picture file: its path and title from the File base type, a description, creation
 * and added times, and a GraphicalObject that draws, rotates and prints it. CompareTo orders
 * pictures by path, and two comparers order them by added or created time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LanriNia.Communicator.PluginUtilities.Commands;
using LanriNia.Communicator.Utilities.Files;
using LanriNia.Communicator.Utilities.DotNet;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PictureViewer
{
    public class Picture:File, IComparable
    {
        private GraphicalObject _graphic;
        private string _description = "";
        private DateTime _created;
        private DateTime _added;

        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        public DateTime Added
        {
            get { return _added; }
            set { _added = value; }
        }

        /// <summary>
        /// The copy shares the original's GraphicalObject instance, so drawing or rotating through
        /// either picture acts on the same object.
        /// </summary>
        public Picture(Picture copy)
            :base(copy._path,copy._title)
        {
            _created = copy._created;
            _graphic = copy._graphic;
            _path = copy.Path;
            _added = copy._added;
            _parrent = copy._parrent;
            _child = copy._child;
            _thumbnail = copy.Thumbnail;
            _isGroup = copy._isGroup;
            _isSelected = copy._isSelected;
            _title = copy._title;
            _id = copy._id;
        }

        public Picture(string path,
                       DateTime created,
                       DateTime added,
                       string titel)
            :base(path, titel)
        {
            _created = created;
            _added = added;
            _graphic = new GraphicalObject(path);
        }

        /// <summary>
        /// The title is taken from the short file name of the path, which replaces the empty title
        /// passed to the base.
        /// </summary>
        public Picture(string path, string description, DateTime created, DateTime added)
            : base(path, "")
        {
            _created = created;
            _added = added;
            _description = description;
            _graphic = new GraphicalObject(path);
			FileString shortFile =new FileString(path);
            _title = shortFile.GetShortFileName();
        }


        public DateTime Created
        {
            get { return _created; }
        }


        public GraphicalObject Graphic
        {
            get { return _graphic; }
        }

        public void Rotate(RotationDirection direction, DisplayDocument displayDoc)
        {
            if (_graphic != null)
                _graphic.Rotate(direction,displayDoc);
        }

        #region IComparable Members

        /// <summary>
        /// Compares Path with another picture's Path, or with a bare string. Any other object,
        /// including null, compares as equal and returns 0.
        /// </summary>
        public int  CompareTo(object obj)
        {
            Picture pic = obj as Picture;
            if (pic == null)
            {
                string str = obj as string;
                if (str == null)
                    return 0;
                return Path.CompareTo(str);
            }
            else
            {
                return Path.CompareTo(pic.Path);
            }
        }
        #endregion
    }


    public class AddedPictureComparer : IComparer<Picture>
    {
        #region IComparer<Picture> Members

        /// <summary>
        /// Earlier Added times sort first.
        /// </summary>
        public int Compare(Picture x, Picture y)
        {
            return x.Added.CompareTo(y.Added);
        }

        #endregion
    }

    public class CreatedPictureComparer : IComparer<Picture>
    {
        #region IComparer<Picture> Members

        /// <summary>
        /// Earlier Created times sort first.
        /// </summary>
        public int Compare(Picture x, Picture y)
        {
            return x.Created.CompareTo(y.Created);
        }

        #endregion
    }
}
