/*
 * Holds one script under edit as a list of commands with name/value parameters, filled by a caller
 * through AddEditCommand and AddEditParameter and read back through the index-checked getters.
 * ShowEditDialog hands that list to an edit dialog and keeps the dialog's final positioning for
 * the next one. Command IDs are resolved against the shared plugin command list to show details or
 * a properties dialog for the first command, and ValidateScriptCommands checks block nesting
 * through ScriptValidator.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginHandler.Dialogs;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;

namespace LanriNia.Communicator.PluginHandler
{
	/// <summary>
	/// Summary description for ScriptEditor.
	/// </summary>
	internal class ScriptEditor
	{
		private List<IPluginCommand> _commands;
		private DisplayDocument _displayDocument;
		private List<ScriptCommand> _editCommands;
		/// <summary>
		/// Replaced by the dialog's StartupPositioningArgs each time ShowEditDialog returns, so
		/// each new dialog is built with the positioning the previous one ended with.
		/// </summary>
		private DialogStartupPositionArgs _editScriptDialogPositioning = new DialogStartupPositionArgs();

		public ScriptEditor(ref List<IPluginCommand> commands, DisplayDocument displayDocument)
		{
			_commands = commands;
			_displayDocument = displayDocument;
			_editCommands = new List<ScriptCommand>();
		}

		public void SetDisplayDocument(DisplayDocument displayDocument)
		{
			_displayDocument = displayDocument;
		}

		#region Edit operations

		public void ClearEditCommands()
		{
			_editCommands.Clear();
		}

		/// <summary>
		/// Parameters attach to the most recently added command; with no commands the call is
		/// ignored.
		/// </summary>
		public void AddEditParameter(string name, string value)
		{
			if (_editCommands.Count > 0)
			{
  			_editCommands[_editCommands.Count-1].CommandProperties.Add(new PropertyClass(name, value));
		  }
		}

		/// <summary>
		/// Only the first command is described; an empty script or an ID with no matching plugin
		/// command gives an empty string.
		/// </summary>
		public string GetCommandDetails()
		{
			if (_editCommands.Count > 0)
			{
				ScriptCommand cmd = _editCommands[0];
				IPluginCommand pluginCmd = GetCommand(cmd.ID);
				if (pluginCmd != null)
				{
					return pluginCmd.GetDetails(cmd.CommandProperties);
				}
			}
			return string.Empty;
		}

		public bool ShowEditDialog(string dialogText, bool buttonEdit, bool smallDialog, string settingsFolder, string selectedButtonType, ref PluginCollection pluginCollection)
		{
			EditScriptDialog editScript = new EditScriptDialog(_displayDocument, settingsFolder, selectedButtonType, dialogText, buttonEdit, smallDialog, _editScriptDialogPositioning);
			editScript.PluginCollection = pluginCollection;
			editScript.AddedScriptCommands = _editCommands;
			DialogResult res = editScript.ShowDialog();
			_editScriptDialogPositioning = editScript.StartupPositioningArgs;
			// Only an OK result counts as accepted; any other dialog result returns false.
			return (res == DialogResult.OK);
		}

		public bool ShowCommandPropertiesDialog()
		{
			// Requires at least one edit command, since the list indexer throws
			// ArgumentOutOfRangeException on an empty list; returns true only when a matching
			// plugin command exists and its dialog reports true.
			ScriptCommand cmd = _editCommands[0];
			IPluginCommand pluginCmd = GetCommand(cmd.ID);
			if (pluginCmd != null)
			{
				if (pluginCmd.ShowDialog(cmd.CommandProperties))
				{
					return true;
				}
			}
			return false;
		}

		public int GetEditCommandCount()
		{
			return _editCommands.Count; 
		}

		public void AddEditCommand(string commandID)
		{
			ScriptCommand cmd = new ScriptCommand();
			cmd.ID = commandID;
			_editCommands.Add(cmd);
		}

		public string GetEditCommand(int commandIndex)
		{
			// Out-of-range indices give an empty string rather than an exception; the parameter
			// getters below likewise return 0 and false.
			if ((commandIndex>=0) && (commandIndex < _editCommands.Count))
			{
				return _editCommands[commandIndex].ID;
			}
			return string.Empty; 
		}

		public int GetEditParameterCount(int commandIndex)
		{
			if ((commandIndex>=0) && (commandIndex < _editCommands.Count))
			{
				return _editCommands[commandIndex].CommandProperties.Count;
			}
			return 0;
		}

		public bool GetEditParameter(int commandIndex, int parameterIndex, out string name, out string value)
		{
			// Outputs are set to empty strings first so callers get defined values even when false
			// is returned.
			name = string.Empty;
			value = string.Empty;
			if ((commandIndex>=0) && (commandIndex < _editCommands.Count))
			{
				ScriptCommand com = _editCommands[commandIndex];
				if ((parameterIndex  >= 0) && (parameterIndex < com.CommandProperties.Count) )
				{
					name = com.CommandProperties[parameterIndex].Name;
					value = com.CommandProperties[parameterIndex].Value;
					return true;
				}
			}
			return false;
		}

		public int ValidateScriptCommands()
		{
			// The enum converts to its position: 0 no error, 1 unbalanced if, 2 unbalanced random,
			// 3 if within random.
			return (int) ScriptValidator.ValidateScript(_editCommands);
		}
		#endregion

		/// <summary>
		/// Get command description from the plugin serving the command
		/// </summary>
		/// <param name="commandID"></param>
		/// <returns></returns>
		private IPluginCommand GetCommand(string commandID)
		{
			// The first command whose ID matches exactly, case-sensitively, wins; null when none
			// does.
			foreach(IPluginCommand cmd in _commands)
			{
				if (cmd.ID.Equals(commandID))
					return cmd;
			}
			return null;
		}
	}
}
