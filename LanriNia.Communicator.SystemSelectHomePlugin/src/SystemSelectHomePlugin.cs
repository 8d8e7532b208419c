/*
 * Registers the home-selection plugin with the host. It creates one SystemSelectHomeDocument and
 * hands it, together with the plugin itself, to each command and button type it adds, so all of
 * them share that state. Host callbacks keep the document in step: a new display document is
 * passed on, a pending user switch uninitializes it, and an interface display change resets its
 * scroll and highlight values. UpdateButtons asks the host to refresh every button of each
 * registered type.
 */
using System;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.PluginUtilities.UserControls;
using LanriNia.Communicator.SystemSelectHomePlugin.Properties;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Files;
using Microsoft.Win32;


namespace LanriNia.Communicator.SystemSelectHomePlugin
{
    public class SystemSelectHomePlugin : PluginClass
    {
        private SystemSelectHomeDocument _systemSelectHomeDocument;

		/// <summary>
		/// Constructor
		/// </summary>
        public SystemSelectHomePlugin()
            : base()
        {
            //give this plugin a unique id
            ID = "{41659B1D-543C-43b4-945A-129E4B4D66F1}";
            Name = Resources.PluginName;

            _systemSelectHomeDocument = new SystemSelectHomeDocument();

            Description = Resources.PuginDescription;
            //this plugin is not visable by default in the tools tab
            DefaultVisible = false;

            //set the plugin property of the document.  This is used to read values/
            //pass data back to the plugin.
            _systemSelectHomeDocument.Plugin = this;

            Commands.Add(new SetContextHomePageCommand());
            Commands.Add(new CheckContextHomePageCommand());

            Commands.Add(new HighlightUserHomeCommand());
            Commands.Add(new ChangeCurrentUserHome());
            Commands.Add(new ScrollAvailableHomeCommand());

            // The loop casts every entry, so each command added must be a
            // PluginCommandClass<SystemSelectHomeDocument>; any other type would throw
            // InvalidCastException here.
            foreach (PluginCommandClass<SystemSelectHomeDocument> pcc in Commands)
            {
                pcc.Plugin = this;
                pcc.Document = _systemSelectHomeDocument;
            }

            ButtonTypes.Add(new AvailableHomePreviewListButtonType());
            ButtonTypes.Add(new CurrentHomePreviewButtonType());
            ButtonTypes.Add(new HighlightedHomePreviewButtonType());
            ButtonTypes.Add(new AvailableHomeScrollStatusButtonType());
            ButtonTypes.Add(new AvailableHomeSelectedListButtonType());

            // The same rule applies to button types: each must be a
            // PluginButtonTypeClass<SystemSelectHomeDocument>.
            foreach (PluginButtonTypeClass<SystemSelectHomeDocument> pbt in ButtonTypes)
            {
                pbt.Plugin = this;
                pbt.Document = _systemSelectHomeDocument;
            }
        }

        public SystemSelectHomeDocument SystemSelectHomeDocument
        {
            get
            {
                return _systemSelectHomeDocument;
            }
        }

        public override void SetDisplayDocument(VSCommunicatorLib.DisplayDocument displayDocument)
        {
            // The base call runs first, then the shared document receives the same display
            // document, without which its Initialize does nothing.
            base.SetDisplayDocument(displayDocument);
            _systemSelectHomeDocument.DisplayDocument = displayDocument;
        }

        /// <summary>
        /// Only clears the scanned data; the document reads the disk again on its next Initialize.
        /// </summary>
        public override void PrepareSwitchUser()
        {
            _systemSelectHomeDocument.Uninitialize();
        }

		/// <summary>
		/// Called after a new user logs in
		/// </summary>
        public override void UserLoggedIn(String userName)
        {
        }

        public override void Notify(int notifyID, string extraInformation)
        {
            // All other notifications are ignored.
            if (notifyID == (int)PluginNotification.NOTIFY_INTERFACE_DISPLAY_CHANGED)
            {
                // clear possible values in selection lists from other display documents
                _systemSelectHomeDocument.ResetValues();
            }
        }

        /// <summary>
        /// Refreshes by each registered button type's ID, through the host's button type handler
        /// reached from the plugin's display document.
        /// </summary>
        public void UpdateButtons()
        {
            VSCommunicatorLib.ButtonTypeHandler btHandler = DisplayDocument.Application.Tools.ButtonTypeHandler;

            foreach (PluginButtonTypeClass<SystemSelectHomeDocument> pbt in ButtonTypes)
            {
                btHandler.UpdateButtonsByType(pbt.ID);
            }
        }
    }
}
