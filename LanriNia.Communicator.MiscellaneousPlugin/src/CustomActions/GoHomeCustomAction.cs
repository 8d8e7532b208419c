/*
 * Custom action that calls the navigation handler's GoHome. It runs only in run view and while no
 * edit-button wizard is open.
 */
using System;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;

namespace LanriNia.Communicator.MiscellaneousPlugin.CustomActions
{
  internal class GoHomeCustomAction : ICustomAction
  {
    private readonly MiscellaneousPlugin _plugin;

    internal GoHomeCustomAction( MiscellaneousPlugin plugin )
    {
      _plugin = plugin;
    }

    public void Execute()
    {
      // In edit view, or with the wizard open, the action returns without doing anything.
      if( !_plugin.DisplayDocument.RunView || _plugin.DisplayDocument.Application.Dialogs.IsEditButtonWizardOpen )
        return;

      _plugin.DisplayDocument.Application.Tools.NavigationHandler.GoHome();
    }

    public Guid CustomActionId
    {
      get { return new Guid("{9060E7AD-D0E8-4B8D-8F0F-AC02C29C9227}"); }
    }

    public string CustomActionName
    {
      get { return MiscResources.GoHomeCustomActionName; }
    }

    public string CustomActionDescription
    {
      get { return MiscResources.GoHomeCustomActionDescription; }
    }
  }
}
