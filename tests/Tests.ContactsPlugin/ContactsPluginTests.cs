using System.Collections.Generic;
using System.Linq;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using Xunit;

namespace Tests.ContactsPlugin
{
    // The contacts plug-in as the plug-in handler joins it: the user's contacts shown in the list buttons of a
    // page, the list scrolled by a page and a contact picked by pressing its list button.
    public class ContactsPluginTests
    {
        const string NameButtonType = "{AA2857E6-B060-4BD2-8DFD-0DE2E72BE0C6}";
        const string ItemButtonType = "{37CC4648-7487-46B6-80DA-9E1CFC859C36}";
        const string InformationLabelButtonType = "{85E904EB-9922-4200-8638-EC535A093A78}";
        const string ScrollCommand = "{FAFF569A-6E46-4DE6-9544-D88CB71E3E74}";
        const string SelectCommand = "{23B10056-BB38-4D66-88DF-616C7098AC56}";

        [Fact]
        public void ListButtonsShowAPageOfContactsScrollAndPressingOneSelectsIt()
        {
            var document = new DisplayDocument();
            document.Display.ActivePage = document.Display.Pages.Add("Contacts");
            ContactCollection contacts = document.Application.ActiveUser.UserTools.ContactCollection;
            foreach (string name in new[] { "Anna", "Bo", "Cia" })
            {
                IContact contact = contacts.GetAt(contacts.Add());
                contact.Name = name;
                contact.EMailAddress = name.ToLower() + "@example.org";
            }
            int id = 1;
            foreach (string type in new[] { NameButtonType, NameButtonType, ItemButtonType, InformationLabelButtonType })
            {
                var button = new DisplayButton { ID = id };
                button.ButtonType.ButtonTypeID = type;
                button.ButtonType.ListIndex = (id - 1) % 2;
                document.Display.ActivePage.DisplayObjects.Add(button);
                id++;
            }
            IPlugin plugin = new LanriNia.Communicator.ContactsPlugin.ContactsPlugin();
            plugin.SetDisplayDocument(document);
            plugin.UserLoggedIn("User");

            System.Func<string> names = () =>
            {
                plugin.GetButtonTypeByID(NameButtonType).UpdateButton(1, new List<IProperty>());
                plugin.GetButtonTypeByID(NameButtonType).UpdateButton(2, new List<IProperty>());
                return string.Join(",", new[] { 1, 2 }.Select(i => document.Display.GetButtonFromID(i))
                    .Select(b => b.Visible ? b.TextObject.Text : "-"));
            };
            System.Action<string> run = command => plugin.GetCommandByID(command).Execute(new List<IProperty>());
            Assert.Equal("Anna,Bo", names());
            run(ScrollCommand);
            Assert.Equal("Cia,-", names());

            document.PressedButton = document.Display.GetButtonFromID(3);
            run(SelectCommand);
            plugin.GetButtonTypeByID(InformationLabelButtonType).UpdateButton(4, new List<IProperty> { new PropertyClass("InformationLabel", "0") });
            Assert.Equal("Cia", document.Display.GetButtonFromID(4).TextObject.Text);
        }
    }
}
