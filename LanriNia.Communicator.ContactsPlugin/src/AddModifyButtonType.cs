/*
 * Keeps the add/modify buttons selectable only while the contacts document holds a current name.
 * The constructor hooks the document's name-field and contacts-changed events, and each handler
 * asks the host's button type handler to update every button registered under ButtonTypeID;
 * UpdateButton sets each button's Selectable flag.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.ContactsPlugin.Properties;
using System.Collections.Generic;

namespace LanriNia.Communicator.ContactsPlugin
{
  /// <summary>
  /// This class defines a button type that will allow a user to add or modify a contact if a user's contactID is valid.
  /// </summary>
  internal class AddModifyButtonType : PluginButtonTypeClass<ContactsDocument>
  {
    #region Constants

    #region IDs

    internal const string ButtonTypeID = "{789024C3-502B-41D8-8FA3-ED3DEAB1467A}";

    #endregion
    #endregion

    #region Constructors

    internal AddModifyButtonType(ContactsDocument document)
      : base(ButtonTypeID,
             Resources.AddModifyButtonTypeName,
             Resources.AddModifyButtonTypeDescription,
             Resources.GroupName,
             Resources.GeneralSubgroupName)
    {
      Document = document;

      // Both handlers do the same refresh, so either kind of change re-evaluates every button of
      // this type.
      Document.OnNameFieldChanged += NameChanged;

      Document.OnContactsChanged += ContactsContactsChanged;
    }

    #endregion

    #region Event Handlers

    private void NameChanged()
    {
      Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
    }

    private void ContactsContactsChanged()
    {
      Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
    }

    #endregion

    #region IButtonType implementation

    public override void UpdateButton(int buttonID, List<IProperty> properties)
    {
      // If the plugin or its display document is missing, the button is left as it was.
      if (Plugin != null && Plugin.DisplayDocument != null)
      {
        DisplayButton Button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

        if (Button != null)
        {
          // Null and empty names both give false, so "" disables the button and a name such as "A"
          // enables it.
          Button.Selectable = !string.IsNullOrEmpty(Document.CurrentName);
        }
      }
    }

    #endregion
  }
}
