using System.Windows.Forms;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Properties;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    /// <summary>
    /// Dialog window for displaying all object in a <see cref="DisplayObjectCollection">DisplayObjectCollection</see> with plain text. The objects names are presented in a combo box.
    /// </summary>
    public partial class ObjectsWithTextDialog : CommandDialog
    {
        private DisplayObjectCollectionHandler _objectCollection = null;
        /// <summary>
        /// Returns the selected objects name. 
        /// </summary>
        public string ObjectName
        {
            get
            {
                return _objectNamesComboBox.Text;
            }
        }
        /// <summary>
        /// Returns the selected objects id. 
        /// </summary>
        public int ObjectId
        {
            get
            {
                // The ID is resolved by name, so when names repeat the first match is used. When
                // nothing matches, 0 is returned.
                return _objectCollection.GetObjectIdByName(_objectNamesComboBox.Text);
            }
        }

        /// <summary>
        /// The constructor of the ObjectsWithTextDialog. 
        /// </summary>
        /// <param name="previousObjectName">The previously selected object.</param>
        /// <param name="commandName">The name of the command that uses this dialog.</param>
        /// <param name="objectCollection">A collection of DisplayObjects.</param>
        public ObjectsWithTextDialog(string commandName, DisplayObjectCollection objectCollection, string previousObjectName)
        {
            InitializeComponent();
            this.Text += " - " + commandName;
            _objectCollection = new DisplayObjectCollectionHandler(objectCollection);
            // Only buttons and texts with non-null text are offered, so a previous object without
            // text triggers the warning below.
            var names = _objectCollection.GetNamesOfObjectsWithText();
            _objectNamesComboBox.Items.Clear();
            foreach (var name in names)
            {
                _objectNamesComboBox.Items.Add(name);
            }

            // With no objects, nothing is selected and no warning is shown.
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
                        // A name that is not in the list falls back to the first entry, and the
                        // user is warned with the name put in place of %1%.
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
