using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.Facebook.ButtonTypes
{
    using LanriNia.Communicator.PluginBase;
    using VSCommunicatorLib;

    /// <summary>
    /// Your button type base
    /// </summary>
    internal abstract class FacebookButtonTypeBase : PluginButtonTypeClass<FacebookDocument>
    {
        /// <summary>
        /// Initializes a new instance of the FacebookButtonTypeBase class.
        /// </summary>
        /// <param name="document">Your documentation class</param>
        /// <param name="id">The unique identifier of the button type</param>
        /// <param name="name">Button type name</param>
        /// <param name="description">Button type description</param>
        /// <param name="groupName">Button type group</param>
        /// <param name="subGroup">Button type sub group</param>
        protected FacebookButtonTypeBase(FacebookDocument document, string id, string name, string description, string groupName, string subGroup)
            : base(id, name, description, groupName, subGroup)
        {
            // The document is stored before Subscribe is called, so every derived type has it set
            // once construction finishes. Each button type registers itself with the document
            // under its own id.
            this.Document = document;
            this.Document.Subscribe(id);
        }

        /// <summary>
        /// Update function for Setup View Button of this button type
        /// </summary>
        /// <param name="buttonId">ID of the button to update</param>
        /// <param name="properties">List of properties of the button</param>
        public override void UpdateButtonSetupView(int buttonId, List<IProperty> properties)
        {
            DisplayButton button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonId);
            if (button != null)
            {
                // List buttons carry a zero-based ListIndex, and the setup label shows it
                // one-based. For example, index 2 is labelled "Name 3". A negative index means the
                // button is not a list item, so it gets the plain name.
                if (button.ButtonType.ListIndex >= 0)
                {
                    button.FixedSetupViewText = this.Name + " " + (button.ButtonType.ListIndex + 1).ToString();
                }
                else
                {
                    button.FixedSetupViewText = this.Name;
                }

                // This stops the normal text from being edited in setup view, because the text is
                // filled in at run time.
                button.LockNormalText = true;
            }
        }
    }
}
