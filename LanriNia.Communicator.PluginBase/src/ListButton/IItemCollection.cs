using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    /// <summary>
    /// An observable collection containing <typeparamref name="T"/> objects.
    /// </summary>
    /// <typeparam name="T">The type of objects in the collection. <see cref="INotifyPropertyChanged"/> must be implemented since this interface provides events for when individual properties are changed, which is essential when merging element edits from <see cref="IDisplayButton"/>s in Communicator, and facilitates giving events for higher order changes in <see cref="IItemCollection"/> as well.</typeparam>
    public interface IItemCollection<out T> : IEnumerable<T>, INotifyCollectionChanged 
        where T : INotifyPropertyChanged
    {
        /// <summary>
        /// Separate from CollectionChanged, for handlers that need to act before a change.
        /// </summary>
        event EventHandler CollectionChanging;

        int Count { get; }

        /// <summary>
        /// Index must lie between 0 and Count minus 1.
        /// </summary>
        T this[int index] { get; }
    }
}
