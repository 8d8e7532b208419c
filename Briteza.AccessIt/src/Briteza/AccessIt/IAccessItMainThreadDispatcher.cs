using System;
using System.Threading.Tasks;

namespace Briteza.AccessIt
{
    /// <summary>
    /// Implementations decide whether the delegate runs on the main thread; callers cannot assume
    /// it does.
    /// </summary>
    public interface IAccessItMainThreadDispatcher
    {
        // dispatch = start task it (possibly in the main thread)
        Task RunTaskAsync(Func<Task> ddelegate);

        // dispatch = start task it (possibly in the main thread)
        Task<T> RunTaskAsync<T>(Func<Task<T>> ddelegate);
    }
}
