/*
 * Cancels pending edits to a contact by passing the request straight to the contacts document when
 * the command runs.
 */
using System.Collections.Generic;
using LanriNia.Communicator.ContactsPlugin.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.ContactsPlugin
{
  /// <summary>
  /// This class defines a command that will cancel any changes to a contact in the contact editor.
  /// </summary>
  internal class CancelContactChangesCommand : PluginCommandClass<ContactsDocument>
  {
    #region Constants

    #region IDs

    internal const string CommandID = "{0ACED8D4-D3E3-4A67-8E74-2BC4AA65D321}";

    #endregion
    #endregion

    #region Constructors

    /// <summary>
    /// Unlike the button types, the constructor takes no document, so Document must be set on this
    /// instance before Execute is called.
    /// </summary>
    internal CancelContactChangesCommand()
      : base(CommandID,
             Resources.CancelContactChangesCommandName,
             Resources.CancelContactChangesCommandDescription,
             Resources.GroupName,
             Resources.EditContactSubgroupName)
    {
    }
    #endregion

    #region IGenericCommand default implementation

    public override void Execute(List<IProperty> properties)
    {
      // The properties list is not used.
      Document.CancelContactChanges();
    }

    #endregion
  }
}
