/*
 * Registers a desktop-control plugin's commands, button types, template and one custom action, and
 * translates old script lines into calls on the host's command converter. The constructor builds
 * every command and button type and points each one back at this instance, so they can reach the
 * plugin later. Notify keeps a shared released flag in step with button up and down events.
 * ConvertCommand reads one script line, matches its command name without regard to case, and
 * writes the matching command ID and parameters to the converter.
 */
using System;

using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.DeviceAccess.CustomActions;
using LanriNia.Communicator.Desktop.CustomActions;
using System.Text.RegularExpressions;

namespace LanriNia.Communicator.Desktop
{
  /// <summary>
  /// Every item placed in Commands and ButtonTypes must derive from the generic base closed over
  /// this class, because the wiring loops in the constructor cast each item to that type.
  /// </summary>
  public class DesktopPlugin : PluginClass
  {
    /// <summary>
    /// Static, so one caps lock and one shift state is shared by all instances of the plugin and
    /// can be read without a plugin reference.
    /// </summary>
    public static bool CapsLock = false;
    public static bool Shift = false;

    /// <summary>
    /// Holds the custom actions this plugin offers; the constructor registers the full-screen
    /// toggle here after the commands and button types are set up.
    /// </summary>
    private readonly CustomActionsHelper _customActionsHelper = new CustomActionsHelper();
    public DesktopPlugin()
    {      
      ID = "{D82D0736-3BCE-4c5a-A031-0C10C8F4A346}";
      Name = DesktopResources.DesktopPluginName;
      Description = DesktopResources.PluginDescription;
      
      Commands.Add(new PressKeyCommand());
      Commands.Add(new CasingForSendCommand());

      Commands.Add(new RunProgramCommand());
      Commands.Add(new Commands.RunProgramWithVariableCommand());

      Commands.Add(new OpenFileCommand());        
      Commands.Add(new DockWindowCommand());
      Commands.Add(new NextWindowCommand());
      Commands.Add(new BringWindowToFrontCommand());

      Commands.Add(new MoveWindowCommand());
      Commands.Add(new CloseWindowCommand());
      Commands.Add(new ManageCommunicatorCommand());
      Commands.Add(new DockCommunicatorCommand());
      Commands.Add(new MoveMouseCommand());
      Commands.Add(new SetMousePositionCommand());
      Commands.Add(new ClickMouseCommand());
      Commands.Add(new AppScannCommand());
      Commands.Add(new ShutDownComputerCommand());
      Commands.Add(new ExitCommunicatorCommand());
      Commands.Add(new SendMacroCommand());
      Commands.Add(new SetCommunicatorTransparencyCommand());
      Commands.Add(new ComputerSleepCommand());
      Commands.Add(new ComputerHibernateCommand());
      Commands.Add(new CheckWindowsVersionCommand());
      Commands.Add(new CheckIsFirefoxInstalled());

      // Each command is given this instance as both its plugin and its document. Casting to the
      // generic base here throws InvalidCastException if any added command derives from a
      // different base.
      foreach (PluginCommandClass<DesktopPlugin> t in Commands)
      {
        t.Plugin = this;
        t.Document = this;
      }

      ButtonTypes.Add(new ShowWhenCapsLockButtonType());
      ButtonTypes.Add(new ShowWhenShiftButtonType());

      // Same wiring as for the commands, so each button type can also reach this plugin instance.
      foreach (PluginButtonTypeClass<DesktopPlugin> button in ButtonTypes)
      {
        button.Plugin = this;
        button.Document = this;
      }

      Templates.Add(new SendTemplate());
     
      _customActionsHelper.RegisterCustomAction(new ToggleFullScreenCustomAction(this));
    }

