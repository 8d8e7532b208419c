/*
 * Error sink passed to IFacebookBridge.Initialize; it has one method.
 */
namespace LanriNia.Communicator.Facebook.Contracts.Interfaces
{
    public interface ILogger
    {
        void Error(string message);
    }
}
