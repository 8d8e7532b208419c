/*
 * Serves as the base for list buttons that show an online status as text, as an icon, or both,
 * chosen by two boolean button properties. Subclasses supply the status for each list index
 * through GetOnlineStatus, and an update writes that status as text and maps it to an icon path.
 * Editing holds one settings control from StartEdit to StopEdit, and StopEdit turns its choices
 * back into the two properties.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.SkypePlugin.Controls;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes
{
    public class OnlineStatusListButtonTypeBase : MultiStateButtonType<SkypeDocument> 
    {
        /// <summary>
        /// These names are the keys of the stored button properties: StopEdit writes them and the
        /// getters read them.
        /// </summary>
        public const string UseTextPropertyName = "UseText";
        public const string UsePicturePropertyName = "UsePicture";

	    /// <summary>
	    /// Set only between StartEdit and StopEdit, so StopEdit needs StartEdit to have been called
	    /// first.
	    /// </summary>
	    private GetStatusControl _control;

        public OnlineStatusListButtonTypeBase(string buttonTypeId, string buttonName, string buttonDescription, string buttonGroup, string buttonSubGroup) : 
            base(buttonTypeId, buttonName, buttonDescription, buttonGroup, buttonSubGroup)
        {
        }

        public virtual string GetOnlineStatus(int buttonIndex)
        {
            // Fallback for subclasses that do not override it, so every slot reads as offline.
            return Resources.StatusOffline;
        }

        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            var displayButton = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (displayButton!=null)
            {
                // The button's own list index picks the status, so an override must map that index
                // to the right item.
                string status = GetOnlineStatus(displayButton.ButtonType.ListIndex);
                if (GetUseTextProperty(properties))
                {
                    displayButton.TextObject.Text = status;
                }

                if (GetUsePictureProperty(properties))
                {
                    displayButton.PictureFileName = OnlineStatusProvider.GetStatusIconPath(status);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateListButtonTextView(Plugin, buttonID, Resources.OnlineStatusListItem);
        }

        protected override ButtonAttributes GetAttributes(int index)
        {
            return new ButtonAttributes();
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // A second StartEdit before StopEdit returns the existing control and ignores the
            // newly passed properties.
            if (_control == null)
            {
                _control = new GetStatusControl(GetUseTextProperty(properties), GetUsePictureProperty(properties));
            }
              
            return _control;
        }

        public override List<IProperty> StopEdit()
        {
            var result = new List<IProperty>();
            // The flags are stored as bool.ToString text, either "True" or "False".
            result.Add( new PropertyClass(UsePicturePropertyName, _control.UsePicture.ToString()));
            result.Add( new PropertyClass(UseTextPropertyName, _control.UseText.ToString()));
          
            _control = null;
            return result;
        }

        protected bool GetUseTextProperty(List<IProperty> properties)
        {
            // Both getters pass true as the fallback, so a button with no saved flag shows text
            // and picture.
            return GetPropertyValue(properties, UseTextPropertyName, true);
        }

        protected bool GetUsePictureProperty(List<IProperty> properties)
        {
            return GetPropertyValue(properties, UsePicturePropertyName, true);
        }
    }
}
