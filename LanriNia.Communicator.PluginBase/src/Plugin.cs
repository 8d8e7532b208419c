using System;
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase
{
    // ReSharper disable RedundantBraces


    #region Interfaces

    public interface IOperationCollection
    {
        int GetCount();
        IPluginOperation GetAt(int index);
        bool IsOperationSupported(string id);
        IPluginOperation GetOperation(string id);
    }

    public interface ICommandCollection
    {
        int GetCount();
        IPluginCommand GetAt(int index);
        bool IsCommandSupported(string id);
        IPluginCommand GetCommand(string id);
    }

    public interface IVariableCollection
    {
        int GetCount();
        IPluginVariable GetAt(int index);
        bool IsVariableSupported(string id);
        IPluginVariable GetVariable(string id);
    }


    /// <summary>
    /// Generic property definition. T is the type of the Document slot, which starts as default(T)
    /// (null for reference types) until someone assigns it.
    /// </summary>
    public class PluginPropertyClass<T> : IPluginProperty
    {
        public PluginPropertyClass(string id, PluginPropertyType type, string defaultValue)
        {
            ID = id;
            Plugin = null;
            Document = default(T);
            Type = type;
            DefaultValue = defaultValue;
        }

        #region IPluginProperty Members
        /// <summary>
        /// Unique ID of the property.
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// The type of the property value.
        /// </summary>
        public PluginPropertyType Type { get; set; }

        /// <summary>
        /// The default value of the property.
        /// </summary>
        public string DefaultValue { get; set; }

        /// <summary>
        /// Which plugin is accosiated with the variable.
        /// </summary>
        public IPlugin Plugin { get; set; }
        #endregion

        public string PluginID
        {
            get
            {
                // A property not yet attached to a plugin reports an empty id instead of throwing.
                return Plugin == null ? string.Empty : Plugin.ID;
            }
        }

        public T Document { get; set; }

        /// <summary>
        /// Not translatable by default; subclasses override this to mark a property for
        /// translation.
        /// </summary>
        public virtual bool IsTranslatable
        {
            get
            {
                return false;
            }
        }
    }

    public class PluginPropertyValue
    {
        public PluginPropertyValue(string id, string value)
        {
            Id = id;
            Value = value;
        }

        public string Id { get; set; }

        public string Value { get; set; }
    }

    /// <summary>
    /// Base for operations. Subclasses supply Category and OnExecute, and can override
    /// OnValidateArgument to reject input before execution.
    /// </summary>
    public abstract class PluginOperation : IPluginOperation
    {
        public abstract PluginOperationCategory Category { get; }

        #region IPluginOperation Members
        /// <summary>
        /// Gets the id of the operation.
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Gets the name of the operation.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// <value>The plugin which handled the operation .</value>
        /// </summary>
        public IPlugin Plugin { get; set; }

        /// <summary>
        /// <value>The prefered keyboard context type for the operation.</value>
        /// </summary>
        public virtual KeyboardContextType PreferedKeyboardContext
        {
            get
            {
                return KeyboardContextType.MultiLine;
            }
        }

        /// <summary>
        /// Gets the default argument of the operation. Is used as argument in the operation.
        /// </summary>
        /// <returns>An empty string.</returns>
        public virtual string GetDefaultArgument()
        {
            return string.Empty;
        }

        /// <summary>
        /// Executes the operation if it's valid.
        /// </summary>
        /// <param name="argument">The operation argument.</param>
        /// <param name="executionMessage">An error/validation message if the argument or the execution of the command failed.</param>
        /// <returns><see langword="true"/> if the operation succeeded; otherwise <see langword="false"/>.</returns>
        public bool Execute(string argument, out string executionMessage)
        {
            // Validation runs first, and a rejected argument never reaches OnExecute. The out
            // message is set in both cases.
            if (!OnValidateArgument(argument, out executionMessage))
            {
                return false;
            }

            // On success executionMessage keeps whatever the validator set, which is an empty
            // string in the base validator.
            return OnExecute(argument);
        }

        /// <summary>
        /// Only called when the Cancel() operation is executed.
        /// </summary>
        public virtual void Cancel()
        {
            // Empty implementation so child class doesn't need to have a irrelevant method
        }

        /// <summary>
        /// Called when the operation has finished.
        /// </summary>
        public virtual void OnOperationFinished()
        {
            // Empty implementation so child class doesn't need to have a irrelevant method
        }

        /// <summary>
        /// Checks if the operation is currently possible to execute.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if it's possible to execute the operation; Otherwise, <see langword="false"/>.
        /// </returns>
        public virtual bool CanExecute()
        {
            // Empty implementation so child class doesn't need to have a irrelevant method
            return true;
        }

        /// <summary>
        /// Only called when a Setup is done. Setup can be called more than once since a user can setup an operation several times
        /// </summary>
        public virtual void SetUpOperation()
        {
            // Empty implementation so child class doesn't need to have a irrelevant method
        }
        #endregion

        /// <summary>
        /// Validates if the argument is valid for the operation.
        /// </summary>
        /// <param name="argument">The operation argument.</param>
        /// <param name="validationMessage">A validation message explaining why the argument isn't valid.</param>
        /// <returns><see langword="true"/> if the argument is valid; otherwise <see langword="false"/>.</returns>
        protected virtual bool OnValidateArgument(string argument, out string validationMessage)
        {
            // The base accepts every argument, including null and empty, and sets an empty
            // message.
            validationMessage = string.Empty;
            return true;
        }

        /// <summary>
        /// Executes the operation.
        /// </summary>
        /// <param name="argument">The operation argument.</param>
        /// <returns><see langword="true"/> if the opearation was able to perform the operation successfully; otherwise <see langword="false"/>.</returns>
        protected abstract bool OnExecute(string argument);

        protected PluginOperation(string id, string name)
        {
            Name = name;
            Id = id;
        }
    }

    #endregion
}
