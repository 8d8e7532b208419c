using System;
using System.Collections.Generic;
using System.Linq;

using LanriNia.Communicator.ContactsPlugin.Commands.Dialogs;
using LanriNia.Communicator.ContactsPlugin.Commands;
using LanriNia.Communicator.ContactsPlugin.Properties;

using LanriNia.Communicator.PluginBase;

using LanriNia.Communicator.PluginUtilities.Forms;

using VSCommunicatorLib;

namespace LanriNia.Communicator.ContactsPlugin
{
	/// <summary>
	/// Button type showing the scroll status of the contact list.
	/// </summary>
	internal class ScrollButtonType : PluginButtonTypeClass<ContactsDocument>
	{
		/// <summary>
		/// Button Type ID
		/// </summary>
		internal const string ButtonTypeID = "{1658A84B-B0B3-484F-852F-DC5B088A65D7}";

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="document">Document</param>
		internal ScrollButtonType(ContactsDocument document) : base(ButtonTypeID, Resources.ScrollButtonTypeName, Resources.ScrollButtonTypeDescription,
													Resources.GroupName, Resources.ContactButtonsSubGroup)
		{
			// The document must be set before subscribing, since the handler is attached through
			// it. The subscription is never removed in this class.
			this.Document = document;

            // Subscribe to contact list changes so that we can update button when 
            // the contact list file changes
            this.Document.OnContactsChanged += new ContactsDocument.ContactsChangedEventHandler(ContactsContactsChanged);
        }

        /// <summary>
        /// Called when contact list changes.  Updates all buttons of the type
        /// </summary>
        private void ContactsContactsChanged()
        {
            Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ButtonTypeID);
        }


        /// <summary>
        /// Updates the button status
        /// </summary>
        /// <param name="buttonID">ID of the button to update</param>
        /// <param name="properties">Properties of the command</param>
        public override void UpdateButton(int buttonID, List<IProperty> properties)
		{
			
			// Make sure we are not in shutdown
			if (this.Plugin != null)
			{
				if (this.Plugin.DisplayDocument != null)
				{
					DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
					DisplayDocument displayDocument = this.Plugin.DisplayDocument;
					
					if (button != null)
					{
						int reachListSize = displayDocument.Application.ActiveUser.UserTools.ContactCollection.Count;
						int offset = this.Document.ContactListOffset;

                        // The visible list size is recomputed before it is used, so the status
                        // reflects the current layout.
                        this.Document.DetermineUIListSize();

                        // The positions are 1-based and clamped to the list size. For example,
                        // with offset 10, a UI size of 5 and 12 contacts, start is 11, end is 12,
                        // and the status reads "11-12 of 12". With an empty list both values are
                        // 0.
                        int start = Math.Min(offset + 1, reachListSize);
                        int end = Math.Max(
                            start,
                            Math.Min(offset + this.Document.UIListSize, reachListSize));

                        // When only one position can be shown, or the list is empty, the
                        // single-value format is used.
                        if (start == end)
                        {
                            button.TextObject.Text = String.Format(Resources.SCROLLSTATUS_ZERO, start, reachListSize);
                        }
                        else
                        {
						    button.TextObject.Text = String.Format(Resources.SCROLLSTATUS, start, end, reachListSize);
                        }

					}

				}

			}

		}

		/// <summary>
		/// Updates the setup view for a single button
		/// </summary>
		/// <param name="buttonID">ID of the button</param>
		/// <param name="properties">Properties of the command</param>
		public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
		{
			DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
			if (button != null)
			{
				button.FixedSetupViewText = Resources.ScrollStatusButtonSetupViewText;

				// The text is locked because UpdateButton rewrites it from the scroll state.
				button.LockNormalText = true;
			}
		}
	}
}
