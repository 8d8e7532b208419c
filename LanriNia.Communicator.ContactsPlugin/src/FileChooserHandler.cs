using System.Collections.Generic;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.ContactsPlugin.Properties;

namespace LanriNia.Communicator.ContactsPlugin
{
    class FileChooserHandler
    {
        private ContactsPlugin _plugin;
        /// <summary>
        /// Name of the global popup opened for the chooser; mPopupID keeps the handle that
        /// CloseGlobalPopup needs.
        /// </summary>
        private static readonly string POPUP_NAME = "FileChooser.cdd";
        private int mPopupID = 0;

        internal FileChooserHandler(ContactsDocument document, ContactsPlugin plugin)
        {
            _plugin = plugin;

            document.FileChooserManager.Started += FileChooserStarted;
            document.FileChooserManager.Ended += FileChooserEnded;
        }

        private void FileChooserStarted()
        {
            // Send notification for FileChooser plugin to be active
            List<string> notifyParams = new List<string>();
            // Parameters are the requester ID, an empty second value, and the allowed picture
            // extensions; the ID comes back in the answer so the plug-in can recognise it.
            notifyParams.Add(_plugin.ID);
            notifyParams.Add("");
            notifyParams.Add(_pictureFileFilter);
            _plugin.PluginHandler.NotifyOtherPlugins(PluginsNotifyConstants.PIC_FILECHOOSER_START, notifyParams);
            
            // Open the file chooser panel for a picture for the contact
            mPopupID = _plugin.DisplayDocument.Application.Tools.NavigationHandler.OpenGlobalPopup(POPUP_NAME, true);

            // Refresh to have immediate new display
            _plugin.DisplayDocument.Application.Tools.Window.Refresh();
        }

        private void FileChooserEnded()
        {
            // Close the file chooser panel if opened
            if (_plugin.DisplayDocument.Application.Tools.NavigationHandler.CanClosePopup())
            {
                _plugin.DisplayDocument.Application.Tools.NavigationHandler.CloseGlobalPopup(mPopupID);
            
                // Refresh to have immediate new display
                _plugin.DisplayDocument.Application.Tools.Window.Refresh();
            }
        }

        /// <summary>
        /// Semicolon-separated extensions, each with a leading dot.
        /// </summary>
        static readonly string _pictureFileFilter = ".bmp;.wmf;.emf;.jpg;.gif;.png";
    }
}
