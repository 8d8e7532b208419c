/*
 * Custom action that navigates to the application's select-user display when a path for it is set.
 * It runs only in run view and when no edit-button wizard is open; otherwise it does nothing.
 */
using System;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin.CustomActions
{
  internal class ChangeUserCustomAction : ICustomAction
  {
    private readonly MiscellaneousPlugin _plugin;

    internal ChangeUserCustomAction( MiscellaneousPlugin plugin )
    {
      _plugin = plugin;
    }

    public void Execute()
    {
      if( !_plugin.DisplayDocument.RunView || _plugin.DisplayDocument.Application.Dialogs.IsEditButtonWizardOpen )
        return;

      string selectUserPath = _plugin.DisplayDocument.Application.ApplicationPaths.SelectUserDisplay;
      // An empty path means no select-user display is set, so no navigation is attempted.
      if( selectUserPath != string.Empty )
        _plugin.DisplayDocument.Application.Tools.NavigationHandler.GoToDisplay( selectUserPath );
    }

    public Guid CustomActionId
    {
      // A new Guid is built on each get from the same fixed string, so the id is stable.
      get { return new Guid( "{BFB10A87-C947-4BDB-B22E-1F2BF6519EED}" ); }
    }

    public string CustomActionName
    {
      get { return MiscResources.ChangeUserCustomActionName; }
    }

    public string CustomActionDescription
    {
      get { return MiscResources.ChangeUserCustomActionDescription; }
    }
  }
}
