using System.Collections.Generic;
using LanriNia.Communicator.CoreSettings.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.CoreSettings.EyeTracking
{
    /// <summary>
    /// Button type that is hidden when the tracker wrapper reports a negative MpaciVersion.
    /// </summary>
    public class TecSDKVisibliltiyButton : PluginButtonTypeClass<CoreSettingsDocument>
    {
        static string _typeID = "{FB5CE7DA-6BAE-4e24-9792-7F356E87D031}";

        #region properties
        /// <summary>
        /// Specifies button ID
        /// </summary>
        public static string ButtonTypeID
        {
            get
            {
                return _typeID;
            }
        }

        #endregion
        #region constructors
        /// <summary>
        /// Contructor
        /// </summary>
        public TecSDKVisibliltiyButton() : base(_typeID, Resources.EyeTrackingTecSDKVisibliltiyButtonName, Resources.EyeTrackingTecSDKVisibliltiyButtonDescription, Resources.MainGroup, Resources.SubEyeTracking)
        {

        }
        #endregion

        /// <summary>
        /// Called by Communicator when the app is deciding whether to show or hide the button
        /// Also called after the button is edited.
        /// </summary>
        /// <param name="buttonID">ID of button we are use</param>
        /// <param name="properties">button properties</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            // The lookup can return null; in that case nothing is changed.
            DisplayButton b = Document.DisplayDocument.Display.GetButtonFromID(buttonID);
            if (null != b)
            {
                IMyTobiiWrapper wrapper = Plugin.DisplayDocument.Application.Tools.MyTobiiWrapper;

                //Hide if we are using a TecSdk
                if (wrapper.MpaciVersion < 0)
                {
                    // This method only ever hides the button. With a non-negative version the
                    // attributes are left as they are, so it never makes the button visible again.
                    ButtonAttributes bi = new ButtonAttributes(b);
                    bi.Visible = Tristate.False;
                    bi.ApplyButtonAttributes(b);
                }
            }
        }

    }
}
