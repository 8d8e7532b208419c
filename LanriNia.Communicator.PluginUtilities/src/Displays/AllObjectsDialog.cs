using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Dialog window for displaying all object in a <see cref="DisplayObjectCollection">DisplayObjectCollection</see>. The objects names are presented in a combo box.
    /// </summary>
    public partial class AllObjectsDialog : CommandDialog
    {
        /// <summary>
        /// Built in the constructor from the collection that is passed in; ObjectId resolves names
        /// through it.
        /// </summary>
        private DisplayObjectCollectionHandler _objectCollection = null;
        /// <summary>
        /// Returns the selected object name. 
        /// </summary>
        public string ObjectName
        {
            get
            {
                return _objectNamesComboBox.Text;
            }
        }
        /// <summary>
        /// Returns the selected object id. 
        /// </summary>
        public int ObjectId
        {
            get 
            {
                // The lookup is by name, so when names repeat the ID of the first match is
                // returned. When nothing matches, 0 is returned.
                return _objectCollection.GetObjectIdByName(_objectNamesComboBox.Text);
            }
        }

        /// <summary>
        /// The constructor of the AllObjectsDialog. 
        /// </summary>
        /// <param name="previousObjectName">The previously selected object.</param>
        /// <param name="commandName">The name of the command that uses this dialog.</param>
        /// <param name="objectCollection">A collection of DisplayObjects.</param>
        public AllObjectsDialog(string commandName, DisplayObjectCollection objectCollection, string previousObjectName)
        {
            InitializeComponent();
            this.Text += " - " + commandName;
            _objectCollection = new DisplayObjectCollectionHandler(objectCollection);
            _objectNamesComboBox.Items.Clear();
            foreach (IDisplayObject displayObject in _objectCollection)
            {
                _objectNamesComboBox.Items.Add(displayObject.Name);
            }
            // With no objects, nothing is selected and no warning is shown, even if a previous
            // name was given.
            if (_objectNamesComboBox.Items.Count != 0)
            {
                // Null means there was no earlier choice. An empty string is searched for like any
                // other name.
                if (previousObjectName != null)
                {
                    int index = _objectNamesComboBox.FindStringExact(previousObjectName);
                    if (index >= 0)
                    {
                        _objectNamesComboBox.SelectedIndex = index;
                    }
                    else
                    {
                        // A previous name that no longer exists falls back to the first entry, and
                        // the user is warned with the name put in place of %1%.
                        _objectNamesComboBox.SelectedIndex = 0;
                        MessageBox.Show(Resources.ObjectDoesNotExistWarning.Replace("%1%", previousObjectName), Resources.ApplyToAllWarningTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else
                {
                    _objectNamesComboBox.SelectedIndex = 0;
                }
            }
        }
    }
}
