/*
 * Shows one chosen piece of the contact being edited (name, email, phone number, phone usage or
 * picture) on a button. The choice is stored as an integer string under the EditedInformationLabel
 * property. GetInformation turns that string back into an InformationProperty for UpdateButton,
 * UpdateButtonSetupView and StartEdit, and StopEdit writes it out again from the shared
 * InformationLabelUserControl. The document's picture and text-field change events refresh all
 * buttons of this type.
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
  /// either the name, email, phone number, phone usage or profile picture about the edited contact.
  /// </summary>
  internal class EditedInformationLabelButtonType : PluginButtonTypeClass<ContactsDocument>
  {
    #region Constants

    #region IDs

    public static string ButtonTypeID = "{AE2F8302-AD5F-4AD8-9321-1C37B6B5BE5C}";

    #endregion
    #region Property Names

    private const string EditedInformationLabelProperty = "EditedInformationLabel";

    #endregion
    #region Enums

    /// <summary>
    /// These numbers are what gets stored in the button property, so they must stay in line with
    /// the user control's radio mapping and StopEdit's integer cast; renumbering would change what
    /// saved buttons display.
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
    /// Created by StartEdit and dropped by StopEdit, so it exists only during a setup edit.
    /// </summary>
    private InformationLabelUserControl mUserControl;

    #endregion

    #region Constructors

    public EditedInformationLabelButtonType(ContactsDocument document)
      : base(ButtonTypeID,
             Resources.EditedInformationLabelButtonTypeName,
             Resources.EditedInformationLabelButtonTypeDescription,
             Resources.GroupName,
             Resources.EditContactSubgroupName)
    {
      IsList = true;

      Document = document;

      // Picture changes and text-field changes both trigger the same refresh of all buttons of
      // this type.
      Document.OnPictureChanged += PictureChanged;

      Document.OnTextFieldChanged += TextFieldChanged;
    }

    #endregion

    #region Event Handlers

    private void PictureChanged()
    {
      Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
    }

    private void TextFieldChanged()
    {
      Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
    }

    #endregion

    #region IButtonType implementation

    public override void UpdateButton(int buttonID, List<IProperty> properties)
    {
      // Nothing is updated when either the document or the display document is null.
      if (Document != null && Plugin.DisplayDocument != null)
      {
        DisplayDocument Display = Plugin.DisplayDocument;

        DisplayButton Button = Display.Display.GetButtonFromID(buttonID);

        if (Button != null)
        {
          InformationProperty LabelProperty = GetInformation(properties);

          // Values outside 0 to 4 match no case, so the button keeps its existing text and
          // picture.
          switch (LabelProperty)
          {
            case InformationProperty.NameProperty:
              // The looked-up variable must be of the cast type, and SyncFromVariable runs before
              // the label reads Document.EditedContact, so the text comes from the document rather
              // than from the variable object.
              NameTextFieldVariable NameVariable = (NameTextFieldVariable)Plugin.GetVariableByID("{1E415A02-5DC6-4AC7-B954-83C610BDBFFD}");
              NameVariable.SyncFromVariable();
              Button.TextObject.Text = Document.EditedContact.Name;
              break;

            case InformationProperty.EmailProperty:
              EmailTextFieldVariable EmailVariable = (EmailTextFieldVariable)Plugin.GetVariableByID("{A56CCAEB-CD43-4795-995A-264D2A15B06E}");
              EmailVariable.SyncFromVariable();
              Button.TextObject.Text = Document.EditedContact.Email;
              break;

            case InformationProperty.PhoneNumberProperty:
              PhoneNumberFieldVariable PhoneVariable = (PhoneNumberFieldVariable)Plugin.GetVariableByID("{EACBD59D-6A2C-4FA1-8FD1-E0761CDFC16A}");
              PhoneVariable.SyncFromVariable();
              Button.TextObject.Text = Document.EditedContact.PhoneNumber;
              break;

            case InformationProperty.PhoneUsageProperty:
              PhoneUsageTypeFieldVariable TypeVariable = (PhoneUsageTypeFieldVariable)Plugin.GetVariableByID("{46E2C556-0877-435C-A414-F8AF12216BBD}");
              TypeVariable.SyncFromVariable();
              // Phone usage is not a contact field here; the document converts its
              // EditedPhoneUsage value to display text.
              Button.TextObject.Text = Document.PhoneUsageToString(Document.EditedPhoneUsage);
              break;

            case InformationProperty.PicturePathProperty:
              // The picture case sets the picture file name instead of text and does no variable
              // sync.
              Button.PictureFileName = Document.EditedContact.PictureFilePath;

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
        Button.LockNormalText = true;

        // Starts empty so an out-of-range stored value leaves the setup view text blank.
        string buttonText = "";
        InformationProperty LabelProperty = GetInformation(properties);

        switch (LabelProperty)
        {
          case InformationProperty.NameProperty:
            buttonText = Resources.EditedInformationLabelButtonTypeSetupViewTextName;
            break;

          case InformationProperty.EmailProperty:
            buttonText = Resources.EditedInformationLabelButtonTypeSetupViewTextEmail;
            break;

          case InformationProperty.PhoneNumberProperty:
            buttonText = Resources.EditedInformationLabelButtonTypeSetupViewTextPhone;
            break;

          case InformationProperty.PhoneUsageProperty:
            buttonText = Resources.EditedInformationLabelButtonTypeSetupViewTextPhoneUsage;
            break;

          case InformationProperty.PicturePathProperty:
            buttonText = Resources.EditedInformationLabelButtonTypeSetupViewTextPicture;
            break;
        }

        Button.FixedSetupViewText = buttonText;
      }
    }

    /// <summary>
    /// Any value that does not parse as an invariant-culture integer falls back to NameProperty;
    /// "3" gives PhoneUsageProperty, while "9" parses and is cast to an undefined enum value with
    /// no range check.
    /// </summary>
    private InformationProperty GetInformation(List<IProperty> properties)
    {
      int LabelProperty;
      InformationProperty InfoProperty = InformationProperty.NameProperty;

      string PropValue = GetPropertyValue(properties, EditedInformationLabelProperty);

      if (int.TryParse(PropValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out LabelProperty))
      {
        InfoProperty = (InformationProperty)LabelProperty;
      }

      return InfoProperty;
    }

    public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
    {
      // One control instance is reused until StopEdit clears it, and its radio selection is reset
      // from the stored property on each call.
      if (mUserControl == null)
      {
        mUserControl = new InformationLabelUserControl();
      }

      mUserControl.EditedLabelProperty = GetInformation(properties);

      return mUserControl;
    }

    public override List<IProperty> StopEdit()
    {
      List<IProperty> NewProperties = new List<IProperty>();

      if (mUserControl != null)
      {
        // The selection is saved as its integer, so the phone number radio becomes "2"; if
        // StartEdit never ran, the list comes back empty.
        NewProperties.Add(new PropertyClass(EditedInformationLabelProperty, ((int)mUserControl.EditedLabelProperty).ToString()));
      }

      // Clearing the field makes the next StartEdit build a fresh control.
      mUserControl = null;

      return NewProperties;
    }
    #endregion
  }
}
