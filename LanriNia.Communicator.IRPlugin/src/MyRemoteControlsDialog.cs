using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.IRPlugin.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.IRPlugin
{
	/// <summary>
	/// Dialog for managing remotes and their signals against a Configuration. Every change goes
	/// straight into the current _config instance. Remote and signal edits go through copies, so
	/// cancelling a sub-dialog leaves them unchanged.
	/// </summary>
	public class MyRemoteControlsDialog : LanriNia.Communicator.Utilities.Forms.OKCancleDialog
	{
		#region DesignerData

		private System.ComponentModel.IContainer components;

        private SplitContainer _splitContainer;
		private Button _testSignalButton;
		private Button _moveRemoteDownButton;
		private Button _moveSignalUpButton;
		private Button _moveRemoteUpButton;
		private Button _moveSignalDownButton;
		private Button _editSignalButton;
		private Button _deleteSignalButton;
		private Button _addSignalButton;
		private Button _editRemoteButton;
		private Button _deleteRemoteButton;
		private Button _addRemoteButton;
		private ListView _remoteList;
		private ColumnHeader remoteName;
		private ColumnHeader transceiver;
		
		private ListView _buttonList;			
		private ColumnHeader signalName;
		private ColumnHeader transmitCount;
		private ColumnHeader buttonData;
		private Button _advancedOptionsButton;
		private Button _exportButton;
		private Button _importButton;
		private Button _configureTransceivers;
		private ToolTip _toolTip;
        private Label _noRemotesLabel;
        private Label _noSignalsLabel;
        private LanriNia.Communicator.Utilities.Forms.LabelWithDivider _advancedOptionsLabel;
		#endregion

		/// <summary>
		/// The instance returned can change when the transceiver dialog is accepted, so it is only
		/// final after this dialog closes.
		/// </summary>
		public Configuration Config
		{
			get
			{
				return _config;
			}
		}

		// the configuration
		private Configuration _config = null;		
		
		// the current selected RemoteControl item
		private RemoteControl _selectedRemote = null;		
		/// <summary>
		/// -1 means no remote is selected. It is kept in step with _selectedRemote by
		/// _remoteList_SelectedIndexChanged.
		/// </summary>
		private int _selectedRemoteIndex = -1;
		
		// The current selected RemoteButton item
		private RemoteButton _selectedSignal = null;
		/// <summary>
		/// -1 means no signal is selected. It is kept in step with _selectedSignal by
		/// _buttonList_SelectedIndexChanged.
		/// </summary>
		private int _selectedSignalIndex = -1;		
		
		public MyRemoteControlsDialog(Configuration config)
		{
			// Required for Windows Form Designer support
			InitializeComponent();
			
			_config = config;
						
			// Connection attempts run synchronously on the UI thread, so the wait cursor covers
			// them. The resulting states drive the offline warnings in
			// MyRemoteControlsDialog_Shown and the test button.
			Cursor.Current = Cursors.WaitCursor;

			foreach( TransceiverUnit unit in _config.GetUnitListCopy() )
			{				
				if( unit != null )
				{
					unit.TryToConnect();
				}
			}
			
			Cursor.Current = Cursors.Default;
			
			// Filled after connecting, so the first remote selection and the signal list see the
			// current unit states.
			FillRemoteList();
		}
		
		private void FillRemoteList()
		{
			// remember which one was selected
			int selected = 0;
			// With no previous selection, the first remote is selected after the refill.
			if( _remoteList.SelectedIndices.Count > 0 )
			{
				selected = _remoteList.SelectedIndices[0];
			}

			// are any invalid?
			bool invalids = false;

			// clear the list
			_remoteList.Items.Clear();
			
			// add each RemoteControl
			int remoteCount = _config.GetRemoteCount();
			for( int i = 0; i < remoteCount; i++ )
			{
				// the the i'th one
				RemoteControl remote = _config.GetRemoteAtPos( i );
				
				// make the list item
				// name
				ListViewItem item = new ListViewItem( remote.RemoteName );
				
				// we're storing text in the subitems, so we don't want the
				// subitem styles to be used
				item.UseItemStyleForSubItems = false;

				// the unit associate to the remote
				TransceiverUnit unit = _config.GetUnitByName( remote.UnitName );
				
				// the unit associated to the remote
				ListViewItem.ListViewSubItem subitem = new ListViewItem.ListViewSubItem();				
				// No matching unit is found either because no unit name was set or because the
				// named unit is not in the configuration. Both cases are greyed out and make the
				// transceiver column visible.
				if( unit == null )
				{
					// was there a unit name set in the first place?
					if( remote.UnitName == null )
					{
						subitem.Text = IRResources.None;
					}
					else // ok, we have a unit name, but didn't find it in our list
					{
						subitem.Text = remote.ModelName + " " + IRResources.NotConfigured;
					}
					subitem.ForeColor = System.Drawing.Color.Gray;
					invalids = true;
				}
				else
				{					
					subitem.Text = unit.FriendlyName;
				}

				item.SubItems.Add( subitem );

				// add to the list
				_remoteList.Items.Add( item );				
            }

			// When the list ends up empty, no selection event fires, so the signal list is
			// refreshed directly below instead of through _remoteList_SelectedIndexChanged.
			_remoteList.SelectedItems.Clear();

			if( _remoteList.Items.Count == 0 )
			{
				_deleteRemoteButton.Enabled = false;
				_editRemoteButton.Enabled = false;
				_moveRemoteDownButton.Enabled = false;
				_moveRemoteUpButton.Enabled = false;
				_exportButton.Enabled = false;

                _addSignalButton.Enabled = false;
                _deleteSignalButton.Enabled = false;
                _editSignalButton.Enabled = false;
                _moveSignalDownButton.Enabled = false;
                _moveSignalUpButton.Enabled = false;
                _testSignalButton.Enabled = false;
				
				_noRemotesLabel.Visible = true;
                _noSignalsLabel.Visible = false;

				FillButtonList();
			}
			else
			{
				// Keeps the same position and clamps it to the new count. After deleting the last
				// of five remotes (index 4), four remain and index 3 gets selected. Selecting
				// fires SelectedIndexChanged, which sets _selectedRemote and refills the signal
				// list.
				int select = Math.Min( _remoteList.Items.Count - 1, selected );
				_remoteList.Items[ select ].Selected = true;					
				_remoteList.Items[ select ].EnsureVisible();
				
				_noRemotesLabel.Visible = false;
			}

			// size the columns approprately

			// get the full size of the client rect
			int totalWidth = _remoteList.ClientRectangle.Width;

			// if nothing wasn't configured, and nothing is set to something else
			// (i.e. nothing is stll set to default)
			if( !invalids && _config.GetUnitCount() <= 1 )
			{
				// set the only width to the full width
				_remoteList.Columns[0].Width = totalWidth;
				_remoteList.Columns[1].Width = 0;
			}
			else
			{
				// what that full width is
				int firstWidth = (int)(totalWidth * 0.55);
				
				_remoteList.Columns[0].Width = firstWidth;
				_remoteList.Columns[1].Width = totalWidth - firstWidth;
			}
		}
		
		private void FillButtonList()
		{
			// remember the one that was selected
			int selected = 0;
			// With no previous selection, the first signal is selected after the refill.
			if( _buttonList.SelectedIndices.Count > 0 )
			{
				selected = _buttonList.SelectedIndices[0];
			}

			// clear the list
			_buttonList.Items.Clear();
			
			// disable these, since we don't know which (if any) is selected
			// when the list changes
			_deleteSignalButton.Enabled = false;
			_editSignalButton.Enabled = false;
			_moveSignalDownButton.Enabled = false;
			_moveSignalUpButton.Enabled = false;
			_testSignalButton.Enabled = false;

			// if nothing is selected in the remote list
			if( _selectedRemote == null )
			{
				_addSignalButton.Enabled = false;

				// Without a remote there is no signal list to describe, so the empty-list label
				// stays hidden.
				_noSignalsLabel.Visible = false;
				
				// do nothing more
				return;
			}
			
			// something must be selected to get here
			_addSignalButton.Enabled = true;

			// go through each button in the RemoteControl
			int buttonCount = _selectedRemote.ButtonCount;
			for( int i = 0; i < buttonCount; i++ )
			{
				// get the current RemoteButton
				RemoteButton button = _selectedRemote.GetAt( i );
				
				// make the list view item
				ListViewItem item = new ListViewItem( button.Name );
				
				// we're using text in the subitems, so we don't want the main row's style
				// to be used for all items
				item.UseItemStyleForSubItems = false;
				
				// add the transmit repeat count
			    System.Windows.Forms.ListViewItem.ListViewSubItem subItem = new System.Windows.Forms.ListViewItem.ListViewSubItem();
				subItem.Text = new NumTransmitItem( button.RepeatCount ).ToString();
				item.SubItems.Add( subItem );
				
				// is there any data? 
				subItem = new ListViewItem.ListViewSubItem();
				if( button.IRData != null && button.IRData.Values.Count > 0 )
				{
					// is there a currently selected unit that matches the selected remote?
					TransceiverUnit unit = _config.FindBestUnitForRemote( _selectedRemote );
					// With no unit available there is nothing to compare against, so any stored
					// data counts as OK. Only a unit whose model ID differs from the data's model
					// ID marks it as the wrong format.
					if( unit == null || unit.Model.ModelInformation.ModelID == button.IRData.ModelID )
					{
						// we're good to go
						subItem.Text = IRResources.OK;
					}
					else
					{
                        //  unit data not matching remote data
						subItem.Text = "(" + IRResources.WrongDataFormat + ")"; 
						subItem.ForeColor = System.Drawing.Color.Gray;
					}
                }
				else
				{
                    // no signal data available
					subItem.Text = "(" + IRResources.NoData + ")";
					subItem.ForeColor = System.Drawing.Color.Gray;
				}				
				item.SubItems.Add( subItem );

				// add it to the list
				_buttonList.Items.Add( item );
			}			

			// if there's items in the list now, then select one
			if( _buttonList.Items.Count > 0 )
			{
				// Keeps the previous position, clamped to the new count. After deleting the only
				// signal at index 0, nothing is selected and the empty label shows instead.
				int select = Math.Min( _buttonList.Items.Count - 1, selected );
				_buttonList.Items[ select ].Selected = true;
				_buttonList.Items[ select ].EnsureVisible();

				_noSignalsLabel.Visible = false;
			}
			else
			{
				_noSignalsLabel.Visible = true;
			}
		}
		
		/// <summary>
		/// Keeps _selectedRemote and _selectedRemoteIndex in step with the list. Every remote and
		/// signal handler relies on these fields rather than reading the list itself.
		/// </summary>
		private void _remoteList_SelectedIndexChanged(object sender, EventArgs e)
		{
			if( _remoteList.SelectedIndices.Count > 0 )
			{
				_selectedRemoteIndex = _remoteList.SelectedIndices[0];
				_selectedRemote = _config.GetRemoteAtPos( _selectedRemoteIndex );
				_deleteRemoteButton.Enabled = true;
				_editRemoteButton.Enabled = true;				
				_exportButton.Enabled = true;
            

				// the buttton to move the remote up or down is only enabled 
				// if there's more than one remote in the list
				if( _remoteList.Items.Count >= 2 )
				{
					_moveRemoteDownButton.Enabled = true;
					_moveRemoteUpButton.Enabled = true;
				}
				else
				{
					_moveRemoteDownButton.Enabled = false;
					_moveRemoteUpButton.Enabled = false;
				}
			}
			else
			{
				_selectedRemoteIndex = -1;
				_selectedRemote = null;
				_deleteRemoteButton.Enabled = false;
				_editRemoteButton.Enabled = false;				
				_exportButton.Enabled = false;
				_moveRemoteDownButton.Enabled = false;
				_moveRemoteUpButton.Enabled = false;
			}
        
			FillButtonList();
		}
		
		private void _buttonList_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A signal can only be resolved through the selected remote, so a button selection
			// without a remote is treated as no selection.
			if( _buttonList.SelectedIndices.Count > 0 && _selectedRemote != null )
			{				
				_selectedSignalIndex = _buttonList.SelectedIndices[0];
				_selectedSignal = _selectedRemote.GetAt( _selectedSignalIndex );
				
				_deleteSignalButton.Enabled = true;
				_editSignalButton.Enabled = true;
				
				TransceiverUnit unit = _config.FindBestUnitForRemote( _selectedRemote );
				// The test button reflects the connection state at the moment of selection. The
				// click handler still calls TryToConnect before sending.
				if (unit != null && 
					unit.State == TransceiverState.EnabledAndConnected)
				{
					_testSignalButton.Enabled = true;
				}
				else
				{
					_testSignalButton.Enabled = false;
				}

				// the moves are enabled only if there's more than one button in the list
				if( _buttonList.Items.Count >= 2 )
				{
					_moveSignalDownButton.Enabled = true;
					_moveSignalUpButton.Enabled = true;
				}
				else
				{
					_moveSignalDownButton.Enabled = false;
					_moveSignalUpButton.Enabled = false;
				}
			}
			else
			{
				_selectedSignalIndex = -1;
				_selectedSignal = null;

				_editSignalButton.Enabled = false;
				_deleteSignalButton.Enabled = false;
				_moveSignalDownButton.Enabled = false;
				_moveSignalUpButton.Enabled = false;
				_testSignalButton.Enabled = false;
			}
		}

		private void _addRemoteButton_Click(object sender, EventArgs e)
		{
			RemoteControl remote = new RemoteControl();
			remote.RemoteName = "";

			AddEditRemoteDialog dialog = new AddEditRemoteDialog( remote, _config );
			if( dialog.ShowDialog() == DialogResult.OK )
			{
				// add it to the config
				_config.AddRemote( remote );
				
				// repaint the list
				FillRemoteList();
				
				// select the last one, which is the one just added
				SelectRemoteAtIndex( _remoteList.Items.Count - 1 );
			}
		}
		
		private void _deleteRemoteButton_Click(object sender, EventArgs e)
		{
			// The confirmation and the removal both depend on a remote being selected. The index
			// removed is the one recorded by the selection event.
			if( _selectedRemote == null )
			{
				return;
			}
			
			// are we sure?
			if( CommunicatorMessageBox.Show( IRResources.PluginName, IRResources.ConfirmDeleteRemote, VsMsgBoxType.vsMsgButtonYesNo, VsMsgBoxIcon.vsMsgIconQuestion) == VsMsgBoxResult.vsMsgResultYes )
			{
				// remove it
				_config.RemoveRemoteAt( _selectedRemoteIndex );
				
				// unselect it
				_selectedRemoteIndex = -1;
				_selectedRemote = null;
				
				// refresh the list
				FillRemoteList();
			}
		}
		
		private void _editRemoteButton_Click(object sender, EventArgs e)
		{
			OpenRemoteForEdit();
		}

		private void OpenRemoteForEdit()
		{
			if( _selectedRemote != null )
			{
				// The dialog edits a copy, so cancelling leaves the stored remote unchanged. Only
				// OK writes the copy back at the same index.
				RemoteControl copy = new RemoteControl( _selectedRemote );

				AddEditRemoteDialog dialog = new AddEditRemoteDialog( copy, _config );
				if( dialog.ShowDialog() == DialogResult.OK )
				{
					// update the one we changed
					_config.UpdateRemoteAt( _selectedRemoteIndex, copy );
										
					// refresh the list
					FillRemoteList();
				}
			}
		}
		
		private void _moveRemoteUpButton_Click(object sender, EventArgs e)
		{
			// Captured before the refill because FillRemoteList reselects by position, which fires
			// _remoteList_SelectedIndexChanged and overwrites _selectedRemoteIndex with the old
			// position, which now holds a different remote. For example, moving index 2 up selects
			// 1 afterwards.
			int selectedIndex = _selectedRemoteIndex;
			
			// if the move is successful
			if( _config.MoveRemoteUp( _selectedRemoteIndex ) )
			{
				// refill the list
				FillRemoteList();

				// select the one before
				SelectRemoteAtIndex( selectedIndex - 1 );
			}
		}
		
		private void _moveRemoteDownButton_Click(object sender, EventArgs e)
		{
			// Captured before the refill for the same reason as the move-up handler. The selection
			// event during FillRemoteList would otherwise leave the index pointing at the old
			// slot.
			int selectedIndex = _selectedRemoteIndex;
			
			// if the move is successful
			if( _config.MoveRemoteDown( selectedIndex ) )
			{
				// refill the list
				FillRemoteList();
				
				// select the one after
				SelectRemoteAtIndex( selectedIndex + 1 );
			}
		}
		
		private void _addSignalButton_Click(object sender, EventArgs e)
		{
			// do nothing if no remote control is selected
			if( _selectedRemote == null )
			{
				return;
			}
			
			// A new signal starts with no name, no data and a repeat count of 3.
			RemoteButton button = new RemoteButton( "", null, null, 3 );
			AddEditSignalDialog dialog = new AddEditSignalDialog( button, _selectedRemote, _config.FindBestUnitForRemote( _selectedRemote ) );
			if( dialog.ShowDialog() == DialogResult.OK )
			{
				// add it
				_selectedRemote.AddButton( dialog.Button );
				
				// refresh the list
				FillButtonList();
				
				// select it
				SelectButtonAtIndex( _buttonList.Items.Count - 1 );
			}
		}
		
		private void _deleteSignalButton_Click(object sender, EventArgs e)
		{
			if( _selectedRemote == null || _selectedSignal == null )
			{
				return;
			}
			
			// make sure they want to  delete
			if( CommunicatorMessageBox.Show( IRResources.PluginName, IRResources.ConfirmDeleteButton, VsMsgBoxType.vsMsgButtonYesNo, VsMsgBoxIcon.vsMsgIconQuestion ) == VsMsgBoxResult.vsMsgResultYes )
			{
				// remove it
				_selectedRemote.RemoveAt( _selectedSignalIndex );
				
				// refill the list
				FillButtonList();
			}
		}
		
		private void _editSignalButton_Click(object sender, EventArgs e)
		{
			OpenSignalForEdit();
		}

		private void OpenSignalForEdit()
		{
			if( _selectedRemote == null || _selectedSignal == null )
			{
				return;
			}
			
			// The dialog edits a copy. The result stored is dialog.Button, which is not
			// necessarily the same object as copy.
			RemoteButton copy = new RemoteButton( _selectedSignal );
			AddEditSignalDialog dialog = new AddEditSignalDialog( copy, _selectedRemote, _config.FindBestUnitForRemote( _selectedRemote ) );
			if( dialog.ShowDialog() == DialogResult.OK )
			{
				// update it
				_selectedRemote.UpdateAt( _selectedSignalIndex, dialog.Button );
				
				// refill the list
				FillButtonList();
			}
		}
		
		private void _moveSignalUpButton_Click(object sender, EventArgs e)
		{
			// ignore if no remote is selected
			if( _selectedRemote == null )
			{
				return;
			}
			
			// get the currently selected index, we shouldn't need to depend
			// on _selectedSignalIndex since we know a signal is selected because we're clicking this
			int selectedIndex = GetSelectedButtonIndex();
						
			// move it
			if( _selectedRemote.MoveButtonUp( selectedIndex ) )
			{
				// refresh the list
				FillButtonList();
				
				// select the one before
				SelectButtonAtIndex( selectedIndex - 1 );
			}
		}
		
		private void _moveSignalDownButton_Click(object sender, EventArgs e)
		{
			// ignore if no remote is selected
			if( _selectedRemote == null )
			{
				return;
			}
			
			// get the currently selected index, we shouldn't need to depend
			// on _selectedSignalIndex since we know a signal is selected because we're clicking this
			int selectedIndex = GetSelectedButtonIndex();
						
			// move it
			if( _selectedRemote.MoveButtonDown( selectedIndex ) )
			{
				// refill the list
				FillButtonList();
				
				// select the one after
				SelectButtonAtIndex( selectedIndex + 1 );
			}
		}
				
		private void _testSignalButton_Click(object sender, EventArgs e)
		{
			// try sending the currently selected signal			
			if( _selectedSignal != null && _selectedRemote != null )
			{
				TransceiverUnit unit = _config.FindBestUnitForRemote( _selectedRemote );
				// A connection is attempted again here because the unit may have dropped since the
				// button was enabled. Nothing is sent if the unit, its model, or the connection is
				// missing.
				if( unit != null && unit.Model != null && unit.TryToConnect() )
				{
					_selectedSignal.TestSignal( unit.Model );
				}
			}
		}
				
		private void _configureTransceivers_Click(object sender, EventArgs e)
		{
			OpenConfigureTransceiversDialog();			
		}
		
		/// <summary>
		/// Selects the RemoteControl at the index, does nothing if index is out of bounds
		/// </summary>
		/// <param name="index">index of RemoteControl</param>
		private void SelectRemoteAtIndex( int index )
		{
			// Out-of-range indexes are ignored, so callers can pass selectedIndex - 1 or
			// Items.Count - 1 without checking for an empty list.
			if( index >= 0 && index < _remoteList.Items.Count )
			{
				_remoteList.Items[index].Selected = true;
				_remoteList.Items[index].EnsureVisible();
			}
		}
		
		/// <summary>
		/// Return hte currently selected RemoteButton index, or -1 if nothing is selected
		/// </summary>
		/// <returns></returns>
		private int GetSelectedButtonIndex()
		{
			// get the currently selected index
			if( _buttonList.SelectedIndices.Count > 0 )
			{
				return _buttonList.SelectedIndices[0];
			}

			return -1;
		}

		/// <summary>
		/// Selects the ListViewItem (RemoteButton) at the specified index, does nothing if the index is out of bounds
		/// </summary>
		/// <param name="index"></param>
		private void SelectButtonAtIndex( int index )
		{
			// Out-of-range indexes are ignored, so a -1 or one-past-the-end index from a move does
			// nothing.
			if( index >= 0 && index < _buttonList.Items.Count )
			{
				_buttonList.Items[index].Selected = true;
				_buttonList.Items[index].EnsureVisible();
			}
		}
		
		private void _exportButton_Click(object sender, EventArgs e)
		{
			if( _selectedRemote != null )
			{
				SaveFileDialog dialog = new SaveFileDialog();
				dialog.AddExtension = true;
				// The extension constant serves as both the filter's display text and its pattern.
				dialog.Filter = "*." + LanriNia.Communicator.IRPlugin.RemoteControl.REMOTE_CONTROL_FILE_EXTENSION + "|*." + LanriNia.Communicator.IRPlugin.RemoteControl.REMOTE_CONTROL_FILE_EXTENSION;
				// AddExtension appends this when the user types a name without one.
				dialog.DefaultExt = "xml";

				if( dialog.ShowDialog() == DialogResult.OK )
				{
					// The file name is set on a copy so that exporting does not change the file
					// name of the remote held in the configuration.
					RemoteControl copy = new RemoteControl( _selectedRemote );
					copy.RemoteFileName = System.IO.Path.GetFileName( dialog.FileName );
					copy.Save( System.IO.Path.GetDirectoryName( dialog.FileName ) );
				}
			}
		}
		
		private void _importButton_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = IRResources.FilterNew + "*." + LanriNia.Communicator.IRPlugin.RemoteControl.REMOTE_CONTROL_FILE_EXTENSION + "|*." + LanriNia.Communicator.IRPlugin.RemoteControl.REMOTE_CONTROL_FILE_EXTENSION;
			// Several files can be imported at once. Each file is loaded and reported
			// independently.
			dialog.Multiselect = true;

			if( dialog.ShowDialog() == DialogResult.OK )
			{
				foreach( string filename in dialog.FileNames )
				{
					LanriNia.Communicator.IRPlugin.RemoteControl remote = null;
					// The extension check is an exact, case-sensitive string comparison. A file
					// whose extension differs only in case is reported as not loadable.
					if( System.IO.Path.GetExtension( filename ) == "." + LanriNia.Communicator.IRPlugin.RemoteControl.REMOTE_CONTROL_FILE_EXTENSION )
					{
						// try to load it
						try
						{
							remote = new LanriNia.Communicator.IRPlugin.RemoteControl( System.IO.Path.GetDirectoryName( filename ), System.IO.Path.GetFileName( filename ) );
						}
						catch
						{}
					}

					// if it couldn't load at all then popup let user know the file could not be loaded
					if( remote == null )
					{
						CommunicatorMessageBox.Show( IRResources.PluginName, IRResources.ErrorWhenLoadingRemote, VsMsgBoxType.vsMsgButtonOK, VsMsgBoxIcon.vsMsgIconError );
					}
					else
					{
						// fix the filename for next time
						remote.RemoteFileName = null;

						// add it to the list
						_config.AddRemote( remote );
					}
				}

				// fix the unit names
				_config.BindRemotesToUnits();

				// refresh the list
				FillRemoteList();
			}
		}

		private void _advancedOptionsButton_Click(object sender, EventArgs e)
		{
            ToggleAdvancedOptionsPanelVisible();
		}

        private void ToggleAdvancedOptionsPanelVisible()
        {
            // The form shrinks by the panel's height while it is still measurable, before it
            // collapses. When expanding, the panel is uncollapsed first, so its height is known
            // before the form grows.
            if (!_splitContainer.Panel2Collapsed)
            {
                // collapse it by ...
                // subtract the panel height from the form height
                Height -= _splitContainer.Panel2.Height;

                _advancedOptionsButton.Text = "+";
                _advancedOptionsLabel.Text = IRResources.AdvancedOptionsShow;
                _splitContainer.Panel2Collapsed = true;
            }
            else
            {
                _splitContainer.Panel2Collapsed = false;
                _advancedOptionsButton.Text = "-";
                _advancedOptionsLabel.Text = IRResources.AdvancedOptionsHide;

                // add the panel height back into the form height
                Height += _splitContainer.Panel2.Height;
            }

            // move the ok and cancel buttons to the front
            _okButton.BringToFront();
            _cancelButton.BringToFront();
        }

		private void OpenConfigureTransceiversDialog()
		{
			// make a copy of the config to send in
			IRTransceiversDialog dialog = new IRTransceiversDialog( new Configuration( _config ) );
			// show the dialog
			if( dialog.ShowDialog() == DialogResult.OK )
			{
				//use the new config
				_config = dialog.Config;
				// The remotes' unit bindings are refreshed against the replaced configuration
				// before the list shows them.
				_config.BindRemotesToUnits();

				FillRemoteList();
			}			
			else
			{
				// cancelled, disconnect any new unit connections
				dialog.Config.DisconnectAllUnits();
			}
		}

		private void MyRemoteControlsDialog_Shown(object sender, EventArgs e)
		{
			// This runs once on first show and flips the advanced panel from the state it starts
			// in.
			ToggleAdvancedOptionsPanelVisible();

			// check to make sure some unit is online
			if (_config.GetUnitCount() == 0)
			{
				if(MessageBox.Show(IRResources.MessageNoTransceiverConfigured, IRResources.TitleConfigureIRTransceiver, MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					OpenConfigureTransceiversDialog();
				}
			}
			else
			{
				// find number of units that are connected, and number that
				// are not connected
				int offlineCount = 0;
				int connectedCount = 0;
				var list = _config.GetUnitListCopy();
				foreach (TransceiverUnit trans in list)
				{
					// Counts come from the connection attempts made in the constructor. Any state
					// other than CONNECTED counts as offline.
					if( trans.State == TransceiverState.EnabledAndConnected) connectedCount ++;
						else						     offlineCount ++;
				}

                // is any unit offline?
				if (offlineCount > 0)
				{
					// if only one is offline and 0 are online, display this message
					if (offlineCount == 1 && connectedCount == 0)
					{
						if(MessageBox.Show(IRResources.MessageOnlyTransceiverOffline, IRResources.TitleConfigureIRTransceiver, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							OpenConfigureTransceiversDialog();
						}
					}
					else // display this message
					{
						if(MessageBox.Show(IRResources.MessageMultipleTransceiversOffline, IRResources.TitleConfigureIRTransceiver, MessageBoxButtons.YesNo) == DialogResult.Yes)
						{
							OpenConfigureTransceiversDialog();
						}
					}
				}
			}
		}

		private void _remoteList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenRemoteForEdit();
		}

		private void _buttonList_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			OpenSignalForEdit();
		}

		private void _advancedOptionsLabel_Click(object sender, EventArgs e)
		{
			ToggleAdvancedOptionsPanelVisible();
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyRemoteControlsDialog));
			this._splitContainer = new System.Windows.Forms.SplitContainer();
            this._advancedOptionsLabel = new LanriNia.Communicator.Utilities.Forms.LabelWithDivider();
            this._noRemotesLabel = new System.Windows.Forms.Label();
            this._noSignalsLabel = new System.Windows.Forms.Label();
			this._testSignalButton = new System.Windows.Forms.Button();
			this._moveRemoteDownButton = new System.Windows.Forms.Button();
			this._advancedOptionsButton = new System.Windows.Forms.Button();
			this._moveSignalUpButton = new System.Windows.Forms.Button();
			this._moveRemoteUpButton = new System.Windows.Forms.Button();
			this._moveSignalDownButton = new System.Windows.Forms.Button();
			this._editSignalButton = new System.Windows.Forms.Button();
			this._deleteSignalButton = new System.Windows.Forms.Button();
			this._addSignalButton = new System.Windows.Forms.Button();
			this._editRemoteButton = new System.Windows.Forms.Button();
			this._deleteRemoteButton = new System.Windows.Forms.Button();
			this._addRemoteButton = new System.Windows.Forms.Button();
			this._remoteList = new System.Windows.Forms.ListView();
			this.remoteName = new System.Windows.Forms.ColumnHeader();
			this.transceiver = new System.Windows.Forms.ColumnHeader();
			this._buttonList = new System.Windows.Forms.ListView();
			this.signalName = new System.Windows.Forms.ColumnHeader();
			this.transmitCount = new System.Windows.Forms.ColumnHeader();
			this.buttonData = new System.Windows.Forms.ColumnHeader();
			this._exportButton = new System.Windows.Forms.Button();
			this._importButton = new System.Windows.Forms.Button();
			this._configureTransceivers = new System.Windows.Forms.Button();
			this._toolTip = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).BeginInit();
			this._splitContainer.Panel1.SuspendLayout();
			this._splitContainer.Panel2.SuspendLayout();
			this._splitContainer.SuspendLayout();
			this.SuspendLayout();
			//
			// _cancelButton
			//
			resources.ApplyResources(this._cancelButton, "_cancelButton");
			//
			// _okButton
			//
			resources.ApplyResources(this._okButton, "_okButton");
			//
			// _splitContainer
			//
			resources.ApplyResources(this._splitContainer, "_splitContainer");
			this._splitContainer.Name = "_splitContainer";
			//
			// _splitContainer.Panel1
			//
			this._splitContainer.Panel1.Controls.Add(this._advancedOptionsLabel);
            this._splitContainer.Panel1.Controls.Add(this._noRemotesLabel);
            this._splitContainer.Panel1.Controls.Add(this._noSignalsLabel);
			this._splitContainer.Panel1.Controls.Add(this._testSignalButton);
			this._splitContainer.Panel1.Controls.Add(this._moveRemoteDownButton);
			this._splitContainer.Panel1.Controls.Add(this._advancedOptionsButton);
			this._splitContainer.Panel1.Controls.Add(this._moveSignalUpButton);
			this._splitContainer.Panel1.Controls.Add(this._moveRemoteUpButton);
			this._splitContainer.Panel1.Controls.Add(this._moveSignalDownButton);
			this._splitContainer.Panel1.Controls.Add(this._editSignalButton);
			this._splitContainer.Panel1.Controls.Add(this._deleteSignalButton);
			this._splitContainer.Panel1.Controls.Add(this._addSignalButton);
			this._splitContainer.Panel1.Controls.Add(this._editRemoteButton);
			this._splitContainer.Panel1.Controls.Add(this._deleteRemoteButton);
			this._splitContainer.Panel1.Controls.Add(this._addRemoteButton);
			this._splitContainer.Panel1.Controls.Add(this._remoteList);
			this._splitContainer.Panel1.Controls.Add(this._buttonList);
			//
			// _splitContainer.Panel2
			//
			this._splitContainer.Panel2.Controls.Add(this._exportButton);
			this._splitContainer.Panel2.Controls.Add(this._importButton);
			this._splitContainer.Panel2.Controls.Add(this._configureTransceivers);
			//
			// _advancedOptionsLabel
			//
			this._advancedOptionsLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this._advancedOptionsLabel.Gap = 10;
			resources.ApplyResources(this._advancedOptionsLabel, "_advancedOptionsLabel");
			this._advancedOptionsLabel.Name = "_advancedOptionsLabel";
			this._advancedOptionsLabel.Click += new System.EventHandler(this._advancedOptionsLabel_Click);
			//
			// _noRemotesLabel
			//
			resources.ApplyResources(this._noRemotesLabel, "_noRemotesLabel");
			this._noRemotesLabel.BackColor = System.Drawing.SystemColors.Window;
			this._noRemotesLabel.Name = "_noRemotesLabel";
            //
            // _noSignalsLabel
            //
            resources.ApplyResources(this._noSignalsLabel, "_noSignalsLabel");
            this._noSignalsLabel.BackColor = System.Drawing.SystemColors.Window;
            this._noSignalsLabel.Name = "_noSignalsLabel";
			//
			// _testSignalButton
			//
			this._testSignalButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.testsignal_small;
			resources.ApplyResources(this._testSignalButton, "_testSignalButton");
			this._testSignalButton.Name = "_testSignalButton";
			this._testSignalButton.UseVisualStyleBackColor = true;
			this._testSignalButton.Click += new System.EventHandler(this._testSignalButton_Click);
			//
			// _moveRemoteDownButton
			//
			this._moveRemoteDownButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.down_20;
			resources.ApplyResources(this._moveRemoteDownButton, "_moveRemoteDownButton");
			this._moveRemoteDownButton.Name = "_moveRemoteDownButton";
			this._toolTip.SetToolTip(this._moveRemoteDownButton, resources.GetString("_moveRemoteDownButton.ToolTip"));
			this._moveRemoteDownButton.UseVisualStyleBackColor = true;
			this._moveRemoteDownButton.Click += new System.EventHandler(this._moveRemoteDownButton_Click);
			//
			// _advancedOptionsButton
			//
			resources.ApplyResources(this._advancedOptionsButton, "_advancedOptionsButton");
			this._advancedOptionsButton.Name = "_advancedOptionsButton";
			this._advancedOptionsButton.UseVisualStyleBackColor = true;
			this._advancedOptionsButton.Click += new System.EventHandler(this._advancedOptionsButton_Click);
			//
			// _moveSignalUpButton
			//
			this._moveSignalUpButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.up_20;
			resources.ApplyResources(this._moveSignalUpButton, "_moveSignalUpButton");
			this._moveSignalUpButton.Name = "_moveSignalUpButton";
			this._toolTip.SetToolTip(this._moveSignalUpButton, resources.GetString("_moveSignalUpButton.ToolTip"));
			this._moveSignalUpButton.UseVisualStyleBackColor = true;
			this._moveSignalUpButton.Click += new System.EventHandler(this._moveSignalUpButton_Click);
			//
			// _moveRemoteUpButton
			//
			this._moveRemoteUpButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.up_20;
			resources.ApplyResources(this._moveRemoteUpButton, "_moveRemoteUpButton");
			this._moveRemoteUpButton.Name = "_moveRemoteUpButton";
			this._toolTip.SetToolTip(this._moveRemoteUpButton, resources.GetString("_moveRemoteUpButton.ToolTip"));
			this._moveRemoteUpButton.UseVisualStyleBackColor = true;
			this._moveRemoteUpButton.Click += new System.EventHandler(this._moveRemoteUpButton_Click);
			//
			// _moveSignalDownButton
			//
			this._moveSignalDownButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.down_20;
			resources.ApplyResources(this._moveSignalDownButton, "_moveSignalDownButton");
			this._moveSignalDownButton.Name = "_moveSignalDownButton";
			this._toolTip.SetToolTip(this._moveSignalDownButton, resources.GetString("_moveSignalDownButton.ToolTip"));
			this._moveSignalDownButton.UseVisualStyleBackColor = true;
			this._moveSignalDownButton.Click += new System.EventHandler(this._moveSignalDownButton_Click);
			//
			// _editSignalButton
			//
			this._editSignalButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.properties_20;
			resources.ApplyResources(this._editSignalButton, "_editSignalButton");
			this._editSignalButton.Name = "_editSignalButton";
			this._toolTip.SetToolTip(this._editSignalButton, resources.GetString("_editSignalButton.ToolTip"));
			this._editSignalButton.UseVisualStyleBackColor = true;
			this._editSignalButton.Click += new System.EventHandler(this._editSignalButton_Click);
			//
			// _deleteSignalButton
			//
			this._deleteSignalButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.delete_20;
			resources.ApplyResources(this._deleteSignalButton, "_deleteSignalButton");
			this._deleteSignalButton.Name = "_deleteSignalButton";
			this._toolTip.SetToolTip(this._deleteSignalButton, resources.GetString("_deleteSignalButton.ToolTip"));
			this._deleteSignalButton.UseVisualStyleBackColor = true;
			this._deleteSignalButton.Click += new System.EventHandler(this._deleteSignalButton_Click);
			//
			// _addSignalButton
			//
			this._addSignalButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.add_20;
			resources.ApplyResources(this._addSignalButton, "_addSignalButton");
			this._addSignalButton.Name = "_addSignalButton";
			this._addSignalButton.UseVisualStyleBackColor = true;
			this._addSignalButton.Click += new System.EventHandler(this._addSignalButton_Click);
			//
			// _editRemoteButton
			//
			this._editRemoteButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.properties_20;
			resources.ApplyResources(this._editRemoteButton, "_editRemoteButton");
			this._editRemoteButton.Name = "_editRemoteButton";
			this._toolTip.SetToolTip(this._editRemoteButton, resources.GetString("_editRemoteButton.ToolTip"));
			this._editRemoteButton.UseVisualStyleBackColor = true;
			this._editRemoteButton.Click += new System.EventHandler(this._editRemoteButton_Click);
			//
			// _deleteRemoteButton
			//
			this._deleteRemoteButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.delete_20;
			resources.ApplyResources(this._deleteRemoteButton, "_deleteRemoteButton");
			this._deleteRemoteButton.Name = "_deleteRemoteButton";
			this._toolTip.SetToolTip(this._deleteRemoteButton, resources.GetString("_deleteRemoteButton.ToolTip"));
			this._deleteRemoteButton.UseVisualStyleBackColor = true;
			this._deleteRemoteButton.Click += new System.EventHandler(this._deleteRemoteButton_Click);
			//
			// _addRemoteButton
			//
			this._addRemoteButton.Image = global::LanriNia.Communicator.IRPlugin.Properties.Resources.add_20;
			resources.ApplyResources(this._addRemoteButton, "_addRemoteButton");
			this._addRemoteButton.Name = "_addRemoteButton";
			this._addRemoteButton.UseVisualStyleBackColor = true;
			this._addRemoteButton.Click += new System.EventHandler(this._addRemoteButton_Click);
			//
			// _remoteList
			//
			this._remoteList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.remoteName,
            this.transceiver});
			this._remoteList.FullRowSelect = true;
			this._remoteList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._remoteList.HideSelection = false;
			resources.ApplyResources(this._remoteList, "_remoteList");
			this._remoteList.MultiSelect = false;
			this._remoteList.Name = "_remoteList";
			this._remoteList.UseCompatibleStateImageBehavior = false;
			this._remoteList.View = System.Windows.Forms.View.Details;
			this._remoteList.SelectedIndexChanged += new System.EventHandler(this._remoteList_SelectedIndexChanged);
			this._remoteList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._remoteList_MouseDoubleClick);
			//
			// remoteName
			//
			resources.ApplyResources(this.remoteName, "remoteName");
			//
			// transceiver
			//
			resources.ApplyResources(this.transceiver, "transceiver");
			//
			// _buttonList
			//
			this._buttonList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.signalName,
            this.transmitCount,
            this.buttonData});
			this._buttonList.FullRowSelect = true;
			this._buttonList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this._buttonList.HideSelection = false;
			resources.ApplyResources(this._buttonList, "_buttonList");
			this._buttonList.MultiSelect = false;
			this._buttonList.Name = "_buttonList";
			this._buttonList.UseCompatibleStateImageBehavior = false;
			this._buttonList.View = System.Windows.Forms.View.Details;
			this._buttonList.SelectedIndexChanged += new System.EventHandler(this._buttonList_SelectedIndexChanged);
			this._buttonList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this._buttonList_MouseDoubleClick);
			//
			// signalName
			//
			resources.ApplyResources(this.signalName, "signalName");
			//
			// transmitCount
			//
			resources.ApplyResources(this.transmitCount, "transmitCount");
			//
			// buttonData
			//
			resources.ApplyResources(this.buttonData, "buttonData");
			//
			// _exportButton
			//
			resources.ApplyResources(this._exportButton, "_exportButton");
			this._exportButton.Name = "_exportButton";
			this._exportButton.UseVisualStyleBackColor = true;
			this._exportButton.Click += new System.EventHandler(this._exportButton_Click);
			//
			// _importButton
			//
			resources.ApplyResources(this._importButton, "_importButton");
			this._importButton.Name = "_importButton";
			this._importButton.UseVisualStyleBackColor = true;
			this._importButton.Click += new System.EventHandler(this._importButton_Click);
			//
			// _configureTransceivers
			//
			resources.ApplyResources(this._configureTransceivers, "_configureTransceivers");
			this._configureTransceivers.Name = "_configureTransceivers";
			this._configureTransceivers.UseVisualStyleBackColor = true;
			this._configureTransceivers.Click += new System.EventHandler(this._configureTransceivers_Click);
			//
			// MyRemoteControlsDialog
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._splitContainer);
			this.Name = "MyRemoteControlsDialog";
			this.Shown += new System.EventHandler(this.MyRemoteControlsDialog_Shown);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._splitContainer, 0);
			this._splitContainer.Panel1.ResumeLayout(false);
			this._splitContainer.Panel1.PerformLayout();
			this._splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._splitContainer)).EndInit();
			this._splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
