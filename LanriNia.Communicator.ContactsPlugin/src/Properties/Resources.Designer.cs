namespace LanriNia.Communicator.ContactsPlugin.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LanriNia.Communicator.ContactsPlugin.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string AddModifyButtonTypeDescription {
            get {
                return ResourceManager.GetString("AddModifyButtonTypeDescription", resourceCulture);
            }
        }

        internal static string AddModifyButtonTypeName {
            get {
                return ResourceManager.GetString("AddModifyButtonTypeName", resourceCulture);
            }
        }

        internal static string AddNewContactCommandDescription {
            get {
                return ResourceManager.GetString("AddNewContactCommandDescription", resourceCulture);
            }
        }

        internal static string AddNewContactCommandName {
            get {
                return ResourceManager.GetString("AddNewContactCommandName", resourceCulture);
            }
        }

        internal static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }

        internal static string CallingOnly {
            get {
                return ResourceManager.GetString("CallingOnly", resourceCulture);
            }
        }

        internal static string CancelContactChangesCommandDescription {
            get {
                return ResourceManager.GetString("CancelContactChangesCommandDescription", resourceCulture);
            }
        }

        internal static string CancelContactChangesCommandName {
            get {
                return ResourceManager.GetString("CancelContactChangesCommandName", resourceCulture);
            }
        }

        internal static string ContactButtonsSubGroup {
            get {
                return ResourceManager.GetString("ContactButtonsSubGroup", resourceCulture);
            }
        }

        internal static string ContactListItemBackgroundButtonTypeDescription {
            get {
                return ResourceManager.GetString("ContactListItemBackgroundButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ContactListItemBackgroundButtonTypeName {
            get {
                return ResourceManager.GetString("ContactListItemBackgroundButtonTypeName", resourceCulture);
            }
        }

        internal static string ContactListItemBackgroundButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("ContactListItemBackgroundButtonTypeSetupViewText", resourceCulture);
            }
        }

        internal static string ContactListItemButtonTypeDescription {
            get {
                return ResourceManager.GetString("ContactListItemButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ContactListItemButtonTypeName {
            get {
                return ResourceManager.GetString("ContactListItemButtonTypeName", resourceCulture);
            }
        }

        internal static string ContactListItemButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("ContactListItemButtonTypeSetupViewText", resourceCulture);
            }
        }

        internal static string ContactListItemNameButtonTypeDescription {
            get {
                return ResourceManager.GetString("ContactListItemNameButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ContactListItemNameButtonTypeName {
            get {
                return ResourceManager.GetString("ContactListItemNameButtonTypeName", resourceCulture);
            }
        }

        internal static string ContactListItemNameButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("ContactListItemNameButtonTypeSetupViewText", resourceCulture);
            }
        }

        internal static string ContactListItemPictureButtonTypeDescription {
            get {
                return ResourceManager.GetString("ContactListItemPictureButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ContactListItemPictureButtonTypeName {
            get {
                return ResourceManager.GetString("ContactListItemPictureButtonTypeName", resourceCulture);
            }
        }

        internal static string ContactListItemPictureButtonTypeSetupViewText {
            get {
                return ResourceManager.GetString("ContactListItemPictureButtonTypeSetupViewText", resourceCulture);
            }
        }

        internal static string ContactSelectedCommandDescription {
            get {
                return ResourceManager.GetString("ContactSelectedCommandDescription", resourceCulture);
            }
        }

        internal static string ContactSelectedCommandName {
            get {
                return ResourceManager.GetString("ContactSelectedCommandName", resourceCulture);
            }
        }

        internal static string ContactSelectedPropertiesText {
            get {
                return ResourceManager.GetString("ContactSelectedPropertiesText", resourceCulture);
            }
        }

        internal static string DeleteContactCommandDescription {
            get {
                return ResourceManager.GetString("DeleteContactCommandDescription", resourceCulture);
            }
        }

        internal static string DeleteContactCommandName {
            get {
                return ResourceManager.GetString("DeleteContactCommandName", resourceCulture);
            }
        }

        internal static string DeselectContactCommandDescription {
            get {
                return ResourceManager.GetString("DeselectContactCommandDescription", resourceCulture);
            }
        }

        internal static string DeselectContactCommandName {
            get {
                return ResourceManager.GetString("DeselectContactCommandName", resourceCulture);
            }
        }

        internal static string EditContactSubgroupName {
            get {
                return ResourceManager.GetString("EditContactSubgroupName", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeDescription {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeDescription", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeName {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeName", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeSetupViewTextEmail {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeSetupViewTextEmail", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeSetupViewTextName {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeSetupViewTextName", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeSetupViewTextPhone {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeSetupViewTextPhone", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeSetupViewTextPhoneUsage {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeSetupViewTextPhoneUsage", resourceCulture);
            }
        }

        internal static string EditedInformationLabelButtonTypeSetupViewTextPicture {
            get {
                return ResourceManager.GetString("EditedInformationLabelButtonTypeSetupViewTextPicture", resourceCulture);
            }
        }

        internal static string EmailTextFieldVariableName {
            get {
                return ResourceManager.GetString("EmailTextFieldVariableName", resourceCulture);
            }
        }

        internal static string GeneralSubgroupName {
            get {
                return ResourceManager.GetString("GeneralSubgroupName", resourceCulture);
            }
        }

        internal static string GroupName {
            get {
                return ResourceManager.GetString("GroupName", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeDescription {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeDescription", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeName {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeName", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeSetupViewTextEmail {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeSetupViewTextEmail", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeSetupViewTextName {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeSetupViewTextName", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeSetupViewTextPhone {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeSetupViewTextPhone", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeSetupViewTextPhoneUsage {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeSetupViewTextPhoneUsage", resourceCulture);
            }
        }

        internal static string InformationLabelButtonTypeSetupViewTextPicture {
            get {
                return ResourceManager.GetString("InformationLabelButtonTypeSetupViewTextPicture", resourceCulture);
            }
        }

        internal static string MessagingAndCalling {
            get {
                return ResourceManager.GetString("MessagingAndCalling", resourceCulture);
            }
        }

        internal static string MessagingOnly {
            get {
                return ResourceManager.GetString("MessagingOnly", resourceCulture);
            }
        }

        internal static string ModifyContactCommandDescription {
            get {
                return ResourceManager.GetString("ModifyContactCommandDescription", resourceCulture);
            }
        }

        internal static string ModifyContactCommandName {
            get {
                return ResourceManager.GetString("ModifyContactCommandName", resourceCulture);
            }
        }

        internal static string MovePropertyBottom {
            get {
                return ResourceManager.GetString("MovePropertyBottom", resourceCulture);
            }
        }

        internal static string MovePropertyDown {
            get {
                return ResourceManager.GetString("MovePropertyDown", resourceCulture);
            }
        }

        internal static string MovePropertyTop {
            get {
                return ResourceManager.GetString("MovePropertyTop", resourceCulture);
            }
        }

        internal static string MovePropertyUp {
            get {
                return ResourceManager.GetString("MovePropertyUp", resourceCulture);
            }
        }

        internal static string MoveSelectedContactCommandDescription {
            get {
                return ResourceManager.GetString("MoveSelectedContactCommandDescription", resourceCulture);
            }
        }

        internal static string MoveSelectedContactCommandName {
            get {
                return ResourceManager.GetString("MoveSelectedContactCommandName", resourceCulture);
            }
        }

        internal static string NameTextFieldVariableName {
            get {
                return ResourceManager.GetString("NameTextFieldVariableName", resourceCulture);
            }
        }

        internal static string OpenFileChooserCommandDescription {
            get {
                return ResourceManager.GetString("OpenFileChooserCommandDescription", resourceCulture);
            }
        }

        internal static string OpenFileChooserCommandName {
            get {
                return ResourceManager.GetString("OpenFileChooserCommandName", resourceCulture);
            }
        }

        internal static string PhoneNumberTextFieldVariableName {
            get {
                return ResourceManager.GetString("PhoneNumberTextFieldVariableName", resourceCulture);
            }
        }

        internal static string PhoneUsageTypeFieldVariableName {
            get {
                return ResourceManager.GetString("PhoneUsageTypeFieldVariableName", resourceCulture);
            }
        }

        internal static string PLUGIN_NAME {
            get {
                return ResourceManager.GetString("PLUGIN_NAME", resourceCulture);
            }
        }

        internal static string PluginDescription {
            get {
                return ResourceManager.GetString("PluginDescription", resourceCulture);
            }
        }

        internal static string PluginSettingsDescription {
            get {
                return ResourceManager.GetString("PluginSettingsDescription", resourceCulture);
            }
        }

        internal static string PluginSettingsName {
            get {
                return ResourceManager.GetString("PluginSettingsName", resourceCulture);
            }
        }

        internal static string SaveContactsListCommandDescription {
            get {
                return ResourceManager.GetString("SaveContactsListCommandDescription", resourceCulture);
            }
        }

        internal static string SaveContactsListCommandName {
            get {
                return ResourceManager.GetString("SaveContactsListCommandName", resourceCulture);
            }
        }

        internal static string ScrollButtonTypeDescription {
            get {
                return ResourceManager.GetString("ScrollButtonTypeDescription", resourceCulture);
            }
        }

        internal static string ScrollButtonTypeName {
            get {
                return ResourceManager.GetString("ScrollButtonTypeName", resourceCulture);
            }
        }

        internal static string ScrollContactListCommandDescription {
            get {
                return ResourceManager.GetString("ScrollContactListCommandDescription", resourceCulture);
            }
        }

        internal static string ScrollContactListCommandName {
            get {
                return ResourceManager.GetString("ScrollContactListCommandName", resourceCulture);
            }
        }

        internal static string ScrollDirectionDown {
            get {
                return ResourceManager.GetString("ScrollDirectionDown", resourceCulture);
            }
        }

        internal static string ScrollDirectionUp {
            get {
                return ResourceManager.GetString("ScrollDirectionUp", resourceCulture);
            }
        }

        internal static string SCROLLSTATUS {
            get {
                return ResourceManager.GetString("SCROLLSTATUS", resourceCulture);
            }
        }

        internal static string SCROLLSTATUS_ZERO {
            get {
                return ResourceManager.GetString("SCROLLSTATUS_ZERO", resourceCulture);
            }
        }

        internal static string ScrollStatusButtonSetupViewText {
            get {
                return ResourceManager.GetString("ScrollStatusButtonSetupViewText", resourceCulture);
            }
        }

        internal static string SelectedContactSubgroupName {
            get {
                return ResourceManager.GetString("SelectedContactSubgroupName", resourceCulture);
            }
        }

        internal static string SelectPhoneNumberUsageCommandDescription {
            get {
                return ResourceManager.GetString("SelectPhoneNumberUsageCommandDescription", resourceCulture);
            }
        }

        internal static string SelectPhoneNumberUsageCommandName {
            get {
                return ResourceManager.GetString("SelectPhoneNumberUsageCommandName", resourceCulture);
            }
        }

        internal static string SelectPhoneUsageButtonTypeDescription {
            get {
                return ResourceManager.GetString("SelectPhoneUsageButtonTypeDescription", resourceCulture);
            }
        }

        internal static string SelectPhoneUsageButtonTypeName {
            get {
                return ResourceManager.GetString("SelectPhoneUsageButtonTypeName", resourceCulture);
            }
        }

        internal static string TextMessagingOnly {
            get {
                return ResourceManager.GetString("TextMessagingOnly", resourceCulture);
            }
        }

        internal static global::System.Drawing.Bitmap UnknownContact {
            get {
                object obj = ResourceManager.GetObject("UnknownContact", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
