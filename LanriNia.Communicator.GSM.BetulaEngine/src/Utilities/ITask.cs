/*
 * Command contract whose one parameterless, void Execute method carries all the work.
 */
namespace LanriNia.Communicator.GSM.BetulaEngine.Utilities
{
    public interface ITask
    {
        #region Public Methods and Operators

        void Execute();

        #endregion
    }
}
