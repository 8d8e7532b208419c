/*
 * Command that switches the display document out of run view and can also start a new blank
 * document. The choice comes from an EnterEditModeDoalog and is stored as the Blank property. That
 * property is a bool written in its string form and read back with false as the default.
 */
using System.Collections.Generic;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
  internal class EnterEditModeCommand : PluginCommandClass<MiscellaneousPlugin>
  {
    public static string CommandID
    {
       get { return "{EA873D77-546F-4b6c-A837-FF9146702A6B}"; }
    }

    public const string BlankPageProperty = "Blank";

    public EnterEditModeCommand()
      : base( CommandID, MiscResources.EnterEditModeCommandName, MiscResources.EnterEditModeCommandDescription, MiscResources.MiscelaneousGroupName, MiscResources.SubNavigation )
    {
      this.HasDialog = true;
    }

    public override void Execute( List<IProperty> properties )
    {
      // Run view is left first, so NewDocument is called only after the switch to editing.
      Document.DisplayDocument.RunView = false;

      bool blank = base.GetPropertyValue( properties, BlankPageProperty, false );

      if( blank )
      {
        Document.DisplayDocument.NewDocument();
      }
    }

    public override bool ShowDialog( List<IProperty> properties )
    {
      bool blank = base.GetPropertyValue( properties, BlankPageProperty, false );

      EnterEditModeDoalog dlg = new EnterEditModeDoalog( blank );
      dlg.DialogText = base.Name;
      if( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK )
      {
        properties.Clear();

        // bool.ToString writes "True" or "False".
        properties.Add( new PropertyClass( BlankPageProperty, dlg.Blank.ToString() ) );
        return true;
      }

      return false;
    }

    public override string GetDetails( List<IProperty> properties )
    {
      bool blank = base.GetPropertyValue( properties, BlankPageProperty, false );
      
      // The details show the new-page text only when Blank is true; otherwise they are empty.
      return blank == true ? MiscResources.EnterEditModeCreateNewPage : string.Empty;
    }

  }
}
