/*
 * Defines a command that changes the plugin's shared CapsLock and Shift flags and then asks the
 * button handler to redraw buttons whose look depends on them. The chosen mode is kept in one
 * "caseType" property. ShowDialog writes it as the enum's integer, while ParseCasing also accepts
 * the member names, so both forms read back the same way. Execute and GetDetails both parse the
 * property before acting.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.Desktop.Properties;

namespace LanriNia.Communicator.Desktop
{
  public class CasingForSendCommand : PluginCommandClass<DesktopPlugin>
  {
	/// <summary>
	/// Saved as integers: none=0, shift=1, capsOn=2, capsOff=3, toggleCaps=4, so reordering members
	/// changes what stored properties mean.
	/// </summary>
	public enum Casing
	{
	  none,
	  shift,
	  capsOn,
	  capsOff,
	  toggleCaps
	} ;

    public const string CasingTypeProperty = "caseType";
	/// <summary>
	/// Unique command ID.
	/// </summary>
	public static string CommandID
	{
	  get { return "{5190AB3A-9F9C-475a-97FF-F7414F848395}"; }
	}

	/// <summary>
	/// Constructor.
	/// </summary>
    public CasingForSendCommand()
      : base(CommandID, DesktopResources.CasingForSendigCommandName,
             DesktopResources.CasingForSendigCommandName,
             DesktopResources.DesktopGroupName, DesktopResources.KeystrokesSubGroup)
    {
      HasDialog = true;
    }

	/// <summary>
	/// Member names are tried first, then an integer cast. For example, "capsOff" and "3" both give
	/// capsOff, while null or "abc" match no case, fail TryParse and give none.
	/// </summary>
	Casing ParseCasing(string old)
	{
	  switch (old)
	  {
		case "shift":
		  return Casing.shift;
		case "capsOn":
		  return Casing.capsOn;
		case "capsOff":
		  return Casing.capsOff;
		case "toggleCaps":
		  return Casing.toggleCaps;
		case "none":
		  return Casing.none;
		default:
		  break;
	  }
	  int val;
	  if (int.TryParse(old, out val))
	  {
		return (Casing)val;
	  }
	  return Casing.none;
	}

	/// <summary>
	/// Execute command.
	/// </summary>
	public override void Execute(System.Collections.Generic.List<IProperty> properties)
	{
	  string val = GetPropertyValue(properties, CasingTypeProperty, "0");
	  Casing caseType = ParseCasing(val);

	  // none changes nothing, shift flips Shift, capsOn and capsOff set CapsLock outright, and
	  // toggleCaps flips it; the redraw below runs in every case.
	  switch (caseType)
	  {
		case Casing.capsOff:
		  DesktopPlugin.CapsLock = false;
		  break;
		case Casing.capsOn:
		  DesktopPlugin.CapsLock = true;
		  break;
		case Casing.shift:
		  DesktopPlugin.Shift = !DesktopPlugin.Shift;
		  break;
		case Casing.toggleCaps:
		  DesktopPlugin.CapsLock = !DesktopPlugin.CapsLock;
		  break;
		}
      // Render the buttons with the show when caps lock on
	  Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ShowWhenCapsLockButtonType.ButtonTypeID);
	  // Render the buttons with the show when shift on
	  Document.DisplayDocument.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(ShowWhenShiftButtonType.ButtonTypeID);
	}

	/// <summary>
	/// Show the dialog
	/// </summary>
	public override bool ShowDialog(System.Collections.Generic.List<IProperty> properties)
	{
	  // With a null default, a missing property falls through every case and fails TryParse, so
	  // the dialog is given none.
	  string val = GetPropertyValue(properties, CasingTypeProperty, null);
	  Casing caseType = ParseCasing(val);
	  ChooseCasingForSend dialog = new ChooseCasingForSend(caseType);

	  // Show the dialog
	  dialog.DialogText = Name;
	  if (dialog.ShowDialog() == DialogResult.OK)
	  {
		properties.Clear();
		properties.Add(new PropertyClass(CasingTypeProperty, ((int) dialog.CasingType).ToString()));
		return true;
	  }
	  return false;
	}

	/// <summary>
	/// Get the details from the properties for the command.
	/// </summary>
	public override string GetDetails(System.Collections.Generic.List<IProperty> properties)
	{
	  string val = GetPropertyValue(properties, CasingTypeProperty, "0");
	  Casing caseType = ParseCasing(val);

	  // Each mode except none has its own text; none, and any other value, falls through to the
	  // literal "error".
	  switch (caseType)
	  {
		case Casing.capsOff:
		  return DesktopResources.CapsLockOff;
		case Casing.capsOn:
		  return DesktopResources.CapsLockOn;
		case Casing.shift:
		  return DesktopResources.Shift;
		case Casing.toggleCaps:
		  return DesktopResources.ToggleCapsLock;
	  }
	  return "error";
	}
 }
}
