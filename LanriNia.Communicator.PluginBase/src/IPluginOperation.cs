namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Operation run on an argument.
    /// </summary>
    public interface IPluginOperation
    {
        /// <summary>
        /// Returns the unique identifier of this object.
        /// </summary>

        string Id { get; }

        /// <summary>
        /// Returns the name of the operation.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Suggests which keyboard layout suits entering the argument.
        /// </summary>
        KeyboardContextType PreferedKeyboardContext { get; }

        PluginOperationCategory Category { get; }

        /// <summary>
        /// Supplies the argument offered before Execute is called.
        /// </summary>
        string GetDefaultArgument();

        /// <summary>
        /// Start an execution of operation
        /// </summary>
        /// <returns>false cancels execution</returns>
        bool Execute( string argument, out string executionMessage);

        void Cancel();
        void OnOperationFinished();
        /// <summary>
        /// Lets callers check whether Execute may be started.
        /// </summary>
        bool CanExecute();
        void SetUpOperation();
    }
}
