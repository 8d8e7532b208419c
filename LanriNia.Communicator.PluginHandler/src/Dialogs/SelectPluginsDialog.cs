/*
 * Lists the loaded plugins that offer commands or button types, depending on the display mode, as
 * a checkable two-column list of plugin name and group names, and saves the checked plugin names
 * into the application settings. The constructor points the settings at the given folder and makes
 * sure a saved selection list exists. PluginCollection and DisplayMode must be set before the form
 * loads, because the Load handler reads both to fill the list. OK replaces the saved selection
 * with the checked names and saves it, while Cancel reloads the settings to drop unsaved changes.
 */
using LanriNia.Communicator.PluginHandler.Properties;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities.Forms;

namespace LanriNia.Communicator.PluginHandler.Dialogs
{
	/// <summary>
	/// Summary description for SelectPluginsDialog.
	/// </summary>
	public class SelectPluginsDialog : OKCancleDialog
	{
		/// <summary>
		/// Defaults to Commands, so a caller that never sets DisplayMode gets plugins listed by
		/// their commands and command groups.
		/// </summary>
		private DiaplayModes	_displayMode = DiaplayModes.Commands;
		private PluginCollection _pluginCollection;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox _descriptionTextBox;

		public SelectPluginsDialog(string settingsPath)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Set directory to save settings in.
      Properties.Settings.Default.SetDirectory(settingsPath);
			// IsInList and the OK handler enumerate and clear this collection, so a fresh empty
			// one is created when no selection was stored yet.
			if (Properties.Settings.Default.SelectedPlugins == null)
			{
        Properties.Settings.Default.SelectedPlugins = new StringCollection();
			}

			// Setup columns width
			listView1.Columns.Clear();
			listView1.Columns.Add(Resources.ColumnPluginName);
			listView1.Columns.Add(Resources.ColumnGroups);
			// Each column takes half the list width less 10 pixels; for a 400-pixel-wide list both
			// columns become 190 pixels.
			listView1.Columns[0].Width = listView1.Width/2 - 10;
			listView1.Columns[1].Width = listView1.Width/2 - 10;	
		}

		/// <summary>
		/// Plugincollection to enumerate currnet plugins loaded.
		/// </summary>
		public PluginCollection PluginCollection 
		{
			get {return _pluginCollection;}
			set {_pluginCollection = value;}
		}

		/// <summary>
		/// Which plugin type are we managing.
		/// </summary>
		public DiaplayModes DisplayMode
		{
			get{return _displayMode;}
			set{_displayMode = value;}
		}

		/// <summary>
		/// Get group names of the plugin.
		/// </summary>
		private string GetGroups(IPlugin p)
		{
			string groups;
			// Any mode other than Commands is treated as button types.
			if (_displayMode == DiaplayModes.Commands)
			{
				groups = GetGroupsCommands(p);
			}
			else
			{
				groups = GetGroupsButtonTypes(p);
			}
			return groups;
		}

		/// <summary>
		/// Get groups of ICommand
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private string GetGroupsCommands(IPlugin p)
		{
			// Builds a comma-separated list of distinct group names in first-seen order; commands
			// in groups "A", "B", "A" give "A, B", and a plugin with no commands gives an empty
			// string.
			ArrayList list = new ArrayList();
			string groups="";
			foreach(IPluginCommand c in p.Commands)
			{
				if (NotInList(c.GroupName, list))
				{
					if (groups.Equals(""))
					{
						groups += c.GroupName;
						list.Add(c.GroupName);
					}
					else
					{
						groups = groups + ", " + c.GroupName;
						list.Add(c.GroupName);
					}
				}
			}
			return groups;
		}

		/// <summary>
		/// Get groups of IButtonType
		/// </summary>
		/// <param name="p"></param>
		/// <returns></returns>
		private string GetGroupsButtonTypes(IPlugin p)
		{
			// Same rule as GetGroupsCommands, applied to the plugin's button types instead of its
			// commands.
			ArrayList list = new ArrayList();
			string groups="";
			foreach(IPluginButtonType c in p.ButtonTypes)
			{
				if (NotInList(c.GroupName, list))
				{
					if (groups.Equals(""))
					{
						groups += c.GroupName;
						list.Add(c.GroupName);
					}
					else
					{
						groups = groups + ", " + c.GroupName;
						list.Add(c.GroupName);
					}
				}
			}
			return groups;		
		}

