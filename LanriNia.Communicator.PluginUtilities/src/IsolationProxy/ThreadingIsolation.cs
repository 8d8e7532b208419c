/*
 * Interfaces that put thread sleeping behind a factory, so callers can substitute an
 * implementation.
 */
namespace LanriNia.Communicator.PluginUtilities.IsolationProxy
{
    public interface IThreadFactory
    {
        IThread Get();
    }

    public interface IThread
    {
        void Sleep(int millisecondsTimeout);
    }
}
