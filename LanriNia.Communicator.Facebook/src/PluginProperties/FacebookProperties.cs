using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Facebook.PluginProperties
{
    /// <summary>
    /// The plug-in's properties dialog: the names of the pages the plug-in goes to for logging in,
    /// adding and removing a friend, the friend requests and a user's profile.
    /// </summary>
    internal class FacebookProperties : LanriNia.Communicator.PluginUtilities.Forms.PluginPropertiesDialog
    {
        private static readonly string[] PropertyIds =
        {
            PageNameLogin.PluginPropertyId,
            PageNameAddFriend.PluginPropertyId,
            PageNameRemoveFriend.PluginPropertyId,
            PageNameFriendRequests.PluginPropertyId,
            PageNameProfile.PluginPropertyId
        };

        private readonly Dictionary<string, TextBox> _pageNames = new Dictionary<string, TextBox>();

        public FacebookProperties(DisplayDocument dispDoc, IPlugin plugin, ref List<PluginPropertyValue> page, ref List<PluginPropertyValue> display, ref List<PluginPropertyValue> propertiesAllPages)
            : base(dispDoc, plugin, ref page, ref display, ref propertiesAllPages)
        {
            int top = 12;
            foreach (string id in PropertyIds)
            {
                IPluginProperty property = GetPluginProperty(id);
                var label = new Label { Location = new Point(12, top + 3), Size = new Size(120, 20), Text = property != null ? property.DefaultValue : id };
                var textBox = new TextBox { Location = new Point(140, top), Size = new Size(130, 20), Text = property != null ? property.DefaultValue : string.Empty };
                Controls.Add(label);
                Controls.Add(textBox);
                _pageNames[id] = textBox;
                top += 26;
            }

            if (HasPagePropertiesFromSelectedPlugin(_page))
            {
                _defaultModePage = true;
                SetPluginProperties(_page);
            }
            else
            {
                SetPluginProperties(_display);
            }
        }

        protected override List<PluginPropertyValue> GetPluginProperties()
        {
            var propertyList = new List<PluginPropertyValue>();
            foreach (string id in PropertyIds)
            {
                propertyList.Add(new PluginPropertyValue(id, _pageNames[id].Text));
            }

            return propertyList;
        }

        protected override void SetPluginProperties(List<PluginPropertyValue> propertyList)
        {
            foreach (PluginPropertyValue property in propertyList)
            {
                TextBox textBox;
                if (_pageNames.TryGetValue(property.Id, out textBox))
                {
                    textBox.Text = property.Value;
                }
            }
        }
    }
}
