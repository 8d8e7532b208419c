/*
 * Pairs a source of type T with the parameters given at construction. The indexer reads them by
 * position, so an index past the end of the array throws.
 */
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.GSM.ATLib;

namespace LanriNia.Communicator.GSM
{
	class EventQueueElement<T>
	{
		T _source;
		object[] _parameters;

		public EventQueueElement(T source, params object[] parameters)
		{
			this._source = source;
			this._parameters = parameters;
		}

		public T Source
		{
			get{return this._source;}
		}

		public object this[int index]
		{
			get
			{
				return this._parameters[index];
			}
		}
	}
}
