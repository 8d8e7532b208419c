/*
 * Edits a single button type selection, which is an ID plus name/value properties, through two
 * dialogs, and exposes the result through getters. The caller first sets the ID and parameters,
 * then opens the type dialog and, if wanted, the properties dialog. Afterwards it reads the ID,
 * parameters and default command back. Both dialogs share the same ButtonTypeReference object. The
 * type dialog's position and size carry over from one opening to the next. Lookups by ID search
 * the shared button type list and ignore case.
 */
using System;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginHandler.Dialogs;
using LanriNia.Communicator.Utilities.Forms;
using System.Collections.Generic;

namespace LanriNia.Communicator.PluginHandler
{
  internal class ButtonTypeEditor
  {
    /// <summary>
    /// The object handed to both dialogs; the getters read its ID and Properties after the dialogs
    /// close.
    /// </summary>
    private ButtonTypeReference _editButtonType;
    /// <summary>
    /// Keeps the caller's list object, so items added to it later are found by lookups; pointing
    /// the caller's variable at a new list afterwards is not seen here.
    /// </summary>
    private readonly List<IPluginButtonType> _buttonTypes;
    /// <summary>
    /// Returned by each type dialog and passed into the next one, so the dialog reopens where the
    /// user left it.
    /// </summary>
    private DialogStartupPositionArgs _editButtonTypeStartupArgs = new DialogStartupPositionArgs();
    /// <summary>
    /// Empty means no default command, which turns the count below into 0 rather than 1.
    /// </summary>
    private string _buttonDefaultCommandID;

    public ButtonTypeEditor(ref List<IPluginButtonType> buttonTypes)
    {
      _buttonTypes = buttonTypes;
      _editButtonType = new ButtonTypeReference();
      _buttonDefaultCommandID = String.Empty;
    }


    /// <summary>
    /// Only the ID changes; existing properties stay until ClearButtonTypeParameters is called.
    /// </summary>
    public void SetButtonType(string currentButtonType)
    {
      _editButtonType.ID = currentButtonType;
    }

    public bool EditButtonHasProperties()
    {
      if (_editButtonType.Properties.Count > 0)
      {
        return true;
      }
      return false;
    }

    public void ClearButtonTypeParameters()
    {
      _editButtonType.Properties.Clear();
    }

    public void AddEditButtonTypeParameter(string name, string value)
    {
      _editButtonType.Properties.Add(new PropertyClass(name, value));
    }

    /// <summary>
    /// Returns true only for OK. The startup position and default command ID are still read back
    /// after Cancel.
    /// </summary>
    public bool ShowEditButtonTypeDialog(string settingsFolder,ref PluginCollection pluginCollection, ref List<ScriptCommand> commands)
    {
      EditButtonTypeDialog dialog = new EditButtonTypeDialog(settingsFolder,commands, _editButtonTypeStartupArgs);
      dialog.PluginCollection = pluginCollection;
      dialog.ButtonTypeReference = _editButtonType;
      
      DialogResult result = dialog.ShowDialog();
      
      _editButtonTypeStartupArgs = dialog.StartupPositionArgs;
      _buttonDefaultCommandID = dialog.DefaultCommandID;
      return (result == DialogResult.OK);
    }

    /// <summary>
    /// Returns false without showing anything when the current ID matches no button type. The
    /// dialog writes the edited properties into _editButtonType itself.
    /// </summary>
    public bool ShowEditButtonPropertiesDialog()
    {
      IPluginButtonType btn = GetButtonTypeByID(_editButtonType.ID);
      if (btn != null)
      {
        ButtonTypePropertiesDialog newdialog = new ButtonTypePropertiesDialog(ref _editButtonType,btn);
        DialogResult dlgResult = newdialog.ShowDialog();
        if (dlgResult == DialogResult.OK)
        {
          return true;
        }
      }
      return false;
    }

    private IPluginButtonType GetButtonTypeByID(string id)
    {
      foreach (IPluginButtonType current in _buttonTypes)
      {
        // Passing true makes the comparison ignore case, so "Send" matches "SEND", and the first
        // match wins.
        if (String.Compare(current.ID, id, true) == 0)
        {
          return current;
        }
      }
      return null;
    }

    public string GetButtonType()
    {
      return _editButtonType.ID;
    }

    public int GetEditButtonTypeParameterCount()
    {
      return _editButtonType.Properties.Count;
    }

    /// <summary>
    /// On an out-of-range index, both outputs stay empty strings and the method returns false.
    /// </summary>
    public bool GetEditButtonTypeParameter(int parameterIndex, out string name, out string value)
    {
      name = String.Empty;
      value = String.Empty;
      if (parameterIndex >= 0 && parameterIndex < _editButtonType.Properties.Count)
      {
        name = _editButtonType.Properties[parameterIndex].Name;
        value = _editButtonType.Properties[parameterIndex].Value;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns an empty string when no ID matches; with duplicate IDs the first entry in the list
    /// is used.
    /// </summary>
    public string GetButtonTypeNameById(string id)
    {
      foreach(IPluginButtonType current in _buttonTypes)
      {
        if (String.Compare(id, current.ID, true)==0)
        {
          return current.Name;
        }
      }
      return String.Empty;
    }

    public string GetButtonTypeGroupById(string id)
    {
      foreach (IPluginButtonType current in _buttonTypes)
      {
        if (String.Compare(id, current.ID, true) == 0)
        {
          return current.GroupName;
        }
      }
      return String.Empty;
    }

    public string GetButtonTypeSubGroupById(string id)
    {
      foreach (IPluginButtonType current in _buttonTypes)
      {
        if (String.Compare(id, current.ID, true) == 0)
        {
          return current.SubGroupName;
        }
      }
      return String.Empty;
    }

    public string GetButtonTypeDescriptionById(string id)
    {
      IPluginButtonType current = GetButtonTypeByID(id);
      if (current != null)
      {
        return current.Description;
      }
      return String.Empty;
    }

    /// <summary>
    /// At most one default command is tracked, so the result is only ever 0 or 1.
    /// </summary>
    public int GetButtonTypeDefaultCommandCount()
    {
      if (!_buttonDefaultCommandID.Equals(String.Empty))
      {
        return 1;
      }
      return 0;
    }

    public string GetButtonTypeDefaultCommand()
    {
      return _buttonDefaultCommandID;
    }
  }
}
