/*
 * Plugin command that sends an Escape keystroke to the display document, but only while the IME
 * handler reports an active composition. The constructor hands the base class a fixed command ID
 * plus localized name, description, plugin name and composition subgroup, and Execute ignores its
 * property list.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Collections.Generic;
    using LanriNia.Communicator.PluginBase;
    using LanriNia.Communicator.PluginUtilities;

    /// <summary>
    /// Plugin command that erases all input (cancels composition) 
    /// Command ID : {B8134029-EADA-496a-8BB9-BD2A98029192}
    /// </summary>
    internal class CancelCompositionAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Fixed GUID string that identifies this command; it is passed to the base constructor.
        /// </summary>
        public static string CommandID
        {
            get { return "{B8134029-EADA-496a-8BB9-BD2A98029192}"; }
        }

        public CancelCompositionAction()
            : base(
                CommandID,
                Properties.Resources.CancelCompositionActionName,
                Properties.Resources.CancelCompositionActionDescription,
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
            // Outside a composition the command does nothing.
            if (Document.ImeHandler.IsInComposition())
            {
                TextSender.Send("{ESC}", Document.DisplayDocument, false);
            }
        }
    }
}
