/*
 * Keeps items in a list sorted by descending priority, as computed by the supplied delegate; Push
 * inserts with a linear scan, Pop and Peek work on index 0, and both return default(T) on an empty
 * queue.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace LanriNia.Communicator.GSMContracts.Utils
{
    public class PriorityQueue<L, T> where L : IComparable
    {
        private GetPriorityLevelDelegate<L, T> _GetPriorityLevel;
        public ObjectFormatterDelegate<L> FormatPriority;
        public ObjectFormatterDelegate<T> FormatValue;

        List<T> _items = new List<T>();

        public PriorityQueue(GetPriorityLevelDelegate<L, T> getPriorityLevelDelegate)
        {
            _GetPriorityLevel = getPriorityLevelDelegate;
            Clear();
        }

        /// <summary>
        /// Returns the first index whose priority is lower than the new item's, so ties keep
        /// arrival order: priorities [5,3,1] plus a new 3 give index 2 and [5,3,3,1].
        /// </summary>
        private int GetInsertIndex(T item)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (_GetPriorityLevel(_items[i]).CompareTo(_GetPriorityLevel(item)) < 0)
                {
                    return i;
                }
            }
            return _items.Count;
        }

        public void Push(T item)
        {
            int insertPoint = GetInsertIndex(item);
            _items.Insert(insertPoint, item);
        }

        /// <summary>
        /// default(T) for an empty queue is null for reference types, but for value types it cannot
        /// be told apart from a stored default.
        /// </summary>
        public T Pop()
        {
            if (_items.Count == 0)
            {
                return default(T);
            }

            T result = _items[0];
            _items.RemoveAt(0);
            return result;
        }

        public T Peek()
        {
            if (_items.Count == 0)
            {
                return default(T);
            }
            return _items[0];
        }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>
        /// Removes the first item equal under default equality and returns false if none matches.
        /// </summary>
        public bool Remove(T item)
        {
            return _items.Remove(item);
        }

        /// <summary>
        /// A public GetEnumerator is enough for foreach; changing the queue during that loop throws
        /// InvalidOperationException.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        public void Clear()
        {
            _items.Clear();
        }

        public override string ToString()
        {
            StringBuilder result = new StringBuilder();
            foreach (T item in _items)
            {
                result.Append(FormatValue != null ? FormatValue(item) : item.ToString());
                result.Append("(");
                result.Append(FormatPriority != null ? FormatPriority(_GetPriorityLevel(item)) : _GetPriorityLevel(item).ToString());
                result.Append("), ");
            }
            // Trims the trailing ", " so items read "a(1), b(0)"; an empty queue gives an empty
            // string.
            if (result.Length >= 2)
            {
                result.Remove(result.Length - 2, 2);
            }
            return result.ToString();
        }

        public T GetAt(int index)
        {
            return _items[index];
        }

        public void RemoveAt(int index)
        {
            _items.RemoveAt(index);
        }
    }
}
