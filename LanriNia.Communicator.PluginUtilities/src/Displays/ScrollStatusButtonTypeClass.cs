using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Abstract implementation of a <see cref="PluginButtonTypeClass{A}">ButtonType</see> 
    /// that draws ButtonType symbols for scrolling and status.
    /// </summary>
    /// <typeparam name="TDocument">The type of the document this button will exist in.</typeparam>
    public abstract class ScrollStatusButtonTypeClass<TDocument> : ParameterizedScrollStatusButtonTypeClass<TDocument,object>
    {
        /// <summary>
        /// Adapts the parameterized base class to button types that need no per-button parameter.
        /// The parameter is always null, and the parameterless members below are called instead.
        /// </summary>
        protected ScrollStatusButtonTypeClass(string id, string name, string description,
                                              string groupName, string subGrupName) :
            base(id, name, description, groupName, subGrupName)
        {
        }

        /// <summary>Return the id of the <see cref="IDisplayButton">ViewScroll-button</see> that is used for scrolling currently displayed elements.</summary>
        /// <returns>The id of the <see cref="IDisplayButton">ViewScroll-button</see> that is used for scrolling currently displayed elements.</returns>
        protected abstract string GetScrollViewButtonID();

        /// <summary>Return the current scroll status (the index of the currently displayed element in the collection).</summary>
        /// <returns>The current scroll status (the index of the currently displayed element in the collection).</returns>
        protected abstract int GetScrollStatus();

        /// <summary>Return the total number of elements in the scroll collection.</summary>
        /// <returns>Return the total number of elements in the scroll collection.</returns>
        protected abstract int GetTotalNumberOfElements();

        /// <summary>Called before the <see cref="DisplayButton">Button</see> is updated.
        /// Use to update values used in the three abstract methods.</summary>
        protected sealed override void OnBeforeUpdateButton(object parameter)
        {
            // Sealed so that subclasses override the parameterless OnBeforeUpdateButton instead.
            // The object parameter is dropped.
            OnBeforeUpdateButton();
        }

        protected sealed override string GetScrollViewButtonID(object parameter)
        {
            return GetScrollViewButtonID();
        }

        protected sealed override int GetScrollStatus(object parameter)
        {
            return GetScrollStatus();
        }

        protected sealed override int GetTotalNumberOfElements(object parameter)
        {
            return GetTotalNumberOfElements();
        }

        protected sealed override object GetParameter(DisplayButton button)
        {
            // Every button of this type gets null as its parameter, so the three getters cannot
            // tell buttons apart.
            return null;
        }

        /// <summary>
        /// Empty by default. Override it to refresh the values that the three abstract getters
        /// return.
        /// </summary>
        protected virtual void OnBeforeUpdateButton()
        {
        }
    }
}
