namespace LanriNia.Communicator.EmailEngine.Utilities 
{
    using LanriNia.Communicator.Logging;

    /// <summary>
    /// Interface for task supplied to the controllers responsible for running it
    /// </summary>
    public interface ITask
    {
        /// <summary>
        /// Executes this task.
        /// </summary>
        void Execute();
    }
}
