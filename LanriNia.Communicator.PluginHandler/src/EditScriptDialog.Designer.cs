using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin;
using LanriNia.Communicator.PluginHandler.Properties;
using LanriNia.Communicator.PluginHandler.Dialogs;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginHandler
{
    public class EditScriptDialog : Form
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditScriptDialog));
            this.removeCommandButton = new System.Windows.Forms.Button();
            this.commandGroupTabControl = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.addCommandButton = new System.Windows.Forms.Button();
            this.addedScriptCommandsListView = new System.Windows.Forms.ListView();
            this.CopyPasteMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandListView = new System.Windows.Forms.ListView();
            this.settingsButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this._editButton = new System.Windows.Forms.Button();
            this._moreLessButton = new System.Windows.Forms.Button();
            this._showAllCheck = new System.Windows.Forms.CheckBox();
            this._cancleButton = new System.Windows.Forms.Button();
            this._okButton = new System.Windows.Forms.Button();
            this.labelWithDivider2 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._descriptionTextBox = new System.Windows.Forms.TextBox();
            this.labelWithDivider1 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this.labelWithDivider3 = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._addPictureBox = new System.Windows.Forms.PictureBox();
            this.commandGroupTabControl.SuspendLayout();
            this.CopyPasteMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._addPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // removeCommandButton
            // 
            resources.ApplyResources(this.removeCommandButton, "removeCommandButton");
            this.removeCommandButton.Name = "removeCommandButton";
            this.removeCommandButton.UseVisualStyleBackColor = true;
            this.removeCommandButton.Click += new System.EventHandler(this.removeCommandButton_Click);
            // 
            // commandGroupTabControl
            // 
            resources.ApplyResources(this.commandGroupTabControl, "commandGroupTabControl");
            this.commandGroupTabControl.Controls.Add(this.tabPage1);
            this.commandGroupTabControl.Multiline = true;
            this.commandGroupTabControl.Name = "commandGroupTabControl";
            this.commandGroupTabControl.SelectedIndex = 0;
            this.commandGroupTabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
            this.commandGroupTabControl.SelectedIndexChanged += new System.EventHandler(this.commandGroupTabControl_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // addCommandButton
            // 
            resources.ApplyResources(this.addCommandButton, "addCommandButton");
            this.addCommandButton.Name = "addCommandButton";
            this.addCommandButton.UseVisualStyleBackColor = true;
            this.addCommandButton.Click += new System.EventHandler(this.addCommandButton_Click);
            // 
            // addedScriptCommandsListView
            // 
            resources.ApplyResources(this.addedScriptCommandsListView, "addedScriptCommandsListView");
            this.addedScriptCommandsListView.ContextMenuStrip = this.CopyPasteMenuStrip;
            this.addedScriptCommandsListView.FullRowSelect = true;
            this.addedScriptCommandsListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.addedScriptCommandsListView.HideSelection = false;
            this.addedScriptCommandsListView.Name = "addedScriptCommandsListView";
            this.addedScriptCommandsListView.UseCompatibleStateImageBehavior = false;
            this.addedScriptCommandsListView.View = System.Windows.Forms.View.Details;
            this.addedScriptCommandsListView.SelectedIndexChanged += new System.EventHandler(this.addedScriptCommandsListView_SelectedIndexChanged);
            this.addedScriptCommandsListView.DoubleClick += new System.EventHandler(this.addedScriptCommandsListView_DoubleClick);
            this.addedScriptCommandsListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.addedScriptCommandsListView_KeyDown);
            // 
            // CopyPasteMenuStrip
            // 
            this.CopyPasteMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutMenuItem,
            this.copyMenuItem,
            this.pasteMenuItem,
            this.deleteMenuItem,
            this.toolStripSeparator1,
            this.selectAllMenuItem});
            this.CopyPasteMenuStrip.Name = "CopyPasteMenuStrip";
            resources.ApplyResources(this.CopyPasteMenuStrip, "CopyPasteMenuStrip");
            this.CopyPasteMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.CopyPasteMenuStrip_Opening);
            // 
            // cutMenuItem
            // 
            this.cutMenuItem.Name = "cutMenuItem";
            resources.ApplyResources(this.cutMenuItem, "cutMenuItem");
            this.cutMenuItem.Click += new System.EventHandler(this.cutMenuItem_Click);
            // 
            // copyMenuItem
            // 
            this.copyMenuItem.Name = "copyMenuItem";
            resources.ApplyResources(this.copyMenuItem, "copyMenuItem");
            this.copyMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // pasteMenuItem
            // 
            this.pasteMenuItem.Name = "pasteMenuItem";
            resources.ApplyResources(this.pasteMenuItem, "pasteMenuItem");
            this.pasteMenuItem.Click += new System.EventHandler(this.pasteMenuItem_Click);
            // 
            // deleteMenuItem
            // 
            this.deleteMenuItem.Name = "deleteMenuItem";
            resources.ApplyResources(this.deleteMenuItem, "deleteMenuItem");
            this.deleteMenuItem.Click += new System.EventHandler(this.deleteMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // selectAllMenuItem
            // 
            this.selectAllMenuItem.Name = "selectAllMenuItem";
            resources.ApplyResources(this.selectAllMenuItem, "selectAllMenuItem");
            this.selectAllMenuItem.Click += new System.EventHandler(this.selectAllMenuItem_Click);
            // 
            // commandListView
            // 
            this.commandListView.FullRowSelect = true;
            this.commandListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.commandListView.HideSelection = false;
            resources.ApplyResources(this.commandListView, "commandListView");
            this.commandListView.MultiSelect = false;
            this.commandListView.Name = "commandListView";
            this.commandListView.ShowItemToolTips = true;
            this.commandListView.UseCompatibleStateImageBehavior = false;
            this.commandListView.View = System.Windows.Forms.View.Details;
            this.commandListView.SelectedIndexChanged += new System.EventHandler(this.commandListView_SelectedIndexChanged);
            this.commandListView.DoubleClick += new System.EventHandler(this.commandListView_DoubleClick);
            // 
            // settingsButton
            // 
            resources.ApplyResources(this.settingsButton, "settingsButton");
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.UseVisualStyleBackColor = true;
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // moveUpButton
            // 
            resources.ApplyResources(this.moveUpButton, "moveUpButton");
            this.moveUpButton.Image = global::LanriNia.Communicator.PluginHandler.Properties.Resources.up;
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // moveDownButton
            // 
            resources.ApplyResources(this.moveDownButton, "moveDownButton");
            this.moveDownButton.Image = global::LanriNia.Communicator.PluginHandler.Properties.Resources.down;
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // _editButton
            // 
            resources.ApplyResources(this._editButton, "_editButton");
            this._editButton.Name = "_editButton";
            this._editButton.UseVisualStyleBackColor = true;
            this._editButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // _moreLessButton
            // 
            resources.ApplyResources(this._moreLessButton, "_moreLessButton");
            this._moreLessButton.Name = "_moreLessButton";
            this._moreLessButton.UseVisualStyleBackColor = true;
            this._moreLessButton.Click += new System.EventHandler(this._moreLessButton_Click);
            // 
            // _showAllCheck
            // 
            resources.ApplyResources(this._showAllCheck, "_showAllCheck");
            this._showAllCheck.Name = "_showAllCheck";
            this._showAllCheck.UseVisualStyleBackColor = true;
            this._showAllCheck.CheckedChanged += new System.EventHandler(this._showAllCheck_CheckedChanged);
            // 
            // _cancleButton
            // 
            resources.ApplyResources(this._cancleButton, "_cancleButton");
            this._cancleButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._cancleButton.Name = "_cancleButton";
            this._cancleButton.UseVisualStyleBackColor = true;
            // 
            // _okButton
            // 
            resources.ApplyResources(this._okButton, "_okButton");
            this._okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._okButton.Name = "_okButton";
            this._okButton.UseVisualStyleBackColor = true;
            this._okButton.Click += new System.EventHandler(this._okButton_Click);
            // 
            // labelWithDivider2
            // 
            resources.ApplyResources(this.labelWithDivider2, "labelWithDivider2");
            this.labelWithDivider2.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelWithDivider2.Gap = 10;
            this.labelWithDivider2.Name = "labelWithDivider2";
            // 
            // _descriptionTextBox
            // 
            resources.ApplyResources(this._descriptionTextBox, "_descriptionTextBox");
            this._descriptionTextBox.BackColor = System.Drawing.SystemColors.Info;
            this._descriptionTextBox.Name = "_descriptionTextBox";
            this._descriptionTextBox.ReadOnly = true;
            // 
            // labelWithDivider1
            // 
            resources.ApplyResources(this.labelWithDivider1, "labelWithDivider1");
            this.labelWithDivider1.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelWithDivider1.Gap = 10;
            this.labelWithDivider1.Name = "labelWithDivider1";
            // 
            // labelWithDivider3
            // 
            this.labelWithDivider3.ForeColor = System.Drawing.Color.FromArgb(0, 70, 213);
            this.labelWithDivider3.Gap = 10;
            resources.ApplyResources(this.labelWithDivider3, "labelWithDivider3");
            this.labelWithDivider3.Name = "labelWithDivider3";
            // 
            // _addPictureBox
            // 
            this._addPictureBox.Image = global::LanriNia.Communicator.PluginHandler.Properties.Resources.down_24;
            resources.ApplyResources(this._addPictureBox, "_addPictureBox");
            this._addPictureBox.Name = "_addPictureBox";
            this._addPictureBox.TabStop = false;
            // 
            // EditScriptDialog
            // 
            this.AcceptButton = this._okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancleButton;
            this.Controls.Add(this._addPictureBox);
            this.Controls.Add(this.labelWithDivider3);
            this.Controls.Add(this.labelWithDivider1);
            this.Controls.Add(this.labelWithDivider2);
            this.Controls.Add(this._okButton);
            this.Controls.Add(this._descriptionTextBox);
            this.Controls.Add(this._cancleButton);
            this.Controls.Add(this._showAllCheck);
            this.Controls.Add(this._moreLessButton);
            this.Controls.Add(this.commandListView);
            this.Controls.Add(this.addCommandButton);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.settingsButton);
            this.Controls.Add(this.moveUpButton);
            this.Controls.Add(this._editButton);
            this.Controls.Add(this.addedScriptCommandsListView);
            this.Controls.Add(this.commandGroupTabControl);
            this.Controls.Add(this.removeCommandButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditScriptDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.EditScriptDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditScriptDialog_FormClosing);
            this.Resize += new System.EventHandler(this.EditScriptDialog_Resize);
            this.LocationChanged += new System.EventHandler(this.EditScriptDialog_LocationChanged);
            this.commandGroupTabControl.ResumeLayout(false);
            this.CopyPasteMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._addPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private List<IPluginCommand> _allVisibleCommands = new List<IPluginCommand>();
        private List<IPluginCommand> _allCommands = new List<IPluginCommand>();
        private List<string> _commandGroups = new List<string>();
        private List<IPluginCommand> _availableCommands = new List<IPluginCommand>();
        private List<ScriptCommand> _addedScriptCommands = new List<ScriptCommand>();
        private List<string> _subGroupList = new List<string>();
        private string _selectedCommandGroup = "";
        private string _settingsPath = "";
        private string _connectedButtonTypeID = "";
        private int _level = 1;
        private bool _startUp = true;
        private bool _small = true;
        private const int _minimumWidth = 740;
        private PluginCollection _pluginCollection;

        /// <summary>
        /// Gets and sets the Collection of plugins used
        /// </summary>
        public PluginCollection PluginCollection
        {
            get
            {
                return _pluginCollection;
            }
            set
            {
                _pluginCollection = value;

                this.GetVisiblePlugins();
            }
        }


        /// <summary>
        /// Holds the constructor's buttonEdit bool passed to it
        /// </summary>
        private bool _buttonEdit;


        /// <summary>
        /// Holds the constructor's DisplayDocument passed to it
        /// </summary>
        private VSCommunicatorLib.DisplayDocument _dispDoc;


        private VSCommunicatorLib.ActionsClipBoard _clipBoard;


        /// <summary>
        /// Gets and sets the AddedScriptCommands
        /// </summary>
        public List<ScriptCommand> AddedScriptCommands
        {
            get
            {
                return _addedScriptCommands;
            }
            set
            {
                _addedScriptCommands = value;
            }
        }

        private DialogStartupPositionArgs _startupPositioningArgs;

        /// <summary>
        /// Retruns the StartPositionArgs that were passed in through the constructor
        /// </summary>
        public DialogStartupPositionArgs StartupPositioningArgs
        {
            get
            {
                return _startupPositioningArgs;
            }
        }


        private Button removeCommandButton;
        private TabControl commandGroupTabControl;
        private TabPage tabPage1;
        private Button addCommandButton;
        private ListView addedScriptCommandsListView;
        private ListView commandListView;
        private Button settingsButton;
        private Button moveUpButton;
        private Button moveDownButton;
        private Button _editButton;
        private Button _moreLessButton;
        private CheckBox _showAllCheck;
        private Button _cancleButton;
        private Button _okButton;
        private LabelWithDivider labelWithDivider2;
        private TextBox _descriptionTextBox;
        private LabelWithDivider labelWithDivider1;
        private LabelWithDivider labelWithDivider3;
        private PictureBox _addPictureBox;
        /// <summary>
        /// Ctor for the Edit Script Dialog
        /// </summary>
        /// <param name="displayDocument">VSCommunicatorLib.DisplayDocument</param>
        /// <param name="settingsPath">string to storeCommunicatorData</param>
        /// <param name="buttonTypeID">string buttonTypeID</param>
        /// <param name="dialogText">string dialogText</param>
        /// <param name="buttonEdit">bool buttonEdit</param>
        /// <param name="startUpSmallMode">bool starupSmallMode</param>
        /// <param name="startupPositionArgs">DialogStartupPositionArgs</param>
        public EditScriptDialog(DisplayDocument displayDocument, string settingsPath, string buttonTypeID, string dialogText, bool buttonEdit, bool startUpSmallMode, DialogStartupPositionArgs startupPositionArgs)
        {

            //
            // Required for Windows Form Designer support
            //            
            InitializeComponent();

            this._dispDoc = displayDocument;
            this._clipBoard = ((VSCommunicatorLib.ITools)((VSCommunicatorLib.IApplication)_dispDoc.Application).Tools).ActionsClipBoard;

            if (string.Compare(dialogText, "", true) != 0)
            {
                this.Text = dialogText;
            }

            _buttonEdit = buttonEdit;

            this._settingsPath = settingsPath;
            this._connectedButtonTypeID = buttonTypeID;

            // Create a new folder for settings
            if (!System.IO.Directory.Exists(this._settingsPath))
            {

                System.IO.Directory.CreateDirectory(this._settingsPath);
            }
            Properties.Settings.Default.SetDirectory(_settingsPath);

            if (Properties.Settings.Default.SimpleCommand)
            {
                this._showAllCheck.Checked = false;
                _level = 1;
            }
            else
            {
                this._showAllCheck.Checked = true;
                _level = 2;
            }

            this.addedScriptCommandsListView.Columns.Add(Properties.Resources.ColumnCommand);
            this.addedScriptCommandsListView.Columns.Add(Properties.Resources.ColumnDetails);
            this.addedScriptCommandsListView.Columns.Add(Properties.Resources.ColumnGroups);

            this.AddeScriptColumsResize();

            _heightDiffrence = this.settingsButton.Location.Y + this.settingsButton.Height - (addCommandButton.Location.Y + addCommandButton.Height);

            this.Width = _minimumWidth;
            this.Height -= _heightDiffrence;

            this._okButton.Text = Properties.Resources.Add;

            this._startupPositioningArgs = startupPositionArgs;

            if (!startUpSmallMode)
            {
                SetBigMode();

                if (this._startupPositioningArgs.HasUserChangedSize)
                {
                    this.Size = this._startupPositioningArgs.PreviousSize;
                }

            }
            else
            {
                if (this._startupPositioningArgs.HasUserChangedSize)
                {
                    this.Width = this._startupPositioningArgs.PreviousSize.Width;
                }
            }


            if (this._startupPositioningArgs.HasUserChangedLocation)
            {
                this.StartPosition = FormStartPosition.Manual;

                this.DesktopLocation = this._startupPositioningArgs.PreviousLocation;
            }
            else
            {
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            this._startUp = false;
        }

        /// <summary>
        /// Resize the added command list columns
        /// </summary>
        private void AddeScriptColumsResize()
        {
            if (this.addedScriptCommandsListView.Columns.Count > 0)
            {
                this.addedScriptCommandsListView.Columns[0].Width = this.addedScriptCommandsListView.Width / 3 - 2;
                this.addedScriptCommandsListView.Columns[1].Width = this.addedScriptCommandsListView.Width / 3 - 2;
                this.addedScriptCommandsListView.Columns[2].Width = this.addedScriptCommandsListView.Width / 3 - 2;
            }
        }


        /// <summary>
        /// Initalize the plugin list.
        /// </summary>
        private void Init()
        {
            this._commandGroups.Clear();
            this._allVisibleCommands.Clear();

            this.commandListView.Groups.Clear();
            this.commandListView.Items.Clear();

            RebuildAllVisibleCommandsList();

            RebuildAllCommandsList();

            RebuildCommandGroupsList();

            RebuildCommandGroupsTabControl();

            if (this.commandGroupTabControl.TabCount > 0)
            {

                this.commandGroupTabControl.SelectTab(0);
                _selectedCommandGroup = this.commandGroupTabControl.SelectedTab.Text;
            }
            else
            {
                _selectedCommandGroup = "";
            }

            RebuildAvailableCommandsList();

            RebuildAddedScriptCommandsListView();
        }

        /// <summary>
        /// Load all visable plugins into the seleted plugins list
        /// </summary>
        private void GetVisiblePlugins()
        {
            RemoveOldPluginsFromList();
            AddNewPluginsToList();
        }

        /// <summary>
        /// Add a new plugin to the list if needed
        /// </summary>
        private void AddNewPluginsToList()
        {
            bool needsAdding;

            foreach (IPlugin pl in this._pluginCollection.GetPlugins())
            {

                needsAdding = true;

                // Check to see if it is in all plugins
                foreach (string s in Properties.Settings.Default.AllPlugins)
                {
                    if (pl.Name.Equals(s))
                    {
                        needsAdding = false;
                        break;
                    }
                }

                if (needsAdding && pl.DefaultVisible)
                {
                    Properties.Settings.Default.SelectedPlugins.Add(pl.Name);
                    Properties.Settings.Default.AllPlugins.Add(pl.Name);
                }
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Remove the old plugins
        /// </summary>
        private void RemoveOldPluginsFromList()
        {
            List<string> removeList = new List<string>();

            bool found;

            foreach (string s in Properties.Settings.Default.AllPlugins)
            {
                found = false;

                foreach (IPlugin pl in this._pluginCollection.GetPlugins())
                {
                    if (pl.Name.Equals(s))
                    {
                        found = true;
                        break;
                    }
                }

                if (!found)
                {
                    removeList.Add(s);
                }
            }

            foreach (string s in removeList)
            {
                Properties.Settings.Default.AllPlugins.Remove(s);
            }

        }


        /// <summary>
        /// Add command groups to the tab control
        /// </summary>
        private void RebuildCommandGroupsTabControl()
        {
            this.commandGroupTabControl.TabPages.Clear();

            // Create the hot list tab
            this.CreateHotListTab();

            // Add the commandGroup tabs
            foreach (string s in _commandGroups)
            {
                if (HasCommands(s))
                {
                    this.commandGroupTabControl.TabPages.Add(s);
                }
            }
        }

        /// <summary>
        /// Creates the hot list tab
        /// </summary>
        private void CreateHotListTab()
        {
            TabPage hotListTabPage = new TabPage(Properties.Resources.HotListName);
            hotListTabPage.Name = Properties.Resources.HotListName;

            this.commandGroupTabControl.TabPages.Add(hotListTabPage);
        }


        /// <summary>
        /// Evaluates list for commands per group
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private bool HasCommands(string groupName)
        {
            foreach (IPluginCommand c in _allVisibleCommands)
            {
                if (c.GroupName.Equals(groupName))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Add the commands in the _addedScriptCommands to the ListView
        /// </summary>
        private void RebuildAddedScriptCommandsListView()
        {
            this.addedScriptCommandsListView.Items.Clear();

            int indent = 0;
            int repeatValue = 0;

            addedScriptCommandsListView.BeginUpdate();

            foreach (ScriptCommand sc in _addedScriptCommands)
            {
                if (UnKnownCommand(sc.ID))
                {
                    // Add unkown command
                    ListViewItem unKnownCommandItem = new ListViewItem(Properties.Resources.UnKnownCommand);
                    unKnownCommandItem.Tag = sc.ID;
                    this.addedScriptCommandsListView.Items.Add(unKnownCommandItem);
                }
                else
                {
                    if (sc.ID.Equals(VariablePluginEndIfCommand.CommandID))
                    {
                        if (indent > 0)
                        {
                            indent--;
                        }
                    }
                    else if (sc.ID.Equals(VariablePluginElseifCommand.CommandID))
                    {
                        indent--;
                    }
                    else if (sc.ID.Equals(VariablePluginElseCommand.CommandID))
                    {
                        indent--;
                    }
                    else if (sc.ID.Equals(RandomEndCommand.CommandID))
                    {
                        indent--;
                        repeatValue--;
                    }

                    string temp = "";

                    for (int i = 0; i < indent; i++)
                    {
                        temp += "      ";
                    }

                    if (sc.ID.Equals(VariablePluginIfCommand.CommandID))
                    {
                        indent++;
                    }
                    else if (sc.ID.Equals(VariablePluginElseifCommand.CommandID))
                    {
                        indent++;
                    }
                    else if (sc.ID.Equals(VariablePluginElseCommand.CommandID))
                    {
                        indent++;
                    }
                    else if (sc.ID.Equals(RandomStartCommand.CommandID) && repeatValue == 0)
                    {
                        indent++;
                        repeatValue++;
                    }

                    string[] details = new String[] { temp + this.GetCommandName(sc.ID), this.GetCommandDetailsFromAllCommands(sc), this.GetAllCommandGroups(sc.ID) };

                    ListViewItem item = new ListViewItem(details);

                    item.Tag = sc.ID;
                    this.addedScriptCommandsListView.Items.Add(item);
                }

            }

            addedScriptCommandsListView.EndUpdate();
        }

        /// <summary>
        /// Is CommandID in list
        /// </summary>
        /// <param name="commandID"></param>
        /// <returns></returns>
        private bool UnKnownCommand(string commandID)
        {
            foreach (IPluginCommand c in _allCommands)
            {
                if (commandID.Equals(c.ID))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Make a list of all commands
        /// </summary>
        private void RebuildAllCommandsList()
        {
            _allCommands.Clear();

            foreach (IPlugin p in this._pluginCollection.GetPlugins())
            {
                foreach (IPluginCommand ip in p.Commands)
                {
                    if (ip != null)
                    {
                        _allCommands.Add(ip);
                    }
                }
            }
        }

        /// <summary>
        /// Make a list of all visible commands
        /// </summary>
        private void RebuildAllVisibleCommandsList()
        {
            _allVisibleCommands.Clear();


            foreach (IPlugin p in this._pluginCollection.GetPlugins())
            {
                if (this.IsSelected(p.Name))
                {
                    if (p.IsDeprecated) continue; // Skip deprecated plug-ins

                    foreach (IPluginCommand ip in p.Commands)
                    {
                        if (ip != null)
                        {
                            if (_buttonEdit)
                            {
                                if (ip.Level <= _level)
                                {
                                    _allVisibleCommands.Add(ip);
                                }
                            }
                            else
                            {
                                if (!ip.ButtonOnlyCommand && ip.Level <= _level)
                                {
                                    _allVisibleCommands.Add(ip);
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Command ListView

        /// <summary>
        /// Created groups for the commands in the command ListView
        /// </summary>
        private void RebuildAvailableCommandsList()
        {
            _subGroupList.Clear();

            this.commandListView.Groups.Clear();
            this.commandListView.Items.Clear();

            if (!this._selectedCommandGroup.Equals(Properties.Resources.HotListName))
            {
                CreateCommandListViewColumns();

                this.GetAvailableCommands();

                this.GetListViewSubGroups();
                this.FillListViewSubGroups();

                this.AddCommandsToGroupsAndSubGroups();
            }
            else
            {
                this.CreateCommandListViewHotListColumns();

                this.BuildHotList();
            }

        }

        /// <summary>
        /// Create hot list command listView columns
        /// </summary>
        private void CreateCommandListViewHotListColumns()
        {
            commandListView.Columns.Clear();
            commandListView.Columns.Add(Properties.Resources.ColumnCommand);
            commandListView.Columns.Add(Properties.Resources.ColumnGroups);
            CommandListViewHotListColumnsResize();
        }

        private void CommandListViewHotListColumnsResize()
        {
            // Resize the columns
            commandListView.Columns[0].Width = commandListView.Width / 3 * 2 - 25;
            commandListView.Columns[1].Width = commandListView.Width / 3 - 25;
        }

        /// <summary>
        /// Create the command listView columns
        /// </summary>
        private void CreateCommandListViewColumns()
        {
            commandListView.Columns.Clear();
            commandListView.Columns.Add(Properties.Resources.ColumnCommand);
            CommandListViewColumnsResize();
        }

        private void CommandListViewColumnsResize()
        {
            // Resize the columns
            commandListView.Columns[0].Width = commandListView.Width - 25;
        }

        /// <summary>
        /// Builds the HotList
        /// </summary>
        private void BuildHotList()
        {
            if (Properties.Settings.Default.LastUsed == null)
            {
                Properties.Settings.Default.LastUsed = new System.Collections.Specialized.StringCollection();
            }

            if (!_connectedButtonTypeID.Equals(""))
            {
                BuildConnectedButtonTypeID();
            }

            // Load the Last Used Commands
            BuildLastUsedList();

            // Load Common Commands
            BuildCommonCommandsList();
        }

        /// <summary>
        /// Builds Connected Button Type ID for hotlist
        /// </summary>
        private void BuildConnectedButtonTypeID()
        {
            ListViewGroup lastUsedGroup = new ListViewGroup(Properties.Resources.ConnectedButtonType);
            this.commandListView.Groups.Add(lastUsedGroup);

            foreach (IPluginCommand ipc in _allCommands)
            {
                if (ipc.ConnectedButtonTypeIDs != null)
                {
                    foreach (string id in ipc.ConnectedButtonTypeIDs)
                    {
                        if (_connectedButtonTypeID.Equals(id))
                        {
                            string[] details = new String[] { ipc.Name, GetVisibleCommandGroups(ipc.ID), ipc.Description };
                            ListViewItem lvi = new ListViewItem(details);
                            lvi.Tag = ipc.ID;
                            this.commandListView.Items.Add(lvi);
                            lastUsedGroup.Items.Add(lvi);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds Common commands list for hotlist
        /// </summary>
        private void BuildCommonCommandsList()
        {
            ListViewGroup commonCommandGroup = new ListViewGroup(Properties.Resources.CommondCommans);
            this.commandListView.Groups.Add(commonCommandGroup);

            List<string> commonCommands = null;

            if (_buttonEdit)
            {
                commonCommands = GetCommonCommands();
            }
            else
            {
                commonCommands = this.GetCommonCommandsNotButtonEdit();
            }

            foreach (string commandID in commonCommands)
            {
                IPluginCommand ipc = this.GetCommand(commandID);

                if (ipc != null)
                {
                    string[] details = new String[] { ipc.Name, GetVisibleCommandGroups(ipc.ID), ipc.Description };
                    ListViewItem lvi = new ListViewItem(details);
                    lvi.Tag = ipc.ID;
                    this.commandListView.Items.Add(lvi);
                    commonCommandGroup.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Gets a List of common commands for Edit
        /// </summary>
        /// <returns></returns>
        private List<string> GetCommonCommandsNotButtonEdit()
        {
            // Add common commands here
            List<string> commonCommands = new List<string>();
            commonCommands.Add("{23D210D8-5F30-4ad3-AD30-51656DCCBAA4}"); //VIP Commands Tell
            commonCommands.Add("{AB78DF80-10DA-405c-93BB-6A7263E918CC}"); //Simple Commands NumberInitialize
            commonCommands.Add("{77352052-3D18-4963-8B70-0BD29793048F}"); //Simple Commands Delay

            return commonCommands;
        }

        /// <summary>
        /// Gets a List of common commands for Edit and Add
        /// </summary>
        /// <returns></returns>
        private List<string> GetCommonCommands()
        {
            // Add common commands here
            List<string> commonCommands = new List<string>();
            commonCommands.Add("{BE37193B-F793-4b0c-ADDD-36F4B2D53910}"); //Standard Commands Next Page
            commonCommands.Add("{621D0DF3-AB88-4a08-B1BE-D33B06A88C13}"); //Standard Commands First Page
            commonCommands.Add("{9FE2FDC2-00D4-4271-A0D4-1DB9F614702C}"); //Standard Commands Type
            commonCommands.Add("{23D210D8-5F30-4ad3-AD30-51656DCCBAA4}"); //VIP Commands Tell
            commonCommands.Add("{4121E384-ACB1-47c0-8F63-2459B9FC4955}"); //VIP Commands LowerCase

            return commonCommands;
        }


        /// <summary>
        /// Builds Last Used list for hotlist
        /// </summary>
        private void BuildLastUsedList()
        {

            // Create a group for the last used commands
            ListViewGroup lastUsedGroup = new ListViewGroup(Properties.Resources.RecentUsedCommands);
            this.commandListView.Groups.Add(lastUsedGroup);

            // Add the last used commands
            for (int i = Properties.Settings.Default.LastUsed.Count - 1; i >= 0; i--)
            {
                string commandID = (string)Properties.Settings.Default.LastUsed[i];

                IPluginCommand ipc = this.GetCommand(commandID);

                if (ipc != null)
                {
                    bool addCommand = false;
                    if (_buttonEdit)
                    {
                        addCommand = true;
                    }
                    else if (!_buttonEdit && !ipc.ButtonOnlyCommand)
                    {
                        addCommand = true;
                    }
                    if (addCommand)
                    {
                        string[] details = new String[] { ipc.Name, GetVisibleCommandGroups(ipc.ID), ipc.Description };
                        ListViewItem lvi = new ListViewItem(details);
                        lvi.Tag = ipc.ID;
                        this.commandListView.Items.Add(lvi);
                        lastUsedGroup.Items.Add(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// Evaluates the commands that are in the selected group
        /// </summary>
        private void GetAvailableCommands()
        {
            _availableCommands.Clear();

            // Get the commands that are in the selected group
            foreach (IPluginCommand c in _allVisibleCommands)
            {
                if (c.GroupName.Equals(_selectedCommandGroup))
                {
                    _availableCommands.Add(c);
                }
            }
        }

        /// <summary>
        /// Get the subgroups that have commands in them
        /// </summary>
        private void GetListViewSubGroups()
        {
            _subGroupList.Clear();
            // Get the subgroups that is needed
            foreach (IPluginCommand c in _availableCommands)
            {
                if (!IsInList(c.SubGroupName))
                {
                    if (!c.SubGroupName.Equals(""))
                    {

                        _subGroupList.Add(c.SubGroupName);
                    }
                    else
                    {
                        if (!IsInList(Properties.Resources.NoCommandSubGroup))
                        {
                            _subGroupList.Add(Properties.Resources.NoCommandSubGroup);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fill the SubGroup in the ListView
        /// </summary>
        private void FillListViewSubGroups()
        {
            // Add all the groups
            foreach (string s in _subGroupList)
            {
                ListViewGroup lvg = new ListViewGroup(s, HorizontalAlignment.Left);
                this.commandListView.Groups.Add(lvg);
            }
        }

        /// <summary>
        /// Checks if subGroup exists in SubGroupList
        /// </summary>
        /// <param name="t"></param>
        /// <returns></returns>
        private bool IsInList(string t)
        {
            foreach (string s in _subGroupList)
            {
                if (s.Equals(t))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Adds the commands to groups and sub groups
        /// </summary>
        private void AddCommandsToGroupsAndSubGroups()
        {
            commandListView.BeginUpdate();

            List<IPluginCommand> pc;

            foreach (ListViewGroup lg in commandListView.Groups)
            {


                if (lg.Header.Equals(Properties.Resources.NoCommandSubGroup))
                {
                    pc = _availableCommands.FindAll(delegate(IPluginCommand c) { return c.SubGroupName.Equals(""); });
                }
                else
                {
                    pc = _availableCommands.FindAll(delegate(IPluginCommand c) { return c.SubGroupName.Equals(lg.Header); });
                }

                foreach (IPluginCommand c in pc)
                {

                    string[] details = new String[] { c.Name, c.Description };
                    ListViewItem lvi = new ListViewItem(details);

                    this.commandListView.Items.Add(lvi);
                    lg.Items.Add(lvi);
                    lvi.Tag = c.ID;

                }
            }

            commandListView.EndUpdate();
        }


        /// <summary>
        /// Figures out the command groups
        /// </summary>
        private void RebuildCommandGroupsList()
        {
            _commandGroups.Clear();
            // Get the groups that are needed
            foreach (IPluginCommand c in _allVisibleCommands)
            {
                bool contians = false;
                foreach (string s in _commandGroups)
                {
                    if (s.Equals(c.GroupName))
                    {
                        contians = true;
                        break;
                    }
                }
                if (!contians)
                {
                    _commandGroups.Add(c.GroupName);
                }
            }
        }
        #endregion Command ListView




        /// <summary>
        /// Check if a plugin is selected
        /// </summary>
        /// <param name="pluginCommand"></param>
        /// <returns>bool</returns>
        private bool IsSelected(string pluginCommand)
        {
            foreach (string s in Properties.Settings.Default.SelectedPlugins)
            {
                if (s.Equals(pluginCommand))
                {
                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Get the name of the command with the command ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        private string GetCommandName(string id)
        {

            IPluginCommand ipc = this.GetCommand(id);

            if (ipc != null)
            {
                return ipc.Name;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Find the command with the ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns>IPluginCommand</returns>
        private IPluginCommand GetCommand(string id)
        {
            foreach (IPluginCommand c in _allCommands)
            {
                if (c.ID.Equals(id))
                {
                    return c;
                }
            }

            return null;
        }

        /// <summary>
        /// Get the details of a command from all the commands with the ID
        /// </summary>
        /// <param name="scriptCommand"></param>
        /// <returns></returns>
        private string GetCommandDetailsFromAllCommands(ScriptCommand scriptCommand)
        {
            IPluginCommand ipc = this.GetCommand(scriptCommand.ID);

            if (ipc != null)
            {
                return ipc.GetDetails(scriptCommand.CommandProperties);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Get all the command groups for a command with a command ID
        /// </summary>
        /// <param name="id">guid id</param>
        /// <returns></returns>
        private string GetVisibleCommandGroups(string id)
        {
            IPluginCommand ipc = this.GetCommand(id);

            if (ipc.SubGroupName.Equals(""))
            {
                return ipc.GroupName;
            }
            else
            {
                return ipc.GroupName;
            }
        }

        /// <summary>
        /// Get all the command groups for a command with a command ID
        /// </summary>
        /// <param name="id">guid id</param>
        /// <returns></returns>
        private string GetAllCommandGroups(string id)
        {
            IPluginCommand ipc = this.GetCommand(id);

            if (ipc.SubGroupName.Equals(""))
            {
                return ipc.GroupName;
            }
            else
            {
                return ipc.GroupName;
            }
        }


        /// <summary>
        /// Selects a command from the list in the listview
        /// </summary>
        /// <param name="indexToSelect"></param>
        private void SelectAddedCommand(int indexToSelect)
        {
            foreach (ListViewItem lvi in addedScriptCommandsListView.Items)
            {
                lvi.Selected = false;
            }

            if (indexToSelect >= 0 && indexToSelect < addedScriptCommandsListView.Items.Count)
            {
                addedScriptCommandsListView.Items[indexToSelect].Selected = true;
            }

        }

        #region Last Used Functions
        /// <summary>
        /// This method will update the Last Used list, and update the settings
        /// </summary>
        /// <param name="id"></param>
        private void UpDateLastUsedList(string id)
        {
            Insert(id);

            Properties.Settings.Default.Save();


            if (this._selectedCommandGroup.Equals(Properties.Resources.HotListName))
            {
                this.RebuildAvailableCommandsList();
            }
        }


        /// <summary>
        /// insert the id into the last used items list
        /// </summary>
        /// <param name="id"></param>
        private void Insert(string id)
        {
            int isInTheList = IsInLastUsedList(id);

            if (isInTheList != -1)
            {
                Promote(id, isInTheList);
            }
            else
            {
                if (Properties.Settings.Default.LastUsed.Count < 5)
                {
                    Properties.Settings.Default.LastUsed.Add(id);
                }
                else
                {
                    Properties.Settings.Default.LastUsed.Add(id);
                    Properties.Settings.Default.LastUsed.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// Checks to see if it is in the last used items
        /// </summary>
        /// <param name="id"></param>
        /// <returns>bool</returns>
        private int IsInLastUsedList(string id)
        {
            int i = 0;

            foreach (string s in Properties.Settings.Default.LastUsed)
            {
                if (s.Equals(id))
                    return i;

                i++;
            }

            return -1;
        }


        /// <summary>
        /// Promotes an item in the LastUsedList
        /// </summary>
        /// <param name="id"></param>
        /// <param name="i"></param>
        private void Promote(string id, int i)
        {

            Properties.Settings.Default.LastUsed.RemoveAt(i);
            Properties.Settings.Default.LastUsed.Add(id);
        }

        #endregion Last Used Functions

        #region Event Handlers

        private void EditScriptDialog_Load(object sender, System.EventArgs e)
        {
            this.SuspendLayout();

            Init();

            this.ResumeLayout();

            _loaded = true;


        }

        private void addCommandButton_Click(object sender, System.EventArgs e)
        {
            this.AddCommandToScript();
        }

        private bool AddCommandToScript()
        {
            ListView.SelectedListViewItemCollection items = this.commandListView.SelectedItems;

            if (items.Count > 0)
            {

                ListViewItem item = items[0];
                string id = (string)item.Tag;

                ScriptCommand sc = new ScriptCommand();

                sc.ID = id;

                IPluginCommand ipc = this.GetCommand(sc.ID);

                List<IProperty> props = new List<IProperty>(sc.CommandProperties);

                if (ipc != null)
                {
                    if (ipc.HasDialog)
                    {
                        if (!ipc.ShowDialog(props))
                        {
                            return false;
                        }
                        else
                        {
                            sc.CommandProperties = props;
                        }
                    }

                }


                bool addToEnd = true;
                int addTo = 0;
                if (addedScriptCommandsListView.SelectedItems.Count > 0)
                {

                    foreach (ListViewItem i in addedScriptCommandsListView.SelectedItems)
                    {
                        if (i.Index > addTo)
                        {
                            addTo = i.Index;
                        }
                    }



                    _addedScriptCommands.Insert(addTo + 1, sc);

                    addToEnd = false;

                }
                else
                {
                    _addedScriptCommands.Add(sc);
                }

                this.RebuildAddedScriptCommandsListView();

                if (addToEnd)
                {
                    this.SelectAddedCommand(this._addedScriptCommands.Count - 1);
                }
                else
                {
                    this.SelectAddedCommand(addTo + 1);
                }

                UpDateLastUsedList(id);
            }

            int selectedIndex = GetSelectedAddedCommand();

            if (selectedIndex >= 0)
            {
                this.addedScriptCommandsListView.Items[selectedIndex].EnsureVisible();
            }

            if (items.Count == 0)
            {
                _descriptionTextBox.Text = Properties.Resources.NoActionSelected;
            }

            return true;
        }

        private void removeCommandButton_Click(object sender, System.EventArgs e)
        {
            DeleteCommandFromScript();
            this.addedScriptCommandsListView.Focus();
        }


        private void DeleteCommandFromScript()
        {
            int i = 0;

            foreach (ListViewItem lvi in addedScriptCommandsListView.SelectedItems)
            {

                int j = lvi.Index;

                if (i < j)
                {
                    i = j;
                }

                this.addedScriptCommandsListView.Items.RemoveAt(j);
                this._addedScriptCommands.RemoveAt(j);
            }
            this.RebuildAddedScriptCommandsListView();

            if (i < this._addedScriptCommands.Count)
            {
                this.SelectAddedCommand(i);
            }
            else if (i > 0)
            {
                this.SelectAddedCommand(i - 1);
            }


            int selectedIndex = GetSelectedAddedCommand();

            if (selectedIndex >= 0)
            {
                this.addedScriptCommandsListView.SelectedItems[0].EnsureVisible();
            }
        }



        private int GetSelectedAddedCommand()
        {

            if (this.addedScriptCommandsListView.SelectedItems.Count > 0)
            {
                ListViewItem lvi = this.addedScriptCommandsListView.SelectedItems[0];

                return lvi.Index;
            }
            else
                return -1;
        }



        private void commandGroupTabControl_SelectedIndexChanged(object sender, System.EventArgs e)
        {

            if (this.commandGroupTabControl.SelectedIndex < 0)
            {
                return;
            }

            this._selectedCommandGroup = this.commandGroupTabControl.SelectedTab.Text;
            this._descriptionTextBox.Text = Properties.Resources.NoActionSelected;
            RebuildAvailableCommandsList();
        }

        private void addedScriptCommandsListView_DoubleClick(object sender, System.EventArgs e)
        {
            this.EditScriptCommand();
        }

        private void EditScriptCommand()
        {

            int index = GetSelectedAddedCommand();

            if (index >= 0 && index < this._addedScriptCommands.Count)
            {

                ScriptCommand sc = this._addedScriptCommands[index];

                IPluginCommand ipc = this.GetCommand(sc.ID);

                List<IProperty> props = new List<IProperty>(sc.CommandProperties);

                if (ipc != null)
                {
                    if (ipc.HasDialog)
                    {
                        if (ipc.ShowDialog(props))
                        {
                            sc.CommandProperties = props;
                            this.RebuildAddedScriptCommandsListView();
                            this.SelectAddedCommand(index);
                        }
                    }

                }
            }

            int selectedIndex = GetSelectedAddedCommand();

            if (selectedIndex >= 0)
            {
                this.addedScriptCommandsListView.Items[selectedIndex].EnsureVisible();
            }
        }


        private void settingsButton_Click(object sender, System.EventArgs e)
        {
            SelectPluginsDialog spd = new SelectPluginsDialog(_settingsPath);
            spd.PluginCollection = this._pluginCollection;

            DialogResult dr = spd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                this._descriptionTextBox.Text = Properties.Resources.NoActionSelected;
                this.Init();
            }
        }


        private void moveUpButton_Click(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<int> selectedIndexes = new List<int>();

            ListView.SelectedListViewItemCollection items = this.addedScriptCommandsListView.SelectedItems;

            if (items.Count > 0)
            {
                addedScriptCommandsListView.BeginUpdate();

                for (int i = 0; i < items.Count; i++)
                {
                    ListViewItem item = (ListViewItem)items[i].Clone();

                    if (this.addedScriptCommandsListView.Items.IndexOf(items[i]) > 0 && !selectedIndexes.Contains(this.addedScriptCommandsListView.Items.IndexOf(items[i]) - 1))
                    {

                        int newIndex = this.addedScriptCommandsListView.Items.IndexOf(items[i]) - 1;
                        int oldIndex = this.addedScriptCommandsListView.Items.IndexOf(items[i]);

                        ScriptCommand a = this._addedScriptCommands[oldIndex];
                        ScriptCommand b = this._addedScriptCommands[newIndex];

                        this._addedScriptCommands.RemoveAt(newIndex);
                        this._addedScriptCommands.Insert(newIndex, a);

                        this._addedScriptCommands.RemoveAt(oldIndex);
                        this._addedScriptCommands.Insert(oldIndex, b);

                        ListViewItem t = this.addedScriptCommandsListView.Items[newIndex];
                        ListViewItem u = this.addedScriptCommandsListView.Items[oldIndex];

                        this.addedScriptCommandsListView.Items.RemoveAt(newIndex);
                        this.addedScriptCommandsListView.Items.Insert(newIndex, t);

                        this.addedScriptCommandsListView.Items.RemoveAt(oldIndex);
                        this.addedScriptCommandsListView.Items.Insert(oldIndex, u);

                        selectedIndexes.Add(newIndex);

                    }
                    else
                    {
                        selectedIndexes.Add(this.addedScriptCommandsListView.Items.IndexOf(items[i]));
                    }
                }


                RebuildAddedScriptCommandsListView();

                foreach (int index in selectedIndexes)
                {
                    this.addedScriptCommandsListView.Items[index].Selected = true;
                }

                if (selectedIndexes.Count > 0)
                {
                    this.addedScriptCommandsListView.Items[selectedIndexes[selectedIndexes.Count - 1]].EnsureVisible();
                }

                addedScriptCommandsListView.EndUpdate();
            }

        }

        private void moveDownButton_Click(object sender, System.EventArgs e)
        {
            System.Collections.Generic.List<int> selectedIndexes = new List<int>();

            ListView.SelectedListViewItemCollection items = this.addedScriptCommandsListView.SelectedItems;

            if (items.Count > 0)
            {
                addedScriptCommandsListView.BeginUpdate();

                for (int i = items.Count - 1; i >= 0; i--)
                {
                    ListViewItem item = (ListViewItem)items[i].Clone();

                    if (this.addedScriptCommandsListView.Items.IndexOf(items[i]) < this.addedScriptCommandsListView.Items.Count - 1 && !selectedIndexes.Contains(this.addedScriptCommandsListView.Items.IndexOf(items[i]) + 1))
                    {

                        int newIndex = this.addedScriptCommandsListView.Items.IndexOf(items[i]) + 1;
                        int oldIndex = this.addedScriptCommandsListView.Items.IndexOf(items[i]);

                        ScriptCommand a = this._addedScriptCommands[oldIndex];
                        ScriptCommand b = this._addedScriptCommands[newIndex];

                        this._addedScriptCommands.RemoveAt(newIndex);
                        this._addedScriptCommands.Insert(newIndex, a);

                        this._addedScriptCommands.RemoveAt(oldIndex);
                        this._addedScriptCommands.Insert(oldIndex, b);

                        ListViewItem t = this.addedScriptCommandsListView.Items[newIndex];
                        ListViewItem u = this.addedScriptCommandsListView.Items[oldIndex];

                        this.addedScriptCommandsListView.Items.RemoveAt(newIndex);
                        this.addedScriptCommandsListView.Items.Insert(newIndex, t);

                        this.addedScriptCommandsListView.Items.RemoveAt(oldIndex);
                        this.addedScriptCommandsListView.Items.Insert(oldIndex, u);

                        selectedIndexes.Add(newIndex);
                    }
                    else
                    {
                        selectedIndexes.Add(this.addedScriptCommandsListView.Items.IndexOf(items[i]));
                    }
                }


                RebuildAddedScriptCommandsListView();

                foreach (int index in selectedIndexes)
                {
                    this.addedScriptCommandsListView.Items[index].Selected = true;
                }

                if (selectedIndexes.Count > 0)
                {
                    this.addedScriptCommandsListView.Items[selectedIndexes[selectedIndexes.Count - 1]].EnsureVisible();
                }

                addedScriptCommandsListView.EndUpdate();
            }


        }



        private void commandListView_DoubleClick(object sender, System.EventArgs e)
        {
            if (!_small)
            {
                this.AddCommandToScript();
            }
            else
            {
                ListView.SelectedListViewItemCollection items = this.commandListView.SelectedItems;

                if ((items.Count > 0) && AddCommandToScript())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }

        }

        private void button1_Click(object sender, System.EventArgs e)
        {
            EditScriptCommand();
        }

        private void addedScriptCommandsListView_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int index = GetSelectedAddedCommand();

            if (index != -1)
            {

                ScriptCommand sc = this._addedScriptCommands[index];

                IPluginCommand ipc = this.GetCommand(sc.ID);

                if (ipc != null && ipc.HasDialog && addedScriptCommandsListView.SelectedItems.Count == 1)
                {
                    this._editButton.Enabled = true;
                    this.removeCommandButton.Enabled = true;
                }
                else if (ipc != null && !ipc.HasDialog)
                {
                    this._editButton.Enabled = false;
                    this.removeCommandButton.Enabled = true;
                }
                else if (ipc == null)
                {

                    this.removeCommandButton.Enabled = true;
                    this._editButton.Enabled = false;
                }


            }
            else
            {
                this._editButton.Enabled = false;
                this.removeCommandButton.Enabled = false;
            }

        }

        private void EditScriptDialog_Resize(object sender, EventArgs e)
        {
            if (!_selectedCommandGroup.Equals(Properties.Resources.HotListName))
            {
                // Resize the columns
                CreateCommandListViewColumns();

            }
            else
            {
                CommandListViewHotListColumnsResize();
            }
            this.AddeScriptColumsResize();

            if (!_small)
            {
                StartupPositioningArgs.HasUserChangedSize = true;
            }
        }

        private int _heightDiffrence;
        private bool _loaded;

        private void _moreLessButton_Click(object sender, EventArgs e)
        {
            this.SetBigMode();
        }

        /// <summary>
        /// Set the View to Big Mode
        /// </summary>
        private void SetBigMode()
        {
            this.Height += _heightDiffrence;

            this._moreLessButton.Text = " << " + Properties.Resources.Less;

            this.FormBorderStyle = FormBorderStyle.Sizable;

            this.addCommandButton.Enabled = true;

            this.MinimumSize = new System.Drawing.Size(_minimumWidth, this.Height);

            this.settingsButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.settingsButton.Visible = true;

            this.addCommandButton.Visible = true;


            this._addPictureBox.Visible = true;


            this._okButton.Text = Properties.Resources.OK;




            _showAllCheck.Location = new System.Drawing.Point(settingsButton.Location.X + settingsButton.Width + 10, settingsButton.Location.Y + 5);
            _showAllCheck.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._moreLessButton.Enabled = false;

            if (_startupPositioningArgs.HasUserChangedSize)
            {
                this.Height = this._startupPositioningArgs.PreviousSize.Height;
            }

            _small = false;
        }

        private void commandListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection items = this.commandListView.SelectedItems;

            if (items.Count > 0)
            {

                ListViewItem item = items[0];
                string id = (string)item.Tag;

                IPluginCommand ipc = this.GetCommand(id);


                _descriptionTextBox.Text = ipc.Description;
            }
            else
            {
                _descriptionTextBox.Text = Properties.Resources.NoActionSelected;
            }


        }

        private void addedScriptCommandsListView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteCommandFromScript();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.C)
            {
                CopySelectedActions();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                PasteSelectedActions();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.X)
            {
                CopySelectedActions();
                DeleteCommandFromScript();
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.A)
            {
                SelectAll();
                e.Handled = true;
            }
        }

        private void CopySelectedActions()
        {

            if (this.addedScriptCommandsListView.SelectedItems.Count > 0)
            {
                _clipBoard.EmptyClipBoard();
                foreach (ListViewItem lvi in this.addedScriptCommandsListView.SelectedItems)
                {
                    int i = lvi.Index;

                    ScriptCommand sc = this._addedScriptCommands[i];

                    _clipBoard.AddAction(sc.ID);

                    int count = _addedScriptCommands[i].CommandProperties.Count;
                    for (int j = 0; j < count; j++)
                    {

                        IProperty prop = _addedScriptCommands[i].CommandProperties[j];

                        _clipBoard.AddParameter(prop.Name, prop.Value);
                    }
                }

            }
        }

        private void PasteSelectedActions()
        {
            int clipBoardCount = _clipBoard.ClipBoardCount;
            int addTo = 0;
            int lastAdded = 0;
            List<int> indexList = new List<int>();
            if (clipBoardCount > 0)
            {
                for (int n = 0; n < clipBoardCount; n++)
                {
                    ScriptCommand sc = new ScriptCommand();
                    sc.ID = _clipBoard.GetActionAt(n);

                    int actionParameterCount = _clipBoard.GetActionParameterCount(n);
                    for (int j = 0; j < actionParameterCount; j++)
                    {
                        PropertyClass tempProp = new PropertyClass();
                        tempProp.Name = _clipBoard.GetActionParameterName(n, j);
                        tempProp.Value = _clipBoard.GetActionParameterValue(n, j);
                        sc.CommandProperties.Add(tempProp);
                    }


                    if (this.addedScriptCommandsListView.SelectedItems.Count > 0)
                    {

                        foreach (ListViewItem i in addedScriptCommandsListView.SelectedItems)
                        {
                            if (i.Index > addTo)
                            {
                                addTo = i.Index;
                            }
                        }


                        _addedScriptCommands.Insert(addTo + 1 + n, sc);

                        lastAdded = addTo + 1 + n;
                    }
                    else
                    {
                        _addedScriptCommands.Add(sc);
                        addTo = _addedScriptCommands.Count - 1;
                        lastAdded = addTo;
                    }


                }

                this.RebuildAddedScriptCommandsListView();
                addedScriptCommandsListView.SelectedItems.Clear();
                addedScriptCommandsListView.Items[lastAdded].Selected = true;

                addedScriptCommandsListView.Items[lastAdded].EnsureVisible();
            }

        }


        private void SetFullOrSimpleView()
        {
            if (_level == 1)
            {
                _level = 2;
                _showAllCheck.Checked = true;
                Properties.Settings.Default.SimpleCommand = false;

            }
            else
            {
                _level = 1;

                _showAllCheck.Checked = false;

                Properties.Settings.Default.SimpleCommand = true;

            }
            Properties.Settings.Default.Save();

            Init();
        }


        private void _okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;

            if (_small)
            {
                ListView.SelectedListViewItemCollection items = this.commandListView.SelectedItems;

                if ((items.Count > 0) && AddCommandToScript())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {
                this.ValidateAndClose();
            }
        }

        private void ValidateAndClose()
        {

            ScriptValidator.ScriptValidateResult scriptValidateResult = ScriptValidator.ValidateScript(this._addedScriptCommands);
            if (scriptValidateResult == ScriptValidator.ScriptValidateResult.NO_ERROR)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (scriptValidateResult == ScriptValidator.ScriptValidateResult.UNBALANCED_IF)
            {
                UnbalancedScriptErrorDialog usd = new UnbalancedScriptErrorDialog();

                usd._errorMessageLable.Text = Properties.Resources.IFELSEIFENDIFError;
                usd.Text = Properties.Resources.ErrorDialogHeader;
                usd.ShowDialog();

            }
            else if (scriptValidateResult == ScriptValidator.ScriptValidateResult.UNBALANCED_RANDOM)
            {
                UnbalancedScriptErrorDialog usd = new UnbalancedScriptErrorDialog();

                usd._errorMessageLable.Text = Properties.Resources.RandomSTARTENDError;
                usd.Text = Properties.Resources.ErrorDialogHeader;
                usd.ShowDialog();

            }
            else if (scriptValidateResult == ScriptValidator.ScriptValidateResult.IF_WITHIN_RANDOM)
            {
                UnbalancedScriptErrorDialog usd = new UnbalancedScriptErrorDialog();

                usd._errorMessageLable.Text = Properties.Resources.IFWitinRandomError;
                usd.Text = Properties.Resources.ErrorDialogHeader;
                usd.ShowDialog();

            }

        }

        private void _showAllCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (!this._startUp)
            {
                SetFullOrSimpleView();
            }
        }


        private void cutMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedActions();
            DeleteCommandFromScript();
        }

        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            CopySelectedActions();
        }

        private void pasteMenuItem_Click(object sender, EventArgs e)
        {
            PasteSelectedActions();
        }

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteCommandFromScript();
        }

        private void selectAllMenuItem_Click(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void SelectAll()
        {
            foreach (ListViewItem lvi in addedScriptCommandsListView.Items)
            {
                lvi.Selected = true;
            }
        }

        private void CopyPasteMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this._clipBoard.ClipBoardCount == 0)
            {
                this.CopyPasteMenuStrip.Items[2].Enabled = false;
            }
            else
            {
                this.CopyPasteMenuStrip.Items[2].Enabled = true;
            }


            if (this.addedScriptCommandsListView.SelectedItems.Count == 0)
            {
                this.CopyPasteMenuStrip.Items[0].Enabled = false;
                this.CopyPasteMenuStrip.Items[1].Enabled = false;
                this.CopyPasteMenuStrip.Items[3].Enabled = false;
            }
            else
            {
                this.CopyPasteMenuStrip.Items[0].Enabled = true;
                this.CopyPasteMenuStrip.Items[1].Enabled = true;
                this.CopyPasteMenuStrip.Items[3].Enabled = true;
            }

            if (this.addedScriptCommandsListView.Items.Count == 0)
            {

                this.CopyPasteMenuStrip.Items[5].Enabled = false;
            }
            else
            {
                this.CopyPasteMenuStrip.Items[5].Enabled = true;
            }
        }

        private void EditScriptDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            _dispDoc = null;
            _clipBoard = null;

            // Set the StartupArgs
            _startupPositioningArgs.PreviousLocation = this.DesktopLocation;


            if (!_small)
            {
                StartupPositioningArgs.PreviousSize = this.Size;
            }
        }

        private void EditScriptDialog_LocationChanged(object sender, EventArgs e)
        {
            if (_loaded)
            {
                _startupPositioningArgs.HasUserChangedLocation = true;
            }
        }


        private ContextMenuStrip CopyPasteMenuStrip;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem pasteMenuItem;
        private ToolStripMenuItem cutMenuItem;
        private ToolStripMenuItem deleteMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem selectAllMenuItem;
        #endregion Event Handlers

    }
}
