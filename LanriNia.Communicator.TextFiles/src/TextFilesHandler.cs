/*
 * Holds the state that the text file plugin's button types and commands share: the selection
 * colors and the flag saying they were loaded, the view and edit sub-handlers, and two on/off
 * options that start true.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.TextFiles.Properties;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.TextFiles
{
    public class TextFilesHandler
    {
        /// <summary>
        /// Set by TextFilesButtonType once it has copied the selection colors from its plugin
        /// properties.
        /// </summary>
        bool _isInitialized = false;
        int _selectdeBGcolor;
        int _selectedBorderColor;
        ViewTextFilesHandler _viewTextFilesHandler = new ViewTextFilesHandler();
        EditTextFilesHandler _editTextFilesHandler = new EditTextFilesHandler();

        bool _useActiveMessageWindow = true;
        bool _askForSave = true;

        public TextFilesHandler()
        {
            // Gives the edit handler a back-reference to this shared object.
            _editTextFilesHandler.TextFilesHandler = this;
        }

        public bool AskForSave
        {
            get { return _askForSave; }
            set { _askForSave = value; }
        }

        public bool UseActiveMessageWindow
        {
            get { return _useActiveMessageWindow; }
            set { _useActiveMessageWindow = value; }
        }

        public bool IsInitialized
        {
            get { return _isInitialized; }
            set { _isInitialized = value; }
        }

        public int SelectdeBGcolor
        {
            get { return _selectdeBGcolor; }
            set { _selectdeBGcolor = value; }
        }

        public int SelectedBorderColor
        {
            get { return _selectedBorderColor; }
            set { _selectedBorderColor = value; }
        }

        public ViewTextFilesHandler ViewTextFilesHandler
        {
            get { return _viewTextFilesHandler; }
        }

        public EditTextFilesHandler EditTextFilesHandler
        {
            get { return _editTextFilesHandler; }
        }
    }
}
