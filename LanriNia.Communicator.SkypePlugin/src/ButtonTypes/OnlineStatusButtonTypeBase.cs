using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Controls;
using LanriNia.Communicator.SkypePlugin.Utilities;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes
{
    /// <summary>
    /// A single button showing an online status as text, picture or both (its UseText and
    /// UsePicture properties); the single-button form of OnlineStatusListButtonTypeBase.
    /// </summary>
    public class OnlineStatusButtonTypeBase : PluginButtonTypeClass<SkypeDocument>
    {
        public const string UseTextPropertyName = "UseText";
        public const string UsePicturePropertyName = "UsePicture";

        private GetStatusControl _control;

        public OnlineStatusButtonTypeBase(string buttonTypeId, string buttonName, string buttonDescription, string buttonGroup, string buttonSubGroup) :
            base(buttonTypeId, buttonName, buttonDescription, buttonGroup, buttonSubGroup)
        {
        }

        public virtual string GetOnlineStatus()
        {
            return null;
        }

        /// <summary>
        /// Shows the status that GetOnlineStatus gives; a subclass that gives none leaves the button
        /// as it is.
        /// </summary>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var status = GetOnlineStatus();
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (button != null && status != null)
            {
                if (GetUseTextProperty(properties))
                {
                    button.TextObject.Text = status;
                }

                if (GetUsePictureProperty(properties))
                {
                    button.PictureFileName = OnlineStatusProvider.GetStatusIconPath(status);
                }
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            ButtonTypeExtensions.UpdateSingleButtonView(Plugin, buttonID, Name);
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (_control == null)
            {
                _control = new GetStatusControl(GetUseTextProperty(properties), GetUsePictureProperty(properties));
            }

            return _control;
        }

        public override List<IProperty> StopEdit()
        {
            var result = new List<IProperty>();
            result.Add(new PropertyClass(UsePicturePropertyName, _control.UsePicture.ToString()));
            result.Add(new PropertyClass(UseTextPropertyName, _control.UseText.ToString()));

            _control = null;
            return result;
        }

        protected bool GetUseTextProperty(List<IProperty> properties)
        {
            return GetPropertyValue(properties, UseTextPropertyName, true);
        }

        protected bool GetUsePictureProperty(List<IProperty> properties)
        {
            return GetPropertyValue(properties, UsePicturePropertyName, true);
        }
    }
}
