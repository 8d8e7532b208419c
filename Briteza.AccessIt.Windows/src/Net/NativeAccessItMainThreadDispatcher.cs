/*
 * Runs each delegate directly on the calling thread and returns its task without switching to
 * another thread.
 */
using System;
using System.Threading.Tasks;

using Briteza.AccessIt;


namespace Briteza.AccessIt.Windows.Net
{
	public class NativeAccessItMainThreadDispatcher : IAccessItMainThreadDispatcher
	{
		public Task RunTaskAsync(Func<Task> ddelegate)
		{
			return ddelegate();
		}

		public Task<T> RunTaskAsync<T>(Func<Task<T>> ddelegate)
		{
			return ddelegate();
		}
	}
}
