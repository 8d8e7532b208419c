namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Collections.Generic;
    using PluginBase;
    using PluginUtilities;

    /// <summary>
    /// Plugin command to convert Hiragana to Katakana (Japanese)
    /// Funtion key F7 is usually the shortcut to do this
    /// Command ID : {545A0F5D-8CD7-4191-9B26-975B55EF10A2}
    /// </summary>
    internal class ToKatakanaAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{545A0F5D-8CD7-4191-9B26-975B55EF10A2}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public ToKatakanaAction()
            : base(
                CommandID,
                Properties.Resources.ToKatakanaActionName,
                Properties.Resources.ToKatakanaActionDescription,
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
            // F7 is only sent during composition, so outside it the function key does not reach
            // the target window.
            if (Document.ImeHandler.IsInComposition())
            {
                TextSender.Send("{F7}", Document.DisplayDocument, false);
            }
        }
    }
}
