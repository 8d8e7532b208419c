using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using LanriNia.Communicator.MiscellaneousPlugin.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Compatibility;
using LanriNia.Communicator.PluginUtilities.Forms;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
  public class DelayCommand : PluginCommandClass<MiscellaneousPlugin>
  {
    #region Public properties
    public const string DelayProperty = "Delay";
    public const string NewDelayProperty = "NewDelay";
    
    public static string CommandID
    {
      get { return "{77352052-3D18-4963-8B70-0BD29793048F}"; }
    }
    #endregion

    #region Constructors

    public DelayCommand()
      : base( CommandID, MiscResources.DelayCommandName, MiscResources.DelayCommandDescription, MiscResources.MiscelaneousGroupName, MiscResources.ScriptExecution )
    {
      this.HasDialog = true;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Waits by polling every 50 ms while pumping messages so the UI stays responsive; the delay
    /// can overrun by up to one poll step.
    /// </summary>
    public override void Execute( List<IProperty> properties )
    {
      decimal delay = GetProperDelayValueInMilis( properties );

      //Delay value in properties is in miliseconds (1/1000 s), and we want it in ticks (1/10 000 000 s), so multiply it by 10000.
      delay *= 10000;

      System.DateTime start;

      start = new System.DateTime( System.DateTime.Now.Ticks );
      while( ( System.DateTime.Now.Ticks - start.Ticks ) < delay)
      {
        Thread.Sleep( 50 );
        Application.DoEvents();
      }
    }
    /// <summary>
    /// Reads the delay in milliseconds from either property format, default 1000 (one second).
    /// </summary>
    private decimal GetProperDelayValueInMilis( List <IProperty> properties )
    {
      // Get the delay from properties.
      decimal delay;

      // CommandID is used as a sentinel default to tell whether the old "Delay" property is
      // present.
      string delayString = GetPropertyValue( properties, DelayProperty, CommandID );
      
      //update an old delay value if needed and get the new delay value.
      if( !delayString.Equals( CommandID ) )
      {
        // The old property holds seconds, possibly with a comma as decimal separator; "1,5" gives
        // 1500 ms.
        delay = decimal.Parse( DigitsWithCommaConverter.CheckCommaInString( delayString ) );

        //Delay value in properties is in seconds, and we want it in miliseconds (1/1000 s), so multiply it by 1000.
        delay *= 1000;
      }
      else //If the old delay value isn't there get the default delay value.
      {
        // Throws if the stored value is not a valid decimal.
        delay = decimal.Parse( GetPropertyValue( properties, NewDelayProperty, "1000" ) );
      }
      return delay;
    }
    public override bool ShowDialog( List<IProperty> properties )
    {
      // Get the delay from properties and divide it by 1000, because ChooseDelayCommandDialog uses delay value in seconds, and properties uses miliseconds (1/1000 s).
      decimal delay = GetProperDelayValueInMilis( properties ) / 1000;

      ChooseDelayCommandDialog dlg = new ChooseDelayCommandDialog( delay );
      dlg.DialogText = base.Name;
      if( dlg.ShowDialog() == DialogResult.OK )
      {
        properties.Clear();
        // Always saved in the new format in whole milliseconds; 1.2345 s is stored as "1234".
        properties.Add( new PropertyClass( NewDelayProperty, ( (int)( dlg.DelayDecimal * 1000 ) ).ToString() ) );
        return true;
      }
      
      return false;
    }

    public override string GetDetails( List<IProperty> properties )
    {
      // 1500 ms shows as "1.5" seconds, formatted by the current culture.
      return ( GetProperDelayValueInMilis( properties ) / 1000 ) + " " + MiscResources.Seconds;
    }
    #endregion
  }
}
