using System;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Constants that tells Plugin Communicator is notified about an event. Additional parameters, passed by the 
    /// PluginPropertyValue class are listed in comments below.
    /// </summary>
    public enum PluginsNotifyConstants
    {
        /// <summary>
        /// Called from Facebook plugin when the selected file should be uploaded to a users Facebook photos.
        /// Parameter[0] - The path to the selected picture
        /// </summary>
        FacebookUploadPictureSelected,

        /// <summary>
        /// Called from Skype plugin when the user selects a picture to be used as the user's profile image
        /// Parameter[0] - The path to the selected picture
        /// </summary>
        ContactPictureSelected,

        /// <summary>
        /// Ppecial-purpose plugin notification, used by the Picture Viewer plugin when a file is being opened.
        /// Parameter[0] - The path to the opened file
        /// </summary>
        PictureViewerFileSelected,

        //Parameters
        //path to startup path
        //filter1 such as *.bmp, *.jpg
        //filter2 .. 
        //filter3 ..
        /// <summary>
        /// This is a plugin notification called before the standard Open File dialog box appears, 
        /// such as the Document Open operation or the Email Attachment dialogs are shown.
        /// It gives the plugin (Picture Viewer in this case) the ability to inspect the standard
        /// dialog (its start path and filter settings) and change some or all of those 
        /// settings if it wants to, and then to make the Open File dialog actually show somewhere else, without
        /// using IFileDialog, but basically calling the Windows Dialog directly.
        /// 
        /// The onus is on the plugin using this feature to copey over the desired file to the actual 
        /// path it should go to at the end of the operation so it's using the
        /// right path when it's done.
        /// 
        /// This was done to ensure a single point of contact between the plugin and the part of Communicator that
        /// knows where Communicator's current working directory is (what the startup path should be).
        /// It should be deprecated in favor of storing the Communicator working directory in the DataManager
        /// since this interface is complex and fragile.
        /// Parameter[0] - The path to the startup directory
        /// Parameter[1] - String filter in the form of "*.jpg". Will include multiple filter separating them with ';'
        /// Parameter[n] - N=1..Number of parameters. Will return when adding all filters to the parameter 
        /// list.
        /// </summary>
        FileChooserOpenForSelectFilePath,

        /// <summary>
        /// Starts the file chooser popup for the invoking plugin (also named PIC_FILECHOOSER_START).
        /// Parameter[0] - The invoker's key, Parameter[1] - The start folder, Parameter[2] - Extensions separated with ';'
        /// </summary>
        NOTIFY_INVOKE_PLUGIN,
        PIC_FILECHOOSER_START = NOTIFY_INVOKE_PLUGIN,

        /// <summary>
        /// The file chooser popup's answer to its invoker (also named PIC_FILECHOOSER_ANSWER).
        /// Parameter[0] - The invoker's key, Parameter[1] - The chosen path, empty when cancelled
        /// </summary>
        NOTIFY_ENABLE_PLUGIN,
        PIC_FILECHOOSER_ANSWER = NOTIFY_ENABLE_PLUGIN,

        /// <summary>
        /// A picture chosen in the Picture Viewer, handed to the file chooser popup (also named PictureSelectedForContact).
        /// Parameter[0] - The path to the picture
        /// </summary>
        NOTIFY_NEW_PICTURE_RETURNED_FROM_CONCRETE_PICTURE_CHOOSER_POPUP,
        PictureSelectedForContact = NOTIFY_NEW_PICTURE_RETURNED_FROM_CONCRETE_PICTURE_CHOOSER_POPUP,

        /// <summary>
        /// The file chooser popup hands the Picture Viewer's picture on to its invoker: its answer (PIC_FILECHOOSER_ANSWER).
        /// Parameter[0] - The invoker's key, Parameter[1] - The path to the picture
        /// </summary>
        PluginsNotifyConstant_FileChooserPopup_PictureUpdated = PIC_FILECHOOSER_ANSWER
    }
}
