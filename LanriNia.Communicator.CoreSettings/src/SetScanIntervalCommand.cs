/*
 * Sets the active user's scan speed in milliseconds, taken either from a Delay property in seconds
 * or from a NewDelay property in milliseconds written by the command's own dialog.
 * GetProperDelayValueInMilis normalizes both forms, and Execute, ShowDialog and GetDetails all go
 * through it.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginUtilities.Compatibility;

namespace LanriNia.Communicator.CoreSettings
{
    class SetScanIntervalCommand : PluginCommandClass<CoreSettingsDocument>
    {
        public static string CommandID { get { return "{D54D3DE2-36A2-40af-872A-EFFFA7F7C926}"; } }
	private const string DelayProperty = "Delay";
	public  const string NewDelayProperty  = "NewDelay";

        public SetScanIntervalCommand() : base(CommandID,
		Properties.Resources.SetScanIntervalCommandName , 
		Properties.Resources.SetScanIntervalCommandDescription , 
		Properties.Resources.MainGroup, 
		Properties.Resources.SubCommunicatorManagement )
        {
	    HasDialog = true;
        }
	    

        public override void Execute(List<IProperty> properties)
        {
	    decimal delay = GetProperDelayValueInMilis(properties);
            // The cast drops any fraction, so 1500.7 ms is stored as 1500.
            Document.DisplayDocument.Application.ActiveUser.UserOptions.ScanOptions.ScanSpeed =
			    (int)delay;
		
        }

	public override bool ShowDialog(List<IProperty> properties)
	{
	    // The dialog works in seconds, so milliseconds are divided by 1000. On OK the list is
	    // replaced by a single NewDelay in milliseconds (2.5 becomes "2500"), which drops any
	    // Delay so later reads use the millisecond branch.
	    decimal delay = GetProperDelayValueInMilis(properties)/1000.0m;

            ChooseDelayCommandDialog delayDialog = new ChooseDelayCommandDialog(delay);
	    delayDialog.DialogText = this.Name;

            if (delayDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                properties.Clear();
                properties.Add(new PropertyClass(NewDelayProperty,
                                                  ((int)(delayDialog.DelayDecimal*1000)).ToString()));
                return true;
            }
            else
                return false;
	}


	public override string GetDetails(List<IProperty> properties)
	{
	    return (GetProperDelayValueInMilis(properties)/1000.0m).ToString()+ " " + Properties.Resources.Seconds;
	}

	private decimal GetProperDelayValueInMilis(List<IProperty> properties)
	{
	    decimal delay;
	    string inputDelay = GetPropertyValue(properties, DelayProperty, CommandID);
	    // CommandID serves as the default, so getting it back means no Delay property was given.
	    // Delay is in seconds, so "2" becomes 2000; otherwise NewDelay is used as is, or 1000 if
	    // it is absent. decimal.Parse throws on text it cannot read.
	    if (!inputDelay.Equals(CommandID))
	    {
		delay =  decimal.Parse(DigitsWithCommaConverter.CheckCommaInString(inputDelay));
		delay *= 1000;
	    }
	    else
		delay = decimal.Parse(GetPropertyValue(properties, NewDelayProperty, "1000"));  //just retrieved value - in milis

	    return delay;
	}

    }
}
