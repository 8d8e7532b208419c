/*
 * Provides a setup-view panel of five radio buttons that both the selected-contact and the
 * edited-contact label button types use to pick which field a button shows. LabelProperty and
 * EditedLabelProperty read and write the same radios, each in terms of its own button type's enum,
 * so a button type must use the property that matches its enum.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
  /// <summary>
  /// This class defines a user control that appears when assigning a InformationLabelButtonType to 
  /// a button in the Setup View.  The control allows you to set what type of information 
  /// (Name, Email, Phone Number, Phone Usage or Picture Path) a button will display.
  /// </summary>
  public partial class InformationLabelUserControl : ButtonPropertiesUserControl
  {
    #region Constructors

    /// <summary>
    /// InitializeComponent creates the five radio buttons that both properties depend on, so it
    /// must run before either property is used.
    /// </summary>
    public InformationLabelUserControl()
    {
      InitializeComponent();
    }

    #endregion

    #region Properties

    internal InformationLabelButtonType.InformationProperty LabelProperty
    {
      get
      {
        // Radios are tested in the order name, email, phone number, phone usage; if none of these
        // is checked, including a new control with nothing selected, the result is
        // PicturePathProperty.
        if (nameRadio.Checked)
        {
          return InformationLabelButtonType.InformationProperty.NameProperty;
        }
        else if (emailRadio.Checked)
        {
          return InformationLabelButtonType.InformationProperty.EmailProperty;
        }
        else if (phoneNumberRadio.Checked)
        {
          return InformationLabelButtonType.InformationProperty.PhoneNumberProperty;
        }
        else if (phoneUsageRadio.Checked)
        {
          return InformationLabelButtonType.InformationProperty.PhoneUsageProperty;
        }
        else
        {
          return InformationLabelButtonType.InformationProperty.PicturePathProperty;
        }
      }

      set
      {
        // Checking one radio unchecks the others in the same container, so only the last value set
        // stays selected; a value outside the five members checks nothing and leaves the previous
        // selection.
        switch (value)
        {
          case InformationLabelButtonType.InformationProperty.NameProperty:
            nameRadio.Checked = true;
            break;

          case InformationLabelButtonType.InformationProperty.EmailProperty:
            emailRadio.Checked = true;
            break;

          case InformationLabelButtonType.InformationProperty.PhoneNumberProperty:
            phoneNumberRadio.Checked = true;
            break;

          case InformationLabelButtonType.InformationProperty.PhoneUsageProperty:
            phoneUsageRadio.Checked = true;
            break;

          case InformationLabelButtonType.InformationProperty.PicturePathProperty:
            picturePathRadio.Checked = true;
            break;
        }
      }
    }

    /// <summary>
    /// Mirrors LabelProperty radio for radio, so a stored integer such as 2 selects the phone
    /// number radio whichever button type edits it.
    /// </summary>
    internal EditedInformationLabelButtonType.InformationProperty EditedLabelProperty
    {
      get
      {
        if (nameRadio.Checked)
        {
          return EditedInformationLabelButtonType.InformationProperty.NameProperty;
        }
        else if (emailRadio.Checked)
        {
          return EditedInformationLabelButtonType.InformationProperty.EmailProperty;
        }
        else if (phoneNumberRadio.Checked)
        {
          return EditedInformationLabelButtonType.InformationProperty.PhoneNumberProperty;
        }
        else if (phoneUsageRadio.Checked)
        {
          return EditedInformationLabelButtonType.InformationProperty.PhoneUsageProperty;
        }
        else
        {
          // As with LabelProperty, a control with none of the first four radios checked reads as
          // the picture choice.
          return EditedInformationLabelButtonType.InformationProperty.PicturePathProperty;
        }
      }

      set
      {
        switch (value)
        {
          case EditedInformationLabelButtonType.InformationProperty.NameProperty:
            nameRadio.Checked = true;
            break;

          case EditedInformationLabelButtonType.InformationProperty.EmailProperty:
            emailRadio.Checked = true;
            break;

          case EditedInformationLabelButtonType.InformationProperty.PhoneNumberProperty:
            phoneNumberRadio.Checked = true;
            break;

          case EditedInformationLabelButtonType.InformationProperty.PhoneUsageProperty:
            phoneUsageRadio.Checked = true;
            break;

          case EditedInformationLabelButtonType.InformationProperty.PicturePathProperty:
            picturePathRadio.Checked = true;
            break;
        }
      }
    }
    #endregion
  }
}
