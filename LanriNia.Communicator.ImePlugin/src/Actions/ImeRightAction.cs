namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Collections.Generic;
    using PluginBase;
    using PluginUtilities;

    /// <summary>
    /// Plugin command to move the cursor right 
    /// Works only if empty space is left at the end of the composition string
    /// Command ID : {D84EF95B-E22F-4a26-86FB-289ED0C977D4}
    /// </summary>
    internal class ImeRightAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{D84EF95B-E22F-4a26-86FB-289ED0C977D4}";
            }
        }

        public ImeRightAction()
            : base(
                CommandID,
                Properties.Resources.ImeRightActionName,
                Properties.Resources.ImeRigthActionDescription,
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
            // The Right arrow is only sent during composition, so outside it this command leaves
            // the document caret where it is.
            if (Document.ImeHandler.IsInComposition())
            {
                TextSender.Send("{RIGHT}", Document.DisplayDocument, false);
            }
        }       
    }           
}
