/*
 * Lets the user pick a button type from the loaded plugins, edit its properties through a control
 * that the type supplies, and choose one of its default commands. Button types are split into tabs
 * by group name and into list view groups by subgroup name. Only selected plugins are shown,
 * limited to types whose Level is within the simple or full setting. PluginCollection and
 * ButtonTypeReference must be set before the form loads, because Load calls Init, which rebuilds
 * the lists, tabs and list view and starts editing the selected type. Pressing OK writes the
 * chosen ID, the edited properties and the default command back to ButtonTypeReference and
 * DefaultCommandID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using LanriNia.Communicator.Utilities.Forms;
using LanriNia.Communicator.PluginHandler.Dialogs;

namespace LanriNia.Communicator.PluginHandler
{
    public partial class EditButtonTypeDialog : OKCancleDialog
    {
        /// <summary>
        /// Button types of selected plugins whose Level is at most _level. At startup, or when the
        /// simple/full setting changes, every type of the plugin that owns the referenced type is
        /// added as well, even when that plugin is not selected.
        /// </summary>
        private List<IPluginButtonType> _allVisibleButtonTypes = new List<IPluginButtonType>();
        /// <summary>
        /// Every non-null button type of every plugin, selected or not. It is used for lookups by
        /// ID and has to be filled by GetAllButtonTypes before UnKnownButtonType or
        /// GetPluginButtonTypeByID can give correct answers.
        /// </summary>
        private List<IPluginButtonType> _allButtonTypes = new List<IPluginButtonType>();
        /// <summary>
        /// The visible types whose GroupName equals _selectedButtonTypeGroupName, that is, the
        /// types shown in the list view for the current tab.
        /// </summary>
        private List<IPluginButtonType> _availableButtonTypes = new List<IPluginButtonType>();
        /// <summary>
        /// Distinct group names of the visible types, in the order they first appear. BuildTabs
        /// makes one tab for each.
        /// </summary>
        private List<string> _buttonTypeGroups = new List<string>();
        /// <summary>
        /// Distinct subgroup headers of the available types. Types with an empty SubGroupName all
        /// share the NoCommandSubGroup resource header.
        /// </summary>
        private List<string> _subGroups = new List<string>();

        /// <summary>
        /// Group of the current tab or selection. An empty value means no group has been chosen, so
        /// SetSelectedTab falls back to the first tab.
        /// </summary>
        private string _selectedButtonTypeGroupName = string.Empty;
        private string _settingsPath = string.Empty;

        /// <summary>
        /// Index in the list view's Items of the selected type, or -1 when none is shown.
        /// </summary>
        private int _selectedButtonTypeIndex = -1;

        /// <summary>
        /// Backing field of DefaultCommandID. It is filled in Load when the single original command
        /// is one of the type's defaults, and again on OK.
        /// </summary>
        private string defaultCommandID=string.Empty;

        private PluginCollection _pluginCollection;
        private ButtonTypeReference _buttonTypeReference;
        private ButtonPropertiesUserControl _propertiesUserControl;
        private IPluginButtonType _selectedPluginButtonType;


        /// <summary>
        /// Stays true until the first AddButtonTypesToGroupsAndSubGroups finishes. While it is set,
        /// the reference's ID drives the preselection and the owner plugin's types are added, and
        /// _showAllCheckBox_CheckedChanged ignores checkbox changes made during Load.
        /// </summary>
        private bool _startUp = true;
        /// <summary>
        /// True only while Init runs because of a show-all toggle. It makes SetSelectedTab pick the
        /// first tab and makes GetVisibleButtonTypes add the referenced plugin's types again.
        /// </summary>
        private bool _simpleFullChange = false;
        /// <summary>
        /// Set in Init when, at startup, no known type has the reference's ID. Nothing in this
        /// class sets it back to false.
        /// </summary>
        private bool _unknownButtonTypeRef = false;

        /// <summary>
        /// Highest button type Level shown: 1 for simple, 2 for all. GetVisibleButtonTypes filters
        /// on it.
        /// </summary>
        private int _level = 1;

        /// <summary>
        /// Commands passed in by the caller. In Load, their count and the first one's ID decide the
        /// default command checkbox.
        /// </summary>
        private List<ScriptCommand> _orginaleCommands;

        private DialogStartupPositionArgs _startupPositionArgs;
        /// <summary>
        /// Set at the end of Load so that location changes during setup are not recorded as moves
        /// by the user.
        /// </summary>
        private bool _loaded = false;

        /// <summary>
        /// settingsPath is the folder for this component's settings, and orginalCommands must be
        /// non-null because Load reads its Count.
        /// </summary>
        public EditButtonTypeDialog(string settingsPath, List<ScriptCommand> orginalCommands, DialogStartupPositionArgs startupPositionArgs)
        {
            InitializeComponent();

            _settingsPath = settingsPath;
            _orginaleCommands = orginalCommands;

            _startupPositionArgs = startupPositionArgs;
            // Reopens the dialog where the user last moved it. Otherwise the designer's start
            // position applies.
            if (_startupPositionArgs.HasUserChangedLocation)
            {
                StartPosition = FormStartPosition.Manual;
                DesktopLocation = startupPositionArgs.PreviousLocation;
            }

            // The folder is created before SetDirectory, so later Save calls have somewhere to
            // write.
            if (!System.IO.Directory.Exists(_settingsPath))
            {
                System.IO.Directory.CreateDirectory(_settingsPath);
            }

            global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SetDirectory(_settingsPath);

            // The column is created here once, because Init only clears groups and items.
            CreateButtonTypeListViewColums();
        }

        #region Properties

        /// <summary>
        /// Read by the caller after the dialog closes. An empty value means no default command.
        /// </summary>
        public string DefaultCommandID
        {
            get { return defaultCommandID; }

            set { defaultCommandID = value; }
        }

        /// <summary>
        /// Setting this synchronises the persisted AllPlugins and SelectedPlugins lists with the
        /// collection's plugins and saves them.
        /// </summary>
        public PluginCollection PluginCollection
        {
            get { return _pluginCollection; }
            set
            {
                _pluginCollection = value;
                GetVisiblePlugins();
            }
        }

        /// <summary>
        /// The object being edited. Init reads its ID, so it must be non-null before the form
        /// loads. OK, Clear and a confirmed plugin selection change its ID and Properties in place.
        /// </summary>
        public ButtonTypeReference ButtonTypeReference
        {
            get { return _buttonTypeReference; }
            set { _buttonTypeReference = value; }
        }

        /// <summary>
        /// Carries HasUserChangedLocation and PreviousLocation back to the caller, so the next
        /// dialog can open at the same place.
        /// </summary>
        public DialogStartupPositionArgs StartupPositionArgs
        {
            get { return _startupPositionArgs; }
        }
        #endregion

        #region Form Creation

        /// <summary>
        /// A single header-less column, 25 pixels narrower than the list view.
        /// </summary>
        void CreateButtonTypeListViewColums()
        {
            _buttonTypeListView.Columns.Clear();

            _buttonTypeListView.Columns.Add(PluginHandler.Properties.Resources.ColumnButtonTypeName);
            _buttonTypeListView.Columns[0].Width = _buttonTypeListView.Width -25;

        }

        /// <summary>
        /// Stale names are removed first and new ones added second. Only AddNewPluginsToList calls
        /// Save, which also persists the removals.
        /// </summary>
        private void GetVisiblePlugins()
        {
            RemoveOldPluginsFromList();
            AddNewPluginsToList();
        }

        /// <summary>
        /// Returns true when no type in _allButtonTypes has exactly this ID, case-sensitive. An
        /// empty _allButtonTypes therefore gives true.
        /// </summary>
        bool UnKnownButtonType(string buttonTypeID)
        {
            foreach (IPluginButtonType buttonType in _allButtonTypes)
            {
                if (buttonTypeID.Equals(buttonType.ID))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A plugin counts as new when its name is not yet in AllPlugins. Only new plugins with
        /// DefaultVisible are added to SelectedPlugins, so that flag matters only the first time a
        /// plugin is seen, and the user's later choice is kept.
        /// </summary>
        private void AddNewPluginsToList()
        {
            bool isNew;

            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                isNew = true;
                foreach (string pluginName in global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.AllPlugins)
                {
                    if (plugin.Name.Equals(pluginName))
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew)
                {
                    if (plugin.DefaultVisible)
                    {
                        global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SelectedPlugins.Add(plugin.Name);
                    }

                    global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.AllPlugins.Add(plugin.Name);
                }
            }
            global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Names are collected first and removed afterwards, because the settings collection cannot
        /// change while it is being enumerated. Only AllPlugins is pruned; SelectedPlugins is left
        /// unchanged.
        /// </summary>
        private void RemoveOldPluginsFromList()
        {
            List<string> pluginsToRemove = new List<string>();

            bool stillExists = false;
            foreach (string savedPluginName in global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.AllPlugins)
            {
                stillExists = false;
                foreach (IPlugin plugin in _pluginCollection.GetPlugins())
                {
                    if (plugin.Name.Equals(savedPluginName))
                    {
                        stillExists = true;
                        break;
                    }
                }
                if (!stillExists)
                {
                    pluginsToRemove.Add(savedPluginName);
                }
            }

            foreach (string name in pluginsToRemove)
            {
                global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.AllPlugins.Remove(name);
            }
        }

        /// <summary>
        /// Case-insensitive search for the ID across every plugin, selected or not. It returns the
        /// Level of the first match, or -1. Init uses a result of 2 to force the full view.
        /// </summary>
        private int GetOrginalButtonLevel(string id)
        {
            foreach (IPlugin plugin in this._pluginCollection.GetPlugins())
            {
                foreach (IPluginButtonType buttonType in plugin.ButtonTypes)
                {
                    if (string.Compare(id, buttonType.ID, true) == 0)
                    {
                        return buttonType.Level;
                    }
                }
            }

            return -1;
        }

        /// <summary>
        /// Rebuilds the dialog from the current settings: it clears the tabs, gathers types,
        /// decides the level, and then builds groups, tabs and list, in that order, before starting
        /// to edit.
        /// </summary>
        public void Init()
        {
            tabControl1.TabPages.Clear();

            // With no selected plugins, the list is emptied and a single placeholder tab is shown
            // instead.
            if (global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SelectedPlugins.Count > 0)
            {
                
                GetAllButtonTypes();
                
                // The unknown-reference check runs only at startup. Later Inits keep the flag as
                // it was.
                if (_startUp && UnKnownButtonType(_buttonTypeReference.ID))
                {
                    _unknownButtonTypeRef = true;
                }


                // At startup, opens the tab of the referenced type. If several types share the ID,
                // the last one in _allButtonTypes decides the group.
                if (_startUp && !_unknownButtonTypeRef)
                {
                    foreach (IPluginButtonType buttonType in _allButtonTypes)
                    {
                        if (buttonType.ID.Equals(this.ButtonTypeReference.ID))
                        {
                            _selectedButtonTypeGroupName = buttonType.GroupName;
                            _listViewHeaderLable.Text = buttonType.GroupName + " " + PluginHandler.Properties.Resources.SmartButtonTypes;
                        }
                    }

                }

                if (this.ButtonTypeReference != null)
                {
                    // A referenced type of Level 2 would not be listed in simple mode, so the full
                    // view is forced and locked. Setting Checked raises CheckedChanged only if the
                    // value changes, and during startup the handler ignores it.
                    int originalButtonLevel = this.GetOrginalButtonLevel(this.ButtonTypeReference.ID);
                    if (originalButtonLevel == 2)
                    {
                        _level = 2;
                        _showAllCheckBox.Checked = true;
                        _showAllCheckBox.Enabled = false;
                    }
                }

                // Each step feeds the next: visible types give the groups, groups give the tabs,
                // the tab gives _selectedButtonTypeGroupName, and CreateSubGroups sets
                // _selectedPluginButtonType, which StartEdit uses.
                GetVisibleButtonTypes();
                BuildButtonGroupList();
                BuildTabs();
                SetSelectedTab();
                CreateSubGroups();
                StartEdit();
            }
            else
            {
                _buttonTypeListView.Groups.Clear();
                _buttonTypeListView.Items.Clear();
                _subGroups.Clear();

                tabControl1.TabPages.Add(PluginHandler.Properties.Resources.NoPluginSelected);
            }
        }

        /// <summary>
        /// Refills the list view for _selectedButtonTypeGroupName. Groups, items and subgroups are
        /// cleared first, so calling it again does not create duplicates.
        /// </summary>
        void CreateSubGroups()
        {
            _buttonTypeListView.Groups.Clear();
            _buttonTypeListView.Items.Clear();
            _subGroups.Clear();

            GetAvailableButtonTypes();
            GetListViewSubGroups();
            FillListViewWithSubGroups();

            AddButtonTypesToGroupsAndSubGroups();
        }

        /// <summary>
        /// Exact, case-sensitive ID match among all types. Returns null when none matches.
        /// </summary>
        IPluginButtonType GetPluginButtonTypeByID(string id)
        {
            foreach (IPluginButtonType buttonType in _allButtonTypes)
            {
                if (string.Compare(id, buttonType.ID) == 0)
                    return buttonType;
            }
            return null;

        }

        /// <summary>
        /// Puts each available type into the list view group that matches its subgroup and keeps
        /// track of which item should be selected. Example: A (subgroup ""), B ("X") and C ("X")
        /// give groups [NoCommandSubGroup, X], with A in the first group and B and C in the second.
        /// </summary>
        void AddButtonTypesToGroupsAndSubGroups()
        {
            List<IPluginButtonType> subItems;
            ListViewItem item;
            _selectedButtonTypeIndex = -1;

            foreach (ListViewGroup lg in _buttonTypeListView.Groups)
            {
                // The placeholder header stands for types with an empty SubGroupName, so it has to
                // be matched against "" and not against its own text.
                if (lg.Header.Equals(PluginHandler.Properties.Resources.NoCommandSubGroup))
                {
                    subItems = _availableButtonTypes.FindAll(delegate(IPluginButtonType c)
                    {
                        return c.SubGroupName.Equals("");
                    });
                }
                else
                {
                    subItems = _availableButtonTypes.FindAll(delegate(IPluginButtonType c)
                    {
                        return c.SubGroupName.Equals(lg.Header);
                    });
                }

                _buttonTypeListView.BeginUpdate();
                foreach (IPluginButtonType buttonType in subItems)
                {
                    if (buttonType.IsList)
                    {
                        string[] itemText = { buttonType.Name, PluginHandler.Properties.Resources.List };
                        item = new ListViewItem(itemText);
                    }
                    else
                    {
                        string[] itemText = { buttonType.Name, ""};
                        item = new ListViewItem(itemText);
                    }


                    // Each item is added both to Items, which gives it an Index, and to its group.
                    // The type goes in Tag, where the selection handler reads it.
                    _buttonTypeListView.Items.Add(item);
                    lg.Items.Add(item);

                    item.Tag = buttonType;

                    // At startup, a non-empty, known reference selects the matching item and its
                    // type. On later refills, only the type object that is already selected is
                    // found again.
                    if (!_unknownButtonTypeRef && _startUp && !this.ButtonTypeReference.ID.Equals("") && buttonType.ID.Equals(this.ButtonTypeReference.ID))
                    {
                        _selectedButtonTypeIndex = item.Index;
                        _selectedPluginButtonType = (IPluginButtonType)item.Tag;

                    }
                    else if (buttonType == _selectedPluginButtonType)
                    {
                        _selectedButtonTypeIndex = item.Index;
                    }
                }
                _buttonTypeListView.EndUpdate();
            }

            // An item is selected only when the current group is the selected type's group.
            // Setting Selected can raise the list view's SelectedIndexChanged, whose handler shows
            // the description and default commands.
            if (_selectedButtonTypeIndex != -1 && _selectedButtonTypeGroupName.Equals(_selectedPluginButtonType.GroupName))
            {
                _buttonTypeListView.Items[_selectedButtonTypeIndex].Selected = true;
                _buttonTypeListView.Items[_selectedButtonTypeIndex].EnsureVisible();
                _buttonTypeListView.Select();
            }

            // From now on, refills only keep the existing selection. The reference ID no longer
            // picks an item.
            _startUp = false;
        }

        /// <summary>
        /// One left-aligned group per subgroup header, in _subGroups order.
        /// </summary>
        private void FillListViewWithSubGroups()
        {
            ListViewGroup lvg;
            foreach (string subGroup in _subGroups)
            {
                lvg = new ListViewGroup(subGroup, HorizontalAlignment.Left);
                _buttonTypeListView.Groups.Add(lvg);

            }
        }

        /// <summary>
        /// Keeps the order in which subgroups first appear among available types. An empty name
        /// adds the NoCommandSubGroup header only once.
        /// </summary>
        private void GetListViewSubGroups()
        {
            _subGroups.Clear();
            foreach (IPluginButtonType buttonType in _availableButtonTypes)
            {
                if (!IsInList(buttonType.SubGroupName, _subGroups))
                {
                    if (!buttonType.SubGroupName.Equals(""))
                    {
                        _subGroups.Add(buttonType.SubGroupName);
                    }
                    else
                    {
                        if (!IsInList(PluginHandler.Properties.Resources.NoCommandSubGroup, _subGroups))
                        {
                            _subGroups.Add(PluginHandler.Properties.Resources.NoCommandSubGroup);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Linear, case-sensitive membership test.
        /// </summary>
        private bool IsInList(string t, List<string> list)
        {
            foreach (string sg in list)
            {
                if (sg.Equals(t))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Case-sensitive match on GroupName. With an empty group name, only types with an empty
        /// GroupName qualify.
        /// </summary>
        private void GetAvailableButtonTypes()
        {
            _availableButtonTypes.Clear();

            foreach (IPluginButtonType buttonType in _allVisibleButtonTypes)
            {
                if (buttonType.GroupName.Equals(_selectedButtonTypeGroupName))
                {
                    _availableButtonTypes.Add(buttonType);
                }
            }
        }

        /// <summary>
        /// One tab per visible group. Each page's Name is set to the group, so SetSelectedTab can
        /// look it up through TabPages[name].
        /// </summary>
        private void BuildTabs()
        {
            TabPage page;

            // Mono's tab control raises SelectedIndexChanged when the first page is added (.NET's
            // does not); the tab is chosen afterwards by SetSelectedTab.
            tabControl1.SelectedIndexChanged -= tabControl1_SelectedIndexChanged;
            foreach (string buttonTypeGroup in _buttonTypeGroups)
            {
                if (HasCommands(buttonTypeGroup))
                {
                    page = new TabPage(buttonTypeGroup);
                    page.Name = buttonTypeGroup;

                    tabControl1.TabPages.Add(page);
                }
            }
            // The handler is attached again only after all pages exist, so user tab changes
            // rebuild the list again.
            tabControl1.SelectedIndexChanged += tabControl1_SelectedIndexChanged;
        }

        /// <summary>
        /// True when any visible type belongs to the group.
        /// </summary>
        private bool HasCommands(string groupName)
        {
            foreach (IPluginButtonType buttonType in _allVisibleButtonTypes)
            {
                if (buttonType.GroupName.Equals(groupName))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Chooses the tab in this order: the first tab after a show-all toggle, then the
        /// remembered group, then the first tab, and otherwise no group. Changing the selection
        /// here may raise SelectedIndexChanged, whose handler rebuilds the list before Init does it
        /// once more.
        /// </summary>
        private void SetSelectedTab()
        {
            if (_simpleFullChange)
            {
                tabControl1.SelectTab(0);
                _selectedButtonTypeGroupName = tabControl1.SelectedTab.Text;
            }
            else if (!_selectedButtonTypeGroupName.Equals(""))
            {
                // Looks the page up by the Name that BuildTabs gave it, which is the group name.
                tabControl1.SelectedTab = tabControl1.TabPages[_selectedButtonTypeGroupName];
            }
            else if (tabControl1.TabCount > 0)
            {
                tabControl1.SelectTab(0);
                _selectedButtonTypeGroupName = tabControl1.SelectedTab.Text;
            }
            else
            {
                _selectedButtonTypeGroupName = "";

            }

            // The header label always follows the group chosen here, with the SmartButtonTypes
            // resource text after it.
            _listViewHeaderLable.Text = _selectedButtonTypeGroupName + " " + PluginHandler.Properties.Resources.SmartButtonTypes;
            
        }

        /// <summary>
        /// Covers every plugin regardless of selection, so unknown-reference checks and ID lookups
        /// see everything.
        /// </summary>
        private void GetAllButtonTypes()
        {
            _allButtonTypes.Clear();

            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginButtonType buttonType in plugin.ButtonTypes)
                {
                    if (buttonType != null)
                    {
                        _allButtonTypes.Add(buttonType);
                    }
                }
            }
        }

        /// <summary>
        /// First filters by selected plugin and Level. Then, at startup or on a show-all toggle
        /// with a known, non-empty reference, it adds all types of the owning plugin when that
        /// plugin is not selected, without a Level filter. This keeps the referenced type available
        /// to pick.
        /// </summary>
        private void GetVisibleButtonTypes()
        {
            _allVisibleButtonTypes.Clear();

            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                if (IsSelected(plugin.Name))
                {
                    foreach (IPluginButtonType buttonType in plugin.ButtonTypes)
                    {
                        if (buttonType != null && buttonType.Level <= _level)
                        {
                            _allVisibleButtonTypes.Add(buttonType);
                        }
                    }
                }
            }

            if ((_startUp && !_unknownButtonTypeRef) || (_simpleFullChange && !_unknownButtonTypeRef))
            {
                if (!this.ButtonTypeReference.ID.Equals(""))
                {

                    // Example: the reference points to a Level 2 type of unselected plugin P while
                    // _level is 1. All of P's types, including that one, are appended.
                    IPlugin ratingPlugin = GetButtonTypeReferencePlugin();
                    if (ratingPlugin != null && !IsSelected(ratingPlugin.Name))
                    {
                        foreach (IPluginButtonType buttonType in ratingPlugin.ButtonTypes)
                        {
                            _allVisibleButtonTypes.Add(buttonType);                           
                        }
                    }
                   
                }
            }
        }

        /// <summary>
        /// Returns the first plugin that has a type with exactly the reference's ID. Returns null
        /// when the reference is unknown or nothing matches.
        /// </summary>
        private IPlugin GetButtonTypeReferencePlugin()
        {
            if (!_unknownButtonTypeRef)
            {
                foreach (IPlugin plugin in this.PluginCollection.GetPlugins())
                {
                    foreach (IPluginButtonType pluginButtonType in plugin.ButtonTypes)
                    {
                        if (pluginButtonType.ID.Equals(this.ButtonTypeReference.ID))
                            return plugin;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Exact, case-sensitive search for the name in the persisted SelectedPlugins.
        /// </summary>
        private bool IsSelected(string pluginCommand)
        {
            foreach (string selectedCommand in global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SelectedPlugins)
            {
                if (selectedCommand.Equals(pluginCommand))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Distinct group names in order of first appearance. Example: visible groups G1, G2, G1
        /// give [G1, G2].
        /// </summary>
        private void BuildButtonGroupList()
        {
            _buttonTypeGroups.Clear();

            bool exist;

            foreach (IPluginButtonType buttonType in _allVisibleButtonTypes)
            {
                exist = false;
                foreach (string buttonTypeName in _buttonTypeGroups)
                {
                    if (buttonTypeName.Equals(buttonType.GroupName))
                    {
                        exist = true;
                        break;
                    }
                }

                if (!exist)
                {
                    _buttonTypeGroups.Add(buttonType.GroupName);
                }
            }
        }

        #endregion

        #region Trigger Edit

        /// <summary>
        /// Asks the selected type for a properties control seeded with the reference's Properties
        /// and hosts it in _userControlPanel. Without a selected type it does nothing.
        /// </summary>
        void StartEdit()
        {
            if (_selectedPluginButtonType != null)
            {
                _propertiesUserControl = _selectedPluginButtonType.StartEdit(this.ButtonTypeReference.Properties);
                // A null control means the type has no editable properties, so the no-properties
                // label is shown instead.
                if (_propertiesUserControl!= null)
                {
                    _userControlPanel.Controls.Clear();
                    _userControlPanel.Controls.Add(_propertiesUserControl);
                    // The control is sized to the panel so it fills the space reserved for it.
                    _propertiesUserControl.Size = _userControlPanel.Size;
                    // OK follows the control's validity, both now and whenever the control reports
                    // a change through this event.
                    _propertiesUserControl.PropertiesValidChanged += new PropertiesValidChangedEventHandler(PropertiesUserControl_PropertiesValidChanged);
                    this._okButton.Enabled = _propertiesUserControl.PropertiesValid;
                    _noPropertiesLable.Visible = false;
                    _userControlPanel.BringToFront();
                }
                else
                {
                    _userControlPanel.Controls.Clear();
                    _userControlPanel.Controls.Add(_noPropertiesLable);
                    _noPropertiesLable.Visible = true;
                }
            }
        }


        /// <summary>
        /// Keeps the OK button in step with the properties control's validity.
        /// </summary>
        void PropertiesUserControl_PropertiesValidChanged(object target, PropertiesValidChangedEventArgs args)
        {
            this._okButton.Enabled = args.PropertiesValid;
        }

        /// <summary>
        /// Returns the edited properties from the type that ButtonTypeReference.ID names; OK has
        /// just set that ID to the selection. Returns null when the reference has no Properties, no
        /// group is chosen or the ID is unknown.
        /// </summary>
        List<IProperty> StopEdit()
        {
            this.tabControl1.Controls.Remove(_propertiesUserControl);
            _propertiesUserControl = null;

            if (this.ButtonTypeReference.Properties != null && !_selectedButtonTypeGroupName.Equals(""))
            {
                IPluginButtonType buttonType = GetPluginButtonTypeByID(this.ButtonTypeReference.ID);
                if (buttonType != null)
                {
                    return buttonType.StopEdit();
                }
            }

            return null;
        }

        /// <summary>
        /// Position of commandID in the selected type's DefaultCommands, or -1 when it is absent or
        /// the list is null. _selectedPluginButtonType must be non-null.
        /// </summary>
        int IsDefaultCommand(string commandID)
        {
            if (this._selectedPluginButtonType.DefaultCommands != null)
                return this._selectedPluginButtonType.DefaultCommands.IndexOf(commandID);

            return -1;
        }

        #endregion

        #region Uset Controll Events

        /// <summary>
        /// Sets up the level from the persisted SimpleButtonType, runs Init, and then sets the
        /// default command checkbox from the original commands.
        /// </summary>
        private void EditButtonTypeDialog_Load(object sender, EventArgs e)
        {

            if (global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SimpleButtonType)
            {
                _level = 1;
                // Changing Checked here does not toggle _level, because _startUp is still true and
                // the handler returns early.
                _showAllCheckBox.Checked = false;
            }
            else
            {
                _level = 2;
                _showAllCheckBox.Checked = true;
            }

            _noDefaultCommandLable.Text = PluginHandler.Properties.Resources.NoDefaulAction;
            _descriptionSelectedTextBox.Text = PluginHandler.Properties.Resources.NoButtonTypeSelected;
            // The default command controls start enabled or disabled according to the checkbox
            // state.
            this.UnChekDefaultCommadButtons(_defaultCommandCheckBox.Checked);

            this.Init();

            if (this._selectedPluginButtonType != null)
            {
                // Zero original commands means the default command is in use. Example: one
                // original command cmdB with DefaultCommands [cmdA, cmdB] gives IndexOf 1, so the
                // box is checked, cmdB is remembered and the second radio button is checked.
                if (_orginaleCommands.Count == 0)
                {
                    _defaultCommandCheckBox.Checked = true;
                }
                else if (_orginaleCommands.Count > 0)
                {
                    if (_orginaleCommands.Count == 1)
                    {
                        int cmd = this.IsDefaultCommand(_orginaleCommands[0].ID);
                        if (cmd == -1)
                        {
                            _defaultCommandCheckBox.Checked = false;
                        }
                        else
                        {
                            _defaultCommandCheckBox.Checked = true;
                            defaultCommandID = _orginaleCommands[0].ID;

                            this.ShowDefaultCommadButtons();
                        }
                    }
                    else if (_orginaleCommands.Count > 1)
                    {
                        // Two or more original commands cannot be one default command, so the box
                        // is cleared.
                        _defaultCommandCheckBox.Checked = false;
                    }
                }
            }
            else
            {
                // With no selected type, the box starts checked.
                _defaultCommandCheckBox.Checked = true;
            }

            // From here on, LocationChanged counts as a move by the user.
            _loaded = true;
        }

        /// <summary>
        /// Index -1 means no tab is selected, for example while pages are cleared, so there is
        /// nothing to rebuild.
        /// </summary>
        void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControl1.SelectedIndex < 0)
                return;

            _selectedButtonTypeGroupName = tabControl1.SelectedTab.Text;
            _listViewHeaderLable.Text = tabControl1.SelectedTab.Text + " " + PluginHandler.Properties.Resources.SmartButtonTypes;
            CreateSubGroups();

        }

        /// <summary>
        /// Opens the plugin selection. If the user confirms, the current choice is discarded and
        /// Init rebuilds the dialog for the new plugin set.
        /// </summary>
        private void _settingsButton_Click(object sender, EventArgs e)
        {
            SelectPluginsDialog selectPluginsDialog = new SelectPluginsDialog(_settingsPath);
            selectPluginsDialog.PluginCollection = this._pluginCollection;
            selectPluginsDialog.DisplayMode = DiaplayModes.ButtonTypes;

            DialogResult selectPluginsDialogResult;


            selectPluginsDialogResult = selectPluginsDialog.ShowDialog();
            if (selectPluginsDialogResult == DialogResult.OK)
            {
                // These changes go straight into the caller's ButtonTypeReference object, before
                // OK is pressed.
                this._buttonTypeReference.ID = "";
                this._buttonTypeReference.Properties.Clear();
                this._descriptionSelectedTextBox.Text = PluginHandler.Properties.Resources.NoButtonTypeSelected;
                this._selectedPluginButtonType = null;
                this._selectedButtonTypeIndex = -1;
                this._selectedButtonTypeGroupName = "";
                this._propertiesUserControl = null;
                this._noPropertiesLable.Visible = true;
                this._defaultCommandCheckBox.Visible = false;
                this._noDefaultCommandLable.Visible = true;
                this._userControlPanel.Controls.Clear();
                this._userControlPanel.Controls.Add(this._noPropertiesLable);
                this._noPropertiesLable.Visible = true;
                this._showAllCheckBox.Enabled = true;
                // Checking the box raises CheckedChanged, which enables the default command
                // controls again.
                this._defaultCommandCheckBox.Checked = true;


                this.HideDefaultCommadButtons();

                // _startUp is already false here, so Init preselects nothing from the reference.
                this.Init();
            }
        }

        /// <summary>
        /// Cycles through every tab, rebuilding the list for each group, and writes the group, each
        /// subgroup header and each type's name and description to a text file. The last tab stays
        /// selected afterwards.
        /// </summary>
        private void WriteButtonTypesToFile()
        {
            System.IO.TextWriter tw = new System.IO.StreamWriter("C:\\ButtonTypes.txt");

            for (int i = 0; i < tabControl1.TabCount; i++)
            {
                tabControl1.SelectedTab = tabControl1.TabPages[i];
                _selectedButtonTypeGroupName = tabControl1.SelectedTab.Text;
                CreateSubGroups();

                tw.WriteLine(tabControl1.SelectedTab.Text);
                tw.WriteLine("--------------------------------");
                tw.WriteLine();

                List<IPluginButtonType> subItems;
                ListViewItem item;

                foreach (ListViewGroup lg in _buttonTypeListView.Groups)
                {
                    if (lg.Header.Equals(PluginHandler.Properties.Resources.NoCommandSubGroup))
                    {
                        subItems = _availableButtonTypes.FindAll(delegate(IPluginButtonType c)
                        {
                            return c.SubGroupName.Equals("");
                        });
                    }
                    else
                    {
                        subItems = _availableButtonTypes.FindAll(delegate(IPluginButtonType c)
                        {
                            return c.SubGroupName.Equals(lg.Header);
                        });
                    }

                    tw.WriteLine(lg.Header);

                    foreach (IPluginButtonType buttonType in subItems)
                    {
                        if (buttonType.IsList)
                        {
                            string[] itemText = { buttonType.Name, PluginHandler.Properties.Resources.List };
                            item = new ListViewItem(itemText);
                        }
                        else
                        {
                            string[] itemText = { buttonType.Name, ""};
                            item = new ListViewItem(itemText);
                        }


                        _buttonTypeListView.Items.Add(item);
                        lg.Items.Add(item);

                        item.Tag = buttonType;

                        tw.WriteLine("\t" + buttonType.Name + "\n\t" + buttonType.Description + "\n");
                    }
                    tw.WriteLine();
                }
            }

            tw.Close();

        }

        /// <summary>
        /// Copies the selection into ButtonTypeReference and works out DefaultCommandID. With no
        /// selected type, the reference is left unchanged and the default command is cleared.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (this._selectedPluginButtonType != null)
            {
                this._buttonTypeReference.ID = this._selectedPluginButtonType.ID;

                // The ID is set first because StopEdit looks the type up by the reference's ID.
                // Properties are replaced only when StopEdit returns a list.
                List<IProperty> properties = StopEdit();
                if (properties != null)
                {
                    this._buttonTypeReference.Properties.Clear();
                    foreach (IProperty property in properties)
                    {
                        this._buttonTypeReference.Properties.Add(property);
                    }
                }

                // A single default command is used as it is. With several, the checked radio
                // button picks index 0, 1 or 2. Example: [a, b, c] with the third button checked
                // gives c. If no button is checked, defaultCommandID keeps its previous value.
                if (_defaultCommandCheckBox.Enabled && _defaultCommandCheckBox.Checked)
                {
                    if (this._selectedPluginButtonType.DefaultCommands != null)
                    {
                        if (this._selectedPluginButtonType.DefaultCommands.Count == 1)
                        {
                            this.defaultCommandID = this._selectedPluginButtonType.DefaultCommands[0];
                        }
                        else if (this._selectedPluginButtonType.DefaultCommands.Count > 1)
                        {
                            if (this._defaultCommandRB1.Checked)
                            {
                                this.defaultCommandID = this._selectedPluginButtonType.DefaultCommands[0];
                            }
                            else if (this._defaultCommandRB2.Checked)
                            {
                                this.defaultCommandID = this._selectedPluginButtonType.DefaultCommands[1];
                            }
                            else if (this._defaultCommandRB3.Checked)
                            {
                                this.defaultCommandID = this._selectedPluginButtonType.DefaultCommands[2];
                            }
                        }
                    }
                    else
                    {
                        this.defaultCommandID = "";
                    }
                }
                else
                {
                    this.defaultCommandID = "";
                } 

            }
            else
            {
                this.defaultCommandID = "";
            }
        }

        /// <summary>
        /// Follows the user's pick: it shows the type's description and properties control and
        /// shows or hides the default command controls.
        /// </summary>
        private void _buttonTypeListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection selectedItems = _buttonTypeListView.SelectedItems;

            if (selectedItems.Count > 0)
            {
                // The old control reference is dropped before StartEdit creates the new control.
                _propertiesUserControl = null;

                ListViewItem item = selectedItems[0];
                _selectedPluginButtonType = (IPluginButtonType)item.Tag;
                _descriptionSelectedTextBox.Text = _selectedPluginButtonType.Name + ": " + _selectedPluginButtonType.Description;
                this.StartEdit();

                // The group and index are remembered so later refills of the list can select this
                // type again.
                _selectedButtonTypeGroupName = _selectedPluginButtonType.GroupName;
                _selectedButtonTypeIndex = item.Index;

                // A null DefaultCommands list means the type offers no default command, so the
                // label is shown instead.
                if (_selectedPluginButtonType.DefaultCommands != null)
                {
                    _defaultCommandCheckBox.Visible = true;
                    _defaultCommandCheckBox.BringToFront();
                    _noDefaultCommandLable.Visible = false;
                    this.ShowDefaultCommadButtons();
                }
                else
                {
                    _defaultCommandCheckBox.Visible = false;
                    _noDefaultCommandLable.Visible = true;
                    this.HideDefaultCommadButtons();

                }
            }
            else
            {
                // With nothing selected, the panel and default command controls are reset.
                // _selectedPluginButtonType keeps the last picked type.
                _userControlPanel.Controls.Clear();
                _noPropertiesLable.Visible = true;
                this._descriptionSelectedTextBox.Text = PluginHandler.Properties.Resources.NoButtonTypeSelected;
                this._defaultCommandCheckBox.Visible = false;
                this._noDefaultCommandLable.Visible = true;
                this._userControlPanel.Controls.Add(this._noPropertiesLable);
                this.HideDefaultCommadButtons();




            }
        }

        /// <summary>
        /// Empties the reference and the selection, clears the default command and runs Init
        /// without a startup preselection.
        /// </summary>
        private void _clearButton_Click(object sender, EventArgs e)
        {
            this._buttonTypeReference.ID = "";
            this._buttonTypeReference.Properties.Clear();
            this._descriptionSelectedTextBox.Text = PluginHandler.Properties.Resources.NoButtonTypeSelected;
            this._selectedPluginButtonType = null;
            this._selectedButtonTypeIndex = -1;
            this._selectedButtonTypeGroupName = "";
            this._propertiesUserControl = null;
            this._noPropertiesLable.Visible = true;
            this._defaultCommandCheckBox.Visible = false;
            this._noDefaultCommandLable.Visible = true;
            this._userControlPanel.Controls.Clear();
            this._userControlPanel.Controls.Add(this._noPropertiesLable);
            this._noPropertiesLable.Visible = true;
            this._showAllCheckBox.Enabled = true;
            this._defaultCommandCheckBox.Checked = true;
            this.defaultCommandID = "";


            this.HideDefaultCommadButtons();

            this.Init();
        }

        /// <summary>
        /// Switches between simple (Level 1) and full (Level 2) views and persists the choice in
        /// SimpleButtonType. Changes made during startup are ignored.
        /// </summary>
        private void _showAllCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!_startUp)
            {
                if (_level == 1)
                {
                    _level = 2;
                    global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SimpleButtonType = false;
                }
                else
                {
                    _level = 1;
                    global::LanriNia.Communicator.PluginHandler.Properties.Settings.Default.SimpleButtonType = true;
                }

                // The flag is set only for this Init call. Together with the cleared group, it
                // makes the first tab current.
                _simpleFullChange = true;
                _selectedButtonTypeGroupName = "";
                Init();
                _simpleFullChange = false;
            }
        }

        /// <summary>
        /// Checking the box enables the radio buttons and descriptions, and clearing it disables
        /// them.
        /// </summary>
        private void _defaultCommandCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            UnChekDefaultCommadButtons(_defaultCommandCheckBox.Checked);
        }

        /// <summary>
        /// Hides every default command control, including the single-command text box.
        /// </summary>
        private void HideDefaultCommadButtons()
        {
            _defaultCommandRB1.Visible = false;
            _defaultCommandRB2.Visible = false;
            _defaultCommandRB3.Visible = false;

            _defaultCommand1Description.Visible = false;
            _defaultCommand2Description.Visible = false;
            _defaultCommand3Description.Visible = false;

            _oneDefaultCommandDescriptionTextBox.Visible = false;
        }

        /// <summary>
        /// Name of the first command in any plugin with exactly this ID, or "" if none matches.
        /// </summary>
        private string GetCommandName(string id)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginCommand command in plugin.Commands)
                {
                    if (command.ID.Equals(id))
                    {
                        return command.Name;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Description of the first command in any plugin with exactly this ID, or "" if none
        /// matches.
        /// </summary>
        private string GetCommandDescription(string id)
        {
            foreach (IPlugin plugin in _pluginCollection.GetPlugins())
            {
                foreach (IPluginCommand command in plugin.Commands)
                {
                    if (command.ID.Equals(id))
                    {
                        return command.Description;
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Shows the controls for the selected type's default commands. One command shows a
        /// read-only text box; two or three show radio buttons with descriptions. With four or
        /// more, nothing becomes visible.
        /// </summary>
        private void ShowDefaultCommadButtons()
        {
            _oneDefaultCommandDescriptionTextBox.Visible = false;
            this.HideDefaultCommadButtons();

            if (this._selectedPluginButtonType.DefaultCommands != null)
            {
                // The first radio button is the default choice. The buttons share panel1, so
                // checking a later one below unchecks it.
                _defaultCommandRB1.Checked = true;

                if (this._selectedPluginButtonType.DefaultCommands.Count == 1)
                {
                    _oneDefaultCommandDescriptionTextBox.Visible = true;
                    _oneDefaultCommandDescriptionTextBox.Text = PluginHandler.Properties.Resources.Name + ": " + this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[0])+ Environment.NewLine;
                    _oneDefaultCommandDescriptionTextBox.Text += PluginHandler.Properties.Resources.Description + ": " +    this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[0]);


                }
                else if (this._selectedPluginButtonType.DefaultCommands.Count == 2)
                {
                    _defaultCommand1Description.Visible = true;
                    _defaultCommandRB1.Visible = true;
                    this._defaultCommandRB1.Text = this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[0]);
                    this._defaultCommand1Description.Text = this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[0]);
                    
                    _defaultCommand2Description.Visible = true;
                    _defaultCommandRB2.Visible = true;
                    this._defaultCommandRB2.Text = this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[1]);
                    this._defaultCommand2Description.Text = this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[1]);
                    // The remembered defaultCommandID moves the check to the matching button, so a
                    // saved choice shows again.
                    if (string.Compare(this.defaultCommandID, this._selectedPluginButtonType.DefaultCommands[1])==0)
                    {
                        this._defaultCommandRB2.Checked = true;
                    }

                }
                else if (this._selectedPluginButtonType.DefaultCommands.Count == 3)
                {
                    _defaultCommand1Description.Visible = true;
                    _defaultCommandRB1.Visible = true;
                    this._defaultCommandRB1.Text = this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[0]);
                    this._defaultCommand1Description.Text = this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[0]);
                    
                    _defaultCommandRB2.Visible = true;
                    _defaultCommand2Description.Visible = true;
                    this._defaultCommandRB2.Text = this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[1]);
                    this._defaultCommand2Description.Text = this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[1]);

                    _defaultCommandRB3.Visible = true;
                    _defaultCommand3Description.Visible = true;
                    this._defaultCommandRB3.Text = this.GetCommandName(this._selectedPluginButtonType.DefaultCommands[2]);
                    this._defaultCommand3Description.Text = this.GetCommandDescription(this._selectedPluginButtonType.DefaultCommands[2]);
                    
                    if (string.Compare(this.defaultCommandID, this._selectedPluginButtonType.DefaultCommands[1]) == 0)
                    {
                        this._defaultCommandRB2.Checked = true;
                    }

                    if (string.Compare(this.defaultCommandID, this._selectedPluginButtonType.DefaultCommands[2]) == 0)
                    {
                        this._defaultCommandRB3.Checked = true;
                    }
                }
            }

        }

        /// <summary>
        /// Sets Enabled on all default command controls to c. Checked states are left as they are.
        /// </summary>
        private void UnChekDefaultCommadButtons(bool c)
        {
            _defaultCommandRB1.Enabled = c;
            _defaultCommandRB2.Enabled = c;
            _defaultCommandRB3.Enabled = c;

            _defaultCommand1Description.Enabled = c;
            _defaultCommand2Description.Enabled = c;
            _defaultCommand3Description.Enabled = c;

            _oneDefaultCommandDescriptionTextBox.Enabled = c;
        }


        /// <summary>
        /// Moves made before Load finishes, such as placing the form from saved settings, are not
        /// recorded.
        /// </summary>
        private void EditButtonTypeDialog_LocationChanged(object sender, EventArgs e)
        {
            if (_loaded)
            {
                _startupPositionArgs.HasUserChangedLocation = true;
            }
        }

        /// <summary>
        /// Saves the position on close, so the next dialog can open there once the user has moved
        /// it.
        /// </summary>
        private void EditButtonTypeDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
             _startupPositionArgs.PreviousLocation = DesktopLocation;
        }

        /// <summary>
        /// Only when the user has not moved the dialog: if its top edge is at or above 0, it moves
        /// the window 15 pixels further up.
        /// </summary>
        private void EditButtonTypeDialog_Shown(object sender, EventArgs e)
        {
            if (!_startupPositionArgs.HasUserChangedLocation)
            {
                Point location = DesktopLocation;
                if (location.Y <= 0)
                {
                    SetDesktopLocation(DesktopLocation.X, DesktopLocation.Y - 15);
                }
            }
        }
        #endregion
    }
}
