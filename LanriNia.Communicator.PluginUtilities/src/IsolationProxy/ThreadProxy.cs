/*
 * Routes sleeps through a replaceable static factory so that callers of ThreadProxy.Sleep can have
 * the real delay swapped out. The static constructor installs a factory whose threads call
 * Thread.Sleep, SetupFactory replaces it, and Reset puts the default back. The factory is shared
 * by every caller in the process, and each Sleep asks it for a fresh IThread.
 */
using System.Threading;

namespace LanriNia.Communicator.PluginUtilities.IsolationProxy
{
    internal class DefaultThreadFactory : IThreadFactory
    {
        #region IThreadFactory Members

        public IThread Get()
        {
            return new DefaultThread();
        }

        #endregion
    }

    internal class DefaultThread : IThread
    {
        #region IThread Members

        public void Sleep(int millisecondsTimeout)
        {
            Thread.Sleep(millisecondsTimeout);
        }

        #endregion
    }

    public class ThreadProxy
    {
        private static IThread _thread;
        private static IThreadFactory _factory;

        static ThreadProxy()
        {
            _factory = new DefaultThreadFactory();
        }

        public static void SetupFactory(IThreadFactory factory)
        {
            _factory = factory;
        }

        public static void Reset()
        {
            _factory = new DefaultThreadFactory();
        }

        public static void Sleep(int millisecondsTimeout)
        {
            // The IThread is fetched again on each call, so a factory installed by SetupFactory
            // after earlier sleeps is used from the next call on.
            _thread = _factory.Get();
            _thread.Sleep(millisecondsTimeout);
        }
    }
}
