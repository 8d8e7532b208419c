/*
 * Button type for a list of display buttons, each showing one contact from the active user's
 * contact collection with its picture and name. Each button's list index is mapped to a collection
 * index through ContactsDocument.GetContactListEntry. A negative result or a missing contact hides
 * the button. When the document raises OnContactsChanged, all buttons of this type are updated.
 * Selection highlighting compares the mapped contact's name and e-mail with the document's current
 * contact and is turned on or off by a per-page plugin property; the selected background colour
 * comes from another per-page plugin property.
 */
using System.Collections.Generic;

using VSCommunicatorLib;

using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using ButtonAttributes = LanriNia.Communicator.PluginUtilities.Displays.ButtonAttributes;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    class ContactListItemButtonType : SelectableListButtonTypeClass<ContactsDocument>
    {
        public static string ButtonTypeID = "{37CC4648-7487-46B6-80DA-9E1CFC859C36}";

        public ContactListItemButtonType(ContactsDocument document)
            : base(
                ButtonTypeID,
                Resources.ContactListItemButtonTypeName,
                Resources.ContactListItemButtonTypeDescription,
                Resources.GroupName,
                Resources.ContactButtonsSubGroup)
        {
            // Marks the type as a list type and gives it one default command ID.
            IsList = true;
            Document = document;
            // Subscribes so that contact changes in the document refresh every button of this
            // type.
            Document.OnContactsChanged += new ContactsDocument.ContactsChangedEventHandler(ContactsContactsChanged);
            DefaultCommands = new List<string>();
            DefaultCommands.Add("{23B10056-BB38-4D66-88DF-616C7098AC56}");
       }



        void ContactsContactsChanged()
        {
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }

        string _contactNameForIsSelected = "";
        string _contactEmailForIsSelected = "";

        /// <summary>
        /// Returns true only when the highlight property parses as true, the cached name is not
        /// null, the mapped contact exists, and both its name and e-mail equal the document's
        /// current ones. A highlight value that fails to parse counts as false, because TryParse
        /// yields false on failure.
        /// </summary>
        protected override bool IsSelectedItem(int buttonListIndex)
        {
            string selectionHighlightString = ((ContactsPlugin)Plugin).GetPluginPropertyValue("{6246C7BC-036E-4732-ABD1-CA2977BE9FBE}", Plugin.DisplayDocument.Display.ActivePage);
            bool selectionHighlightValue;
            bool.TryParse(selectionHighlightString, out selectionHighlightValue);

            DisplayDocument doc = Plugin.DisplayDocument;

            int contactListIndex = Document.GetContactListEntry(buttonListIndex);
            if (contactListIndex >= 0)
            {
                // The collection is indexed by short, so the mapped index is cast down.
                IContact contact = doc.Application.ActiveUser.UserTools.ContactCollection.GetAt((short)contactListIndex);

                if ((!selectionHighlightValue) || (_contactNameForIsSelected == null) || (contact == null))
                {
                    return false;
                }
                else
                {
                    // The cached name and e-mail are reloaded from the document just before the
                    // comparison, so a match reflects the document's current contact at call time.
                    _contactNameForIsSelected = Document.CurrentName;
                    _contactEmailForIsSelected = Document.CurrentEmail;

                    if ((contact.Name == _contactNameForIsSelected) && (contact.EMailAddress == _contactEmailForIsSelected))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// With no button, the cached name is set to null, which makes IsSelectedItem return false.
        /// Otherwise the cache is loaded from the document's current contact.
        /// </summary>
        protected override void OnBeforeUpdateButton(DisplayButton button)
        {
            if (button != null)
            {
                _contactNameForIsSelected = Document.CurrentName;
                _contactEmailForIsSelected = Document.CurrentEmail;
            }
            else
            {
                _contactNameForIsSelected = null;
                _contactEmailForIsSelected = null;
            }
        }

        

        /// <summary>
        /// Fills a button from its mapped contact, showing the picture and name and making the
        /// button visible. When the index is negative or the contact is missing, the text and
        /// picture are cleared and the button is hidden. Does nothing without a document, a display
        /// document or a button for the ID.
        /// </summary>
        protected override void UpdateButtonAfterSelection(int buttonID, List<IProperty> properties)
        {
            if((Document != null) && (Plugin.DisplayDocument != null))
            {  
                DisplayDocument doc = Plugin.DisplayDocument;

                DisplayButton btn = doc.Display.GetButtonFromID(buttonID);

                if (btn != null)
                {
                    int buttonListIndex = btn.ButtonType.ListIndex;

                    int contactListIndex = Document.GetContactListEntry(buttonListIndex);
                    if (contactListIndex >= 0)
                    {
                        IContact contact = doc.Application.ActiveUser.UserTools.ContactCollection.GetAt((short)contactListIndex);

                        if (contact == null)
                        {
                            btn.PictureFileName = "";
                            btn.TextObject.Text = "";
                            btn.Visible = false;
                        }
                        else
                        {
                            btn.PictureFileName = contact.Picture;
                            btn.TextObject.Text = contact.Name;
                            btn.Visible = true;
                        }
                    }
                    else
                    {
                        btn.PictureFileName = "";
                        btn.TextObject.Text = "";
                        btn.Visible = false;
                    }
                }
            }
        }

        protected override ButtonAttributes GetSelectedItemButtonAttributes(IDisplayButton button, List<IProperty> properties)
        {
            ButtonAttributes selectedAttributes = new ButtonAttributes(button);

            // The colour property is parsed as an integer. If parsing fails, the button's own
            // background colour is kept.
            string bgColorString = ((ContactsPlugin)Plugin).GetPluginPropertyValue("{6EE09A0B-3707-44D9-8592-B8FE1C50D584}", Plugin.DisplayDocument.Display.ActivePage);
            int intBgColor;
            if (int.TryParse(bgColorString, out intBgColor))
            {
                selectedAttributes.BGColor = intBgColor;
            }

            return selectedAttributes;

        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton btn = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (btn != null)
            {
                btn.LockNormalText = true;
                // List indexes start at zero, so the label is one-based: ListIndex 2 gives the
                // setup text followed by " 3".
                int buttonIndex = btn.ButtonType.ListIndex + 1;
                btn.FixedSetupViewText =   Resources.ContactListItemButtonTypeSetupViewText + " " + buttonIndex.ToString();
            }
        }

    }

}
