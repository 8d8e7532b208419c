/*
 * Wraps a DisplayObjectCollection with lookups by id and by name, text extraction, and lists of
 * names filtered by object kind. The constructor reads the size once into _count, and every loop
 * and the indexer use that as their bound. Objects added to or removed from the collection
 * afterwards are not seen, and the public Count setter can change the bound. Lookups are linear
 * scans that return the first match, or null (0 for ids) when nothing matches. Enumeration goes
 * through the private TokenEnumerator, which takes its own size when GetEnumerator is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// This class is used to traverse a DisplayObjectCollection
    /// </summary>
    public class DisplayObjectCollectionHandler : IEnumerable
    {
        /// <summary>
        /// Held by reference; every query reads objects from it through GetAt.
        /// </summary>
        private readonly DisplayObjectCollection _displayObjectCollection = null;
        /// <summary>
        /// Loops and the indexer stop at this value rather than the live size, so a value set
        /// through Count widens or narrows the range of positions visited.
        /// </summary>
        private int _count;

        /// <summary>
        /// Constructor of DisplayObjectCollectionHandler
        /// </summary>
        /// <param name="displayObjectCollection">The DisplayObjectCollection to iterate</param>
        public DisplayObjectCollectionHandler(DisplayObjectCollection displayObjectCollection)
        {
            _displayObjectCollection = displayObjectCollection;
            _count = displayObjectCollection.Count();
        }
        /// <summary>
        /// The number of objects in the DisplayObjectCollection
        /// </summary>
        public int Count
        {
            get
            {
                return _count;
            }
            set
            {
                _count = value;
            }
        }
        /// <summary>
        /// Returns the DisplayObject or Null if not found
        /// </summary>
        public IDisplayObject GetObjectById(int objectId)
        {
            IDisplayObject displayObject = null;
            // Scans from position 0, so when several objects share an ID, the one at the lowest
            // position is returned.
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);
                if (currentObject.ID == objectId)
                {
                    displayObject = currentObject;
                    break;
                }
            }
            return displayObject;
        }
        /// <summary>
        /// Returns the displayObject name or Null if not found
        /// </summary>
        /// <param name="objectId">The objectId</param>
        /// <returns>The displayObject name or Null if not found</returns>
        public string GetObjectNameById(int objectId)
        {
            // Goes through GetObjectById, so an unknown id gives null and no exception.
            IDisplayObject displayObject = GetObjectById(objectId);
            if (displayObject != null)
            {
                return displayObject.Name;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the DisplayObject text or Null if not found
        /// </summary>
        public string GetObjectTextById(int objectId)
        {
            IDisplayObject displayObject = GetObjectById(objectId);
            if (displayObject != null)
            {
                // Only buttons and text objects give text; every other kind returns null.
                // GetNamesOfObjectsWithText and GetNamesOfAllButtons use that null as their
                // filter.
                if (displayObject is VSCommunicatorLib.IDisplayButton)
                {
                    return ((VSCommunicatorLib.IDisplayButton)displayObject).TextObject.Text;
                }
                else if (displayObject is VSCommunicatorLib.IDisplayText)
                {
                    return ((VSCommunicatorLib.IDisplayText)displayObject).TextObject.Text;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns the button text or Null if not found
        /// </summary>
        public string GetObjectTextByName(string name, DisplayDocument dispDoc)
        {
            // Looks the object up by name, and only buttons produce text here, so a text object
            // returns null, unlike in GetObjectTextById. dispDoc is used only for the button type
            // checked below.
            IDisplayObject displayObject = GetObjectByName(name);
            if (displayObject != null)
            {
                if (displayObject is VSCommunicatorLib.IDisplayButton)
                {
                    var button = (VSCommunicatorLib.IDisplayButton)displayObject;
                    // Buttons of this type take their text from a MessageWindow instead of their
                    // TextObject. The first window in the document's collection that reports the
                    // button as registered supplies the text. If none does, the loop ends and the
                    // method returns null.
                    if (button.ButtonType.ButtonTypeID == "{7164FB63-6792-45ce-AC06-0FF66AA8A336}")
                    {
                        MessageWindowCollection msgWinCol = dispDoc.Application.Tools.MessageWindowCollection;
                        for (int i = 0; i < msgWinCol.Count; i++)
                        {
                            MessageWindow msgWin = msgWinCol.GetAt(i);
                            if (msgWin.IsRegistered((DisplayButton)button))
                            {
                                return msgWin.Text;
                            }
                        }
                    }
                    else
                    {
                        return button.TextObject.Text;
                    }

                }
            }
            return null;
        }

        /// <summary>
        /// Collects every button whose type id matches buttonTypeId, compared with string.Equals,
        /// which is ordinal and case-sensitive.
        /// </summary>
        public List<IDisplayButton> GetAllButtonTypeInstances(string buttonTypeId)
        {
            var result = new List<IDisplayButton>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject displayObject = _displayObjectCollection.GetAt(i);

                // The type id is fetched by ID through GetObjectById instead of from
                // displayObject, so each position runs another linear scan. Non-buttons give null
                // and are skipped.
                string currentButtonTypeId = GetButtonTypeIdByObjectId(displayObject.ID);
                if (currentButtonTypeId != null && currentButtonTypeId.Equals(buttonTypeId))
                {
                    result.Add((IDisplayButton)displayObject);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the DisplayObject buttonTypeId or Null if not found
        /// </summary>
        public string GetButtonTypeIdByObjectId(int objectId)
        {
            IDisplayObject displayObject = GetObjectById(objectId);
            if (displayObject != null)
            {
                if (displayObject is VSCommunicatorLib.IDisplayButton)
                {
                    // This is the ButtonType id that GetAllButtonTypeInstances compares against.
                    return ((VSCommunicatorLib.IDisplayButton)displayObject).ButtonType.ButtonTypeID;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns object id by name .
        /// </summary>
        /// <param name="Name">The displayObject Name</param>
        /// <returns>The objectId</returns>
        public int GetObjectIdByName(string Name)
        {
            // Returned unchanged when no name matches, so a miss looks the same as an object whose
            // ID is 0.
            int objectID = 0;

            for (int i = 0; i < _count; i++)
            {
                IDisplayObject displayObject = _displayObjectCollection.GetAt(i);
                // Ordinal, case-sensitive match on the whole name; the first object with that name
                // decides the result.
                if (displayObject.Name.Equals(Name))
                {
                    objectID = displayObject.ID;
                    break;
                }
            }
            return objectID;
        }

        /// <summary>
        /// Uses the same first-match name search as GetObjectIdByName, but returns the object
        /// itself, or null when nothing matches.
        /// </summary>
        public IDisplayObject GetObjectByName(string name)
        {
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject displayObject = _displayObjectCollection.GetAt(i);

                if (displayObject.Name.Equals(name))
                {
                    return displayObject;
                }
            }
            return null;
        }

        public List<string> GetNamesOfObjectsWithText()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);

                // Keeps buttons and text objects, but drops one whose TextObject.Text is null,
                // because GetObjectTextById then returns null too. Each object adds its own entry,
                // so duplicate names appear more than once.
                if (GetObjectTextById(currentObject.ID) != null)
                {
                    names.Add(currentObject.Name);
                }
            }
            return names;
        }

        public List<string> GetNamesOfAllButtons()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);

                // The type test comes first, so non-buttons skip the lookup by ID. Buttons whose
                // text is null are still left out.
                if (currentObject is IDisplayButton && GetObjectTextById(currentObject.ID) != null)
                {
                    names.Add(currentObject.Name);
                }
            }
            return names;
        }

        public List<string> GetNamesOfAllPictures()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);

                // Filtered by interface type alone, with no text check.
                if (currentObject is IDisplayPicture)
                {
                    names.Add(currentObject.Name);
                }
            }
            return names;
        }

        public List<string> GetNamesOfAllTexts()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);

                if (currentObject is IDisplayText)
                {
                    names.Add(currentObject.Name);
                }
            }
            return names;
        }

        public List<string> GetNamesOfAllObjects()
        {
            List<string> names = new List<string>();
            for (int i = 0; i < _count; i++)
            {
                IDisplayObject currentObject = _displayObjectCollection.GetAt(i);
                // Every name, in collection order, including duplicates.
                names.Add(currentObject.Name);
            }
            return names;
        }

        /// <summary>
        /// Enables access to members of the Collection by index
        /// </summary>
        public VSCommunicatorLib.IDisplayObject this[int index]
        {
            get
            {
                // An index is checked against _count rather than the live size; out-of-range
                // values return null without calling GetAt.
                if (index < 0 || index >= _count)
                {
                    return null;
                }
                else
                {
                    return _displayObjectCollection.GetAt(index);
                }
            }
        }

        /// <summary>
        /// Returns a TokenEnumerator instance (which implements IEnumerator) to iterate through the collection.
        /// </summary>
        /// <returns>Returns a TokenEnumerator instance</returns>
        public IEnumerator GetEnumerator()
        {
            // Each call creates a new enumerator positioned before the first item, so separate
            // foreach loops do not share a position.
            return new TokenEnumerator(_displayObjectCollection);
        }

        /// <summary>
        /// The TokenEnumerator custom enumerator that can iterate through the DisplayObjectCollection
        /// </summary>
        private class TokenEnumerator : IEnumerator
        {
            private readonly VSCommunicatorLib.DisplayObjectCollection _tokens;
            /// <summary>
            /// Taken from the collection when the enumerator is created; the handler's Count setter
            /// has no effect on it.
            /// </summary>
            readonly int _length;
            /// <summary>
            /// -1 means before the first item, so MoveNext must be called before Current is read.
            /// </summary>
            int _position = (-1);

            /// <summary>
            /// Constructor of TokenEnumerator
            /// </summary>
            /// <param name="tokens">The DisplayObjectCollection to iterate</param>
            public TokenEnumerator(VSCommunicatorLib.DisplayObjectCollection tokens)
            {
                _tokens = tokens;
                _length = tokens.Count();
            }

            /// <summary>
            /// Move to next item in the DisplayObjectCollection
            /// </summary>
            /// <returns>true if successfull, false if end of collection</returns>
            public bool MoveNext()
            {
                // With 3 objects (_length 3), successive calls move _position to 0, 1 and 2. The
                // fourth call returns false and leaves _position at 2.
                if (_position < _length - 1)
                {
                    _position++;
                    return true;
                }
                return false;
            }
            /// <summary>
            /// Reset to start of the DisplayObjectCollection
            /// </summary>
            public void Reset()
            {
                _position = (-1);
            }
            /// <summary>
            /// Retieves the current item in the TokenEnumerator
            /// </summary>
            public object Current
            {
                get
                {
                    // Fetched from the collection on every read. Before the first MoveNext, or
                    // after Reset, _position is -1 and is passed to GetAt as it is.
                    return _tokens.GetAt(_position);
                }
            }
        }
    }
}