    public override void SetDisplayDocument(VSCommunicatorLib.DisplayDocument displayDocument)
    {
      base.SetDisplayDocument(displayDocument);
    }
    /// <summary>
    /// Keeps the dialog's static Released flag in step with the physical button: up sets it true,
    /// down sets it false, and any other notification ID leaves it unchanged.
    /// </summary>
    public override void Notify(int notifyID, string extraInformation)
    {
      if (notifyID == (int)NotifyConstants.ButtonUp)
      {
        LanriNia.Communicator.PluginUtilities.Forms.DoContiuouslyDialog.Released = true;
      }
      else if (notifyID == (int)NotifyConstants.ButtonDown)
      {
        LanriNia.Communicator.PluginUtilities.Forms.DoContiuouslyDialog.Released = false;
      }
    }
    /// <summary>
    /// Returns true when the line's command name is one this plugin handles, after adding a command
    /// and its parameters to the converter. Returns false for any other name, and nothing is added
    /// to the converter in that case.
    /// </summary>
    public override bool ConvertCommand(string line)
    {
      LanriNia.Communicator.PluginBase.Version3ScriptCommandParser parser = new LanriNia.Communicator.PluginBase.Version3ScriptCommandParser(line);
      string commandName = parser.GetCommand();
      // The converter is read before any name is matched, so this relies on the display document
      // having been set, even for lines that end up unrecognised.
      VSCommunicatorLib.Version3CommandConverter converter = this.DisplayDocument.Application.Tools.CommandConverter;
      
      
      if (string.Compare(commandName, "RegisterCapsLockOnObject", true) == 0)
      {
        // Only link-file conversions register the named file against the caps lock button type.
        // The line still counts as handled for any other source, so it is consumed without effect.
        if(converter.Source == VSCommunicatorLib.CommandConverterSource.cvsLinkFile)
        {
          string linkFile = parser.GetParameter(0);
          converter.RegisterCommandToButtonType(linkFile, ShowWhenCapsLockButtonType.ButtonTypeID, false);
        }
        return true;
      }

      if (string.Compare(commandName, "RegisterShiftOnObject", true) == 0)
      {
        if(converter.Source == VSCommunicatorLib.CommandConverterSource.cvsLinkFile)
        {
          string linkFile = parser.GetParameter(0);
          converter.RegisterCommandToButtonType(linkFile, ShowWhenShiftButtonType.ButtonTypeID, false);
        }
        return true;
      }

      if (string.Compare(commandName, "Shift", true) == 0)
      {
        // Shift writes the casing as its numeric enum value, while the three caps lock cases below
        // write the enum member's name, for example "toggleCaps".
        converter.AddCommand(CasingForSendCommand.CommandID);
        converter.AddParameter("caseType", ((int)CasingForSendCommand.Casing.shift).ToString());
        return true;
      }
      else if (string.Compare(commandName, "ToggleCapsLock", true) == 0)
      {
        converter.AddCommand(CasingForSendCommand.CommandID);
        converter.AddParameter("caseType", CasingForSendCommand.Casing.toggleCaps.ToString());
        return true;
      }
      else if (string.Compare(commandName, "CapsLockOff", true) == 0)
      {
        converter.AddCommand(CasingForSendCommand.CommandID);
        converter.AddParameter("caseType", CasingForSendCommand.Casing.capsOff.ToString());
        return true;
      }
      else if (string.Compare(commandName, "CapsLockOn", true) == 0)
      {
        converter.AddCommand(CasingForSendCommand.CommandID);
        converter.AddParameter("caseType", CasingForSendCommand.Casing.capsOn.ToString());
        return true;
      }

      else if (string.Compare(commandName, "MoveWindow", true) == 0)
      {
        converter.AddCommand(MoveWindowCommand.CommandID);
        string direction = parser.GetParameter(0);
        int distance;
        // A missing or non-numeric distance becomes 0. For example, "MoveWindow Right abc" adds
        // distance "0" and the numeric value of Direction.right.
        if (!int.TryParse(parser.GetParameter(1), out distance))
        {
          distance = 0;
        }
        converter.AddParameter("distance", distance.ToString());
        // Direction names are matched exactly and with case, so "left" or any other text adds a
        // distance but no direction parameter.
        if (direction.Equals("Left"))
          converter.AddParameter("direction", ((int)MoveWindowCommand.Direction.left).ToString());
        else if (direction.Equals("Right"))
          converter.AddParameter("direction", ((int)MoveWindowCommand.Direction.right).ToString());
        else if (direction.Equals("Up"))
          converter.AddParameter("direction", ((int)MoveWindowCommand.Direction.up).ToString());
        else if (direction.Equals("Down"))
          converter.AddParameter("direction", ((int)MoveWindowCommand.Direction.down).ToString());
        return true;
      }
      else if ((string.Compare(commandName, "ShutDownComputer", true) == 0) ||
              (string.Compare(commandName, "KillComputer", true) == 0))
      {
        converter.AddCommand(ShutDownComputerCommand.CommandID);
        return true;
      }
      else if ((string.Compare(commandName, "Exit", true) == 0))
      {
        converter.AddCommand(ExitCommunicatorCommand.CommandID);
        return true;
      }
      else if (string.Compare(commandName, "Minimize", true) == 0)
      {
        converter.AddCommand(ManageCommunicatorCommand.CommandID);
        converter.AddParameter("action", ((int)ManageCommunicatorCommand.Action.minimize).ToString());
        return true;
      }
      else if (string.Compare(commandName, "MoveCommunicator", true) == 0)
      {
        converter.AddCommand(ManageCommunicatorCommand.CommandID);
        string direction = parser.GetParameter(0);
        int distance;
        // Parsed the same way as MoveWindow: an unparseable distance becomes 0, and an unknown
        // direction adds no action parameter.
        if (!int.TryParse(parser.GetParameter(1), out distance))
        {
          distance = 0;
        }
        converter.AddParameter("distance", distance.ToString());
        if (direction.Equals("Left"))
          converter.AddParameter("action", ((int)ManageCommunicatorCommand.Action.left).ToString());
        else if (direction.Equals("Right"))
          converter.AddParameter("action", ((int)ManageCommunicatorCommand.Action.right).ToString());
        else if (direction.Equals("Up"))
          converter.AddParameter("action", ((int)ManageCommunicatorCommand.Action.up).ToString());
        else if (direction.Equals("Down"))
          converter.AddParameter("action", ((int)ManageCommunicatorCommand.Action.down).ToString());
        return true;
      }
      else if ((string.Compare(commandName, "CloseWindow", true) == 0) ||
               (string.Compare(commandName, "KillActive", true) == 0) ||
               (string.Compare(commandName, "CloseActive", true) == 0))
      {
        converter.AddCommand(CloseWindowCommand.CommandID);
        return true;
      }
      else if ((string.Compare(commandName, "DockWindow", true) == 0) ||
               (string.Compare(commandName, "ArrangeWindow", true) == 0))
      {
        converter.AddCommand(DockWindowCommand.CommandID);
        return true;
      }
      else if ((string.Compare(commandName, "NextWindow", true) == 0) ||
                (string.Compare(commandName, "ShowNextWindow", true) == 0))
      {
        converter.AddCommand(NextWindowCommand.CommandID);
        string param = parser.GetParameter(0);
        bool dock;
        // Docking is on only when the first parameter is empty. "NextWindow" alone gives
        // DockWindow "True", while any argument at all, even "False", gives "False".
        if (param.Equals(""))
          dock = true;
        else
          dock = false;
        converter.AddParameter("DockWindow", dock.ToString());
        return true;
      }
      else if (string.Compare(commandName, "OpenFile", true) == 0)
      {
        converter.AddCommand(OpenFileCommand.CommandID);
        string param = parser.GetParameter(0);
        converter.AddParameter("FileName", param);
        return true;
      }
      else if (string.Compare(commandName, "BringWindowToFront", true) == 0)
      {
        converter.AddCommand(BringWindowToFrontCommand.CommandID);
        string param = parser.GetParameter(0);
        converter.AddParameter("WindowTitleText", param);
        return true;
      }
      else if (string.Compare(commandName, "DockCommunicator", true) == 0)
      {
        converter.AddCommand(DockCommunicatorCommand.CommandID);
        string param = parser.GetParameter(0);
        // Only these four exact corner phrases are recognised; any other text adds the command
        // with no DesktopCorner parameter.
        if (param.Equals("Upper Left"))
          converter.AddParameter("DesktopCorner", ((int)DockCommunicatorCommand.DesktopCorner.UpperLeft).ToString());
        else if (param.Equals("Upper Right"))
          converter.AddParameter("DesktopCorner", ((int)DockCommunicatorCommand.DesktopCorner.UpperRight).ToString());
        else if (param.Equals("Lower Right"))
          converter.AddParameter("DesktopCorner", ((int)DockCommunicatorCommand.DesktopCorner.LowerRight).ToString());
        else if (param.Equals("Lower Left"))
          converter.AddParameter("DesktopCorner", ((int)DockCommunicatorCommand.DesktopCorner.LowerLeft).ToString());
        return true;
      }                  
      else if (string.Compare(commandName, "RunProgram", true) == 0)
      {          
        converter.AddCommand(RunProgramCommand.CommandID);          
        // Script order is file, parameters, start folder. The converter receives them as FileName,
        // StartInFolder, Parameters.
        string filename = parser.GetParameter(0);
        string parameters = parser.GetParameter(1);
        string startInDirectory = parser.GetParameter(2);
        converter.AddParameter("FileName", filename);
        converter.AddParameter("StartInFolder", startInDirectory);
        converter.AddParameter("Parameters", parameters);          
        return true;
      }     
      else if (string.Compare(commandName, "SendText", true) == 0)
      {
        // Matches a line made only of optional modifier groups such as "+(", "^(" or "%(", then
        // exactly one {Key} token, then optional closing parentheses, with whitespace allowed at
        // either end.
        Regex buttonKey = new Regex(@"^(\s)*(([\+\^\%]\()*\{\w+\}\)*)(\s*)$");
        // Matches if the text holds a modifier group or a {word} token anywhere. Text with neither
        // is treated as plain characters to type.
        Regex toCompile = new Regex(@".*(([\+\^\%]\()|(\{\w+\}))");
        string toSend = parser.GetParameter(0);

        // Plain text such as "hello" goes out unchanged through the custom press-key method.
        if (!toCompile.IsMatch(toSend))
        {          
          converter.AddCommand(PressKeyCommand.CommandID);
          converter.AddParameter("Method", ((int)PressKeyCommand.Method.Custom).ToString());
          converter.AddParameter("Parameter", toSend);
          return true;
        }

        if (buttonKey.IsMatch(toSend))
        {            
          // Each modifier flag is set if its symbol appears anywhere in the text. The key name is
          // the text between the first "{" and the first "}". For example, "^(+({F5}))" gives
          // Shift True, Ctrl True, Alt False and Parameter "F5".
          bool shiftKey = (toSend.IndexOf('+') != -1);
          bool ctrlKey = (toSend.IndexOf('^') != -1);
          bool altKey = (toSend.IndexOf('%') != -1);
          int begin = toSend.IndexOf('{');
          begin += 1;
          int end = toSend.IndexOf('}');
          int length = end - begin;
          toSend = toSend.Substring(begin, length);

          converter.AddCommand(PressKeyCommand.CommandID);
          converter.AddParameter("Method", ((int)PressKeyCommand.Method.HotKey).ToString());
          converter.AddParameter("Parameter", toSend);
          converter.AddParameter("Shift", shiftKey.ToString());
          converter.AddParameter("Alt", altKey.ToString());
          converter.AddParameter("Ctrl", ctrlKey.ToString());
          return true;
        }

        // Mixed text with special keys, such as "Hello {ENTER}", matches the first pattern but not
        // the single-key one, so the whole string goes to the macro command as is.
        converter.AddCommand(SendMacroCommand.CommandID);
        converter.AddParameter("Parameter", toSend);

        return true;

      }
      else if (string.Compare(commandName, "SendButtonText", true) == 0)
      {          
        converter.AddCommand(PressKeyCommand.CommandID);
        converter.AddParameter("Method", ((int)PressKeyCommand.Method.ThisButton).ToString());
        bool shiftKey = false;
        bool ctrlKey = false;
        bool altKey = false;

        // Script order is shift, ctrl, alt. Only the exact text "True" turns a flag on, so "true"
        // or an empty value leaves it off.
        if (parser.GetParameter(0).Equals("True"))
          shiftKey = true;
        if (parser.GetParameter(1).Equals("True"))
          ctrlKey = true;
        if (parser.GetParameter(2).Equals("True"))
          altKey = true;
        converter.AddParameter("Shift", shiftKey.ToString());
        converter.AddParameter("Alt", altKey.ToString());
        converter.AddParameter("Ctrl", ctrlKey.ToString());
        return true;
      }
      else if (string.Compare(commandName, "SendSameAsText", true) == 0)
      {          
        // Same press-key method as SendButtonText, but with all three modifiers always off and no
        // parameters read from the line.
        converter.AddCommand(PressKeyCommand.CommandID);
        converter.AddParameter("Method", ((int)PressKeyCommand.Method.ThisButton).ToString());
        converter.AddParameter("Shift", false.ToString());
        converter.AddParameter("Alt", false.ToString());
        converter.AddParameter("Ctrl", false.ToString());
        return true;
      }
      else if (string.Compare(commandName, "SendHotKey", true) == 0)
      {          
        converter.AddCommand(PressKeyCommand.CommandID);
        converter.AddParameter("Method", ((int)PressKeyCommand.Method.HotKey).ToString());
        // Parameter 0 is the key. Parameters 1 to 5 are shift, ctrl, alt, AltGr and continuous,
        // and each is on only for the exact text "True".
        converter.AddParameter("Parameter", parser.GetParameter(0));
        bool shiftKey = false;
        bool ctrlKey = false;
        bool altKey = false;
        bool altgrKey = false;
        bool continuousKey = false;
        if (parser.GetParameter(1).Equals("True"))
          shiftKey = true;
        if (parser.GetParameter(2).Equals("True"))
          ctrlKey = true;
        if (parser.GetParameter(3).Equals("True"))
          altKey = true;
        if (parser.GetParameter(4).Equals("True"))
          altgrKey = true;
        if (parser.GetParameter(5).Equals("True"))
          continuousKey = true;
        converter.AddParameter("Shift", shiftKey.ToString());
        converter.AddParameter("Alt", altKey.ToString());
        converter.AddParameter("Ctrl", ctrlKey.ToString());
        converter.AddParameter("AltGr", altgrKey.ToString());
        converter.AddParameter("Continuous", continuousKey.ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.BeginDrag", true) == 0)
      {
        // Begin and end drag are separate click types, so a drag spans two script lines, each
        // converted to its own command.
        converter.AddCommand(ClickMouseCommand.CommandID);
        converter.AddParameter("ClickType", ((int)ClickMouseCommand.ClickType.startDrag).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.EndDrag", true) == 0)
      {
        converter.AddCommand(ClickMouseCommand.CommandID);
        converter.AddParameter("ClickType", ((int)ClickMouseCommand.ClickType.stopDrag).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.LeftDoubleClick", true) == 0)
      {
        converter.AddCommand(ClickMouseCommand.CommandID);
        converter.AddParameter("ClickType", ((int)ClickMouseCommand.ClickType.doubleLeft).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.LeftSingleClick", true) == 0)
      {
        converter.AddCommand(ClickMouseCommand.CommandID);
        converter.AddParameter("ClickType", ((int)ClickMouseCommand.ClickType.singleLeft).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.RightSingleClick", true) == 0)
      {
        converter.AddCommand(ClickMouseCommand.CommandID);
        converter.AddParameter("ClickType", ((int)ClickMouseCommand.ClickType.right).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.StartAppScanAndMinimize", true) == 0)
      {
        // Both app-scan names use one command; only this variant adds Minimize "True", and the
        // plain variant below adds no parameters.
        converter.AddCommand(AppScannCommand.CommandID);
        converter.AddParameter("Minimize", true.ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.StartAppScan", true) == 0)
      {
        converter.AddCommand(AppScannCommand.CommandID);
        return true;
      }
      else if (string.Compare(commandName, "Mouse.East", true) == 0)
      {
        // Every compass move uses a fixed distance of 30 and differs only in the Direction enum
        // value written.
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.E).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.North", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.N).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.NorthEast", true) == 0)
      {
        // North-east is written with Direction.EN, and south-west below with Direction.WS.
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.EN).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.NorthWest", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.NW).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.South", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.S).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.SouthEast", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.SE).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.SouthWest", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.WS).ToString());
        return true;
      }
      else if (string.Compare(commandName, "Mouse.West", true) == 0)
      {
        converter.AddCommand(MoveMouseCommand.CommandID);
        converter.AddParameter("Distance", 30.ToString());
        converter.AddParameter("Direction", ((int)MoveMouseCommand.Direction.W).ToString());
        return true;     
      }
      // No recognised command name matched, so nothing was added to the converter.
      return false;
    }
  }
}
