/*
 * Shows one chosen piece of the currently selected contact on a button, read straight from the
 * document's Current values and PhoneUsage. The choice is kept as an integer string under the
 * InformationLabel property. GetInformation parses it, and StopEdit writes it back from the
 * LabelProperty of InformationLabelUserControl. The document's picture and contacts-changed events
 * refresh every button of this type.
 */
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.ContactsPlugin.Properties;
using System.Collections.Generic;
using System.Globalization;

namespace LanriNia.Communicator.ContactsPlugin
{
  /// <summary>
  /// This class defines a button type that can be set to display information about
  /// either the name, email, phone number, phone usage or profile picture about the selected contact.
  /// </summary>
  internal class InformationLabelButtonType : PluginButtonTypeClass<ContactsDocument>
  {
    #region Constants

    #region IDs

    public static string ButtonTypeID = "{85E904EB-9922-4200-8638-EC535A093A78}";

    #endregion
    #region Property Names

    private const string InformationLabelProperty = "InformationLabel";

    #endregion
    #region Enums

    /// <summary>
    /// These numbers are stored in button properties and match the edited-contact enum value for
    /// value, which lets both button types share one control's five radios.
    /// </summary>
    internal enum InformationProperty : int
    {
      NameProperty = 0,
      EmailProperty = 1,
      PhoneNumberProperty = 2,
      PhoneUsageProperty = 3,
      PicturePathProperty = 4,
    }
    #endregion
    #endregion

    #region Variables

    /// <summary>
    /// Exists only between StartEdit and StopEdit.
    /// </summary>
    private InformationLabelUserControl mUserControl;

    #endregion

    #region Constructors

    public InformationLabelButtonType(ContactsDocument document)
      : base(ButtonTypeID,
             Resources.InformationLabelButtonTypeName,
             Resources.InformationLabelButtonTypeDescription,
             Resources.GroupName,
             Resources.SelectedContactSubgroupName)
    {
      IsList = true;

      Document = document;

      Document.OnPictureChanged += PictureChanged;

      // Unlike the edited-contact label type, this type does not subscribe to text-field changes.
      Document.OnContactsChanged += ContactsContactsChanged;
    }

    #endregion

    #region Event Handlers

    private void PictureChanged()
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
      // Both the document and the display document must be present for anything to change.
      if (Document != null && Plugin.DisplayDocument != null)
      {
        DisplayDocument Display = Plugin.DisplayDocument;

        DisplayButton Button = Display.Display.GetButtonFromID(buttonID);

        if (Button != null)
        {
          InformationProperty LabelProperty = GetInformation(properties);

          // No field variable is synced here; each case reads the document directly, and a number
          // outside 0 to 4 hits no case and leaves the button unchanged.
          switch (LabelProperty)
          {
            case InformationProperty.NameProperty:
              Button.TextObject.Text = Document.CurrentName;
              break;

            case InformationProperty.EmailProperty:
              Button.TextObject.Text = Document.CurrentEmail;
              break;

            case InformationProperty.PhoneNumberProperty:
              Button.TextObject.Text = Document.CurrentPhoneNumber;
              break;

            case InformationProperty.PhoneUsageProperty:
              // The document turns its PhoneUsage value into display text.
              Button.TextObject.Text = Document.PhoneUsageToString(Document.PhoneUsage);
              break;

            case InformationProperty.PicturePathProperty:
              // Only the picture case sets the picture file name rather than the text.
              Button.PictureFileName = Document.CurrentProfilePicture;
              break;
          }
        }
      }
    }

    public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
    {
      DisplayButton Button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

      if (Button != null)
      {
        // The setup view shows a fixed resource caption naming the chosen field instead of contact
        // data; an unmatched value leaves the caption empty.
        Button.LockNormalText = true;

        string buttonText = "";
        InformationProperty LabelProperty = GetInformation(properties);

        switch (LabelProperty)
        {
          case InformationProperty.NameProperty:
            buttonText = Resources.InformationLabelButtonTypeSetupViewTextName;
            break;

          case InformationProperty.EmailProperty:
            buttonText = Resources.InformationLabelButtonTypeSetupViewTextEmail;
            break;

          case InformationProperty.PhoneNumberProperty:
            buttonText = Resources.InformationLabelButtonTypeSetupViewTextPhone;
            break;

          case InformationProperty.PhoneUsageProperty:
            buttonText = Resources.InformationLabelButtonTypeSetupViewTextPhoneUsage;
            break;

          case InformationProperty.PicturePathProperty:
            buttonText = Resources.InformationLabelButtonTypeSetupViewTextPicture;
            break;
        }

        Button.FixedSetupViewText = buttonText;
      }
    }

    /// <summary>
    /// Defaults to NameProperty when the value is missing or does not parse as an invariant-culture
    /// integer; a parsed number is cast without checking that it is 0 to 4, so "4" gives
    /// PicturePathProperty and "12" gives an undefined value.
    /// </summary>
    private InformationProperty GetInformation(List<IProperty> properties)
    {
      InformationProperty InfoProperty = InformationProperty.NameProperty;

      int LabelProperty;
      string PropValue = GetPropertyValue(properties, InformationLabelProperty);

      if (int.TryParse(PropValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out LabelProperty))
      {
        InfoProperty = (InformationProperty)LabelProperty;
      }

      return InfoProperty;
    }

    public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
    {
      // The control is created on first use and then reused; each StartEdit overwrites its
      // selection from the stored property.
      if (mUserControl == null)
      {
        mUserControl = new InformationLabelUserControl();
      }

      mUserControl.LabelProperty = GetInformation(properties);

      return mUserControl;
    }

    public override List<IProperty> StopEdit()
    {
      List<IProperty> NewProperties = new List<IProperty>();

      if (mUserControl != null)
      {
        // Writes the radio selection as a number, such as "1" for email; with no control the
        // returned list is empty.
        NewProperties.Add(new PropertyClass(InformationLabelProperty, ((int)mUserControl.LabelProperty).ToString()));
      }

      // Cleared after every StopEdit, so a later StartEdit starts from a new control.
      mUserControl = null;

      return NewProperties;
    }
    #endregion
  }
}
