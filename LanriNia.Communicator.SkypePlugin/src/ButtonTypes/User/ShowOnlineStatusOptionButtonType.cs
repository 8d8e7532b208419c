/*
 * Sets up a button that shows one chosen online status as its text, its icon or both, as the
 * button's stored properties decide. UpdateButton and UpdateButtonSetupView look the button up by
 * id in the plugin's display and fill it from the Status, UseText and UsePicture properties.
 * StartEdit and StopEdit bracket one editing session, and _control holds the SetStatusControls
 * between the two calls. StopEdit turns the control's values back into a property list and clears
 * _control, so the next StartEdit builds a fresh control from the properties it is then given.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.SkypePlugin.Controls;
using LanriNia.Communicator.SkypePlugin.Properties;
using LanriNia.Communicator.SkypePlugin.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SkypePlugin.ButtonTypes.User
{
    internal class ShowOnlineStatusOptionButtonType : OnlineStatusButtonTypeBase
    {
        #region ButtonId

        public const string ButtonId = "{25BE5FF9-E6F1-44EC-B56D-115EE14D8611}";

        #endregion ButtonId

        #region Fields

        public const string StatusPropertyName = "Status";
        /// <summary>
        /// Editor for the current editing session; it is null before the first StartEdit and after
        /// each StopEdit.
        /// </summary>
        private SetStatusControls _control;

        #endregion Fields

        #region Constructors

        public ShowOnlineStatusOptionButtonType()
            : base(ButtonId, Resources.OnlineStatusOptions, Resources.ButtonTypeContactSetStatusDescription, Resources.MainGroupName, Resources.SubUser)
        {
            IsList = false;
            DefaultCommands = new List<string> { "{DC25F329-ECCE-4ADB-8BCC-5CFCE8F608DA}" };
        }

        #endregion Constructors

        #region Methods

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            // An id with no matching button leaves nothing to fill, but the base update below
            // still runs.
            if (button != null)
            {
                // Text and picture are set independently, so both, one or neither can reflect the
                // status index.
                if (GetUseTextProperty(properties))
                {
                    button.TextObject.Text = OnlineStatusProvider.GetOnlineStatusByIndex(GetStatusProperty(properties));
                }

                if (GetUsePictureProperty(properties))
                {
                    button.PictureFileName = OnlineStatusProvider.GetStatusIconPath(GetStatusProperty(properties));
                }
            }
            
            base.UpdateButton(buttonID, properties);
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            var button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (button != null)
            {
                // %1% in the resource text is replaced by the name of the stored status, so the
                // setup view always names the chosen status.
                button.FixedSetupViewText = Resources.StatusOption.Replace("%1%", OnlineStatusProvider.GetOnlineStatusByIndex(GetStatusProperty(properties)));
                button.LockNormalText = true;
            }
        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            // A second StartEdit before StopEdit returns the existing control, so the properties
            // passed to that second call are ignored.
            if (_control == null)
            {
                _control = new SetStatusControls(GetStatusProperty(properties), GetUseTextProperty(properties), GetUsePictureProperty(properties));
            }
            return _control;
        }

        public override List<IProperty> StopEdit()
        {
            var properties = new List<IProperty>();
            // StopEdit must follow StartEdit, because _control is read here without a null check.
            properties.Add(new PropertyClass(StatusPropertyName, _control.OnlineStatus));
            properties.Add(new PropertyClass(UsePicturePropertyName, _control.UsePicture.ToString()));
            properties.Add(new PropertyClass(UseTextPropertyName, _control.UseText.ToString()));
            _control = null;
            return properties;
        }

        private int GetStatusProperty(List<IProperty> properties)
        {
            // A missing Status property falls back to Offline.
            return GetPropertyValue(properties, StatusPropertyName, (int)OnlineStatuses.Offline);
        }

        #endregion Methods
    }
}