		/// <summary>
		/// Linear, case-sensitive search that returns true when s is not yet present in list.
		/// </summary>
		private bool NotInList(string s, ArrayList list)
		{
			foreach(string dt in list)
			{
				if (dt.Equals(s))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True when the plugin name is among the saved selected names, compared case-sensitively;
		/// this sets each row's initial check state.
		/// </summary>
		private bool IsInList(string s)
		{
			foreach(string dt in Properties.Settings.Default.SelectedPlugins)
			{
				if (s.Equals(dt))
				{
					return true;
				}
			}
			return false;
		}

		private void SelectMainGroupsDialog_Load(object sender, System.EventArgs e)
		{

			// Only non-deprecated plugins with at least one item of the current mode's kind are
			// listed, so a plugin with button types but no commands is hidden in Commands mode.
			foreach(IPlugin p in PluginCollection.GetPlugins())
			{
				if (((this._displayMode == DiaplayModes.ButtonTypes) && (p.ButtonTypes.Count>0)) || 
					((this._displayMode == DiaplayModes.Commands) && (p.Commands.Count > 0)))
				{
					if (!p.IsDeprecated)
					{
						string[] arr = new string[]{p.Name, this.GetGroups(p)};
						ListViewItem newItem = new ListViewItem(arr);
						// The description is kept in Tag so the selection handler can show it
						// without looking the plugin up again.
						newItem.Tag = p.Description;
						newItem.Checked = IsInList(p.Name);
						listView1.Items.Add(newItem);
					}
				}
			}
		}

		private void _okButton_Click(object sender, System.EventArgs e)
		{
			// The saved selection is replaced, not merged: names of plugins not listed in this
			// dialog, such as deprecated ones or those of the other mode, are dropped as well.
			Properties.Settings.Default.SelectedPlugins.Clear();
			foreach(ListViewItem item in listView1.Items)
			{
				if (item.Checked)
				{
          // Item text is the first column, the plugin name, which is what IsInList compares
          // against on the next load.
          Properties.Settings.Default.SelectedPlugins.Add(item.Text);					
				}
			}
      Properties.Settings.Default.Save();
		}

		private void _cancelButton_Click(object sender, System.EventArgs e)
		{
      // Reload replaces the in-memory settings values with the stored ones, undoing changes not
      // yet saved.
      Properties.Settings.Default.Reload();
		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection col = listView1.SelectedItems;
			// The list allows only one selection, so the first selected item is the one described;
			// clearing the selection empties the description box.
			if( col.Count > 0 )
			{
				_descriptionTextBox.Text = (string)col[0].Tag;
			}
			else
			{
				_descriptionTextBox.Text = "";
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPluginsDialog));
      this.listView1 = new System.Windows.Forms.ListView();
      this.label1 = new System.Windows.Forms.Label();
      this._descriptionTextBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // _cancelButton
      // 
      resources.ApplyResources(this._cancelButton, "_cancelButton");
      this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
      // 
      // _okButton
      // 
      resources.ApplyResources(this._okButton, "_okButton");
      this._okButton.Click += new System.EventHandler(this._okButton_Click);
      // 
      // listView1
      // 
      this.listView1.CheckBoxes = true;
      this.listView1.FullRowSelect = true;
      this.listView1.HideSelection = false;
      resources.ApplyResources(this.listView1, "listView1");
      this.listView1.MultiSelect = false;
      this.listView1.Name = "listView1";
      this.listView1.UseCompatibleStateImageBehavior = false;
      this.listView1.View = System.Windows.Forms.View.Details;
      this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // _descriptionTextBox
      // 
      resources.ApplyResources(this._descriptionTextBox, "_descriptionTextBox");
      this._descriptionTextBox.Name = "_descriptionTextBox";
      this._descriptionTextBox.ReadOnly = true;
      // 
      // SelectPluginsDialog
      // 
      this.AcceptButton = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = null;
      this.Controls.Add(this._descriptionTextBox);
      this.Controls.Add(this.listView1);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "SelectPluginsDialog";
      this.Load += new System.EventHandler(this.SelectMainGroupsDialog_Load);
      this.Controls.SetChildIndex(this.label1, 0);
      this.Controls.SetChildIndex(this.listView1, 0);
      this.Controls.SetChildIndex(this._descriptionTextBox, 0);
      this.Controls.SetChildIndex(this._okButton, 0);
      this.Controls.SetChildIndex(this._cancelButton, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
	}
}
