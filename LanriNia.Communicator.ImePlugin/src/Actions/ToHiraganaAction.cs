namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Collections.Generic;
    using PluginBase;
    using PluginUtilities;

    /// <summary>
    /// Plugin command to convert KataKana to Hiragana (Japanese)
    /// Funtion key F6 is usually the shortcut to do this
    /// Command ID : {4FADF203-0436-4b9b-A560-AB4C55E0B2B2}
    /// </summary>
    internal class ToHiraganaAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{4FADF203-0436-4b9b-A560-AB4C55E0B2B2}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public ToHiraganaAction()
            : base(
                CommandID,
                Properties.Resources.ToHiraganaActionName,
                Properties.Resources.ToHiraganaActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.CompositionSubGroup)
        {
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Not used</param>
        public override void Execute(List<IProperty> properties)
        {
            // F6 is only sent during composition, so outside it the function key does not reach
            // the target window.
            if (Document.ImeHandler.IsInComposition())
            {
                TextSender.Send("{F6}", Document.DisplayDocument, false);
            }
        }
    }
}
