using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.FileChooserPopup
{
    /// <summary>
    /// A popup that offers various buttons to let the user browse the file system.
    /// </summary>
    /// <remarks>
    /// Uses the FileChooserDocument to inform the browsing.
    /// </remarks>
    /// 
    public class FileChooserPopup : PluginClass
    {
        /// <summary>
        /// The plugin is addressed by this ID, so it must stay stable.
        /// </summary>
        private const string PluginID = "{D16B13A1-C150-43DC-8A7E-288A2DB206AF}";
        private FileChooserDocument _document;

        /// <summary>
        /// The object constructor.
        /// </summary>
        public FileChooserPopup()
        {
            // set static plugin properties
            ID = PluginID;
            Name = Properties.Resources.PluginName;
            Description = Properties.Resources.PluginDescription;
            DefaultVisible = false;

            // instantiate the plugin document
            _document = new FileChooserDocument();

            // instantiate the plugin commands
            Commands.Add(new FileItemSelectedCommand());
            Commands.Add(new UpToParentCommand());
            Commands.Add(new ScrollFileListCommand());
            Commands.Add(new FileItemChosenCommand());
            Commands.Add(new PictureFromPictureViewerChosenCommand());
            Commands.Add(new CancelCommand());

            // set the plugin document and plugin in the commands
            foreach (PluginCommandClass<FileChooserDocument> command in Commands)
            {
                command.Plugin = this;
                command.Document = _document;
            }

            // instantiate the plugin button types
            ButtonTypes.Add(new FileItemLabelButtonType(_document));
            ButtonTypes.Add(new FileItemIconButtonType(_document));
            ButtonTypes.Add(new FileItemButtonType(_document));
            ButtonTypes.Add(new PathLabelButtonType(_document));
            ButtonTypes.Add(new ScrollButtonType(_document));

            // set the plugin in the button types
            foreach (PluginButtonTypeClass<FileChooserDocument> buttonType in ButtonTypes)
            {
                buttonType.Plugin = this;
            }
        }

        /// <summary>
        /// The Plugin Handler notifies a plugin about an event.
        /// </summary>
        /// <param name="notify">The enumbered description about what happens right now.</param>
        /// <param name="parameters">Optional, additional data about the event.</param>
        override public void NotifyFromPlugin(PluginsNotifyConstants notify, List<string> parameters)
        {
            switch (notify)
            {
                case PluginsNotifyConstants.NOTIFY_INVOKE_PLUGIN:
                    OnInvoke(parameters);
                    break;
                case PluginsNotifyConstants.NOTIFY_NEW_PICTURE_RETURNED_FROM_CONCRETE_PICTURE_CHOOSER_POPUP:
                    // This assumes at least one parameter. An empty list throws.
                    _document.CurrentPictureFromPictureViewer = parameters[0]; // get picture path from parameters
                    break;
            }
        }

        /// <summary>
        /// The FileChooser plugin is invoked.
        /// </summary>
        /// <param name="parameters">The keys of the invoking plugin and the start path for the file system.</param>
        private void OnInvoke(List<string> parameters)
        {
            // parameters[0] is the invoker key and is required. Count 2 adds a start folder, and
            // count 3 adds a ';' filter. Any other count, including 1 or more than 3, resets to
            // Pictures with the picture filter.
            _document.LastInvoker = parameters[0];
            if (parameters.Count == 2)
            {
                _document.Reset(parameters[1]);
            }
            else if (parameters.Count == 3)
            {
                _document.Reset(parameters[1],parameters[2]);
            }
            else
            {
                _document.Reset();
            }
        }
    }
}
