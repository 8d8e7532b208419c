/*
 * Defines a plain record describing a navigation target, plus a two-way mapping between
 * GoToCommand.StandardDisplay values and display strings read from resources. StrToStdDisp
 * compares its input against each cached string in turn and falls back to none when nothing
 * matches. StdDispToStr reverses the mapping and returns null for none or for any value it does
 * not list.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Win32;

using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.DeviceAccess;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
  /// <summary>
  /// Holds data only. The three string fields default to empty rather than null, the enum fields
  /// start at their zero value and both flags start false.
  /// </summary>
  public class NavigationDescription
  {
    public GoToCommand.Action action;
    public GoToCommand.DestinationType destination;
    public string thirdParameter = string.Empty;
    public string contextName = string.Empty;
    public string systemPageSetName = string.Empty;
    public bool immidiate;
    public bool popupOnTop;
  }

  public static class StdLinkStringConverter
  {
    /// <summary>
    /// Uses string ==, which is ordinal and case-sensitive, and checks run in order. If two
    /// resources held the same text, the earlier branch would win: for example, equal Home and
    /// Board strings would always give home. A null input matches nothing.
    /// </summary>
    public static GoToCommand.StandardDisplay StrToStdDisp(string type)
    {
      if (type == Home)
      {
        return GoToCommand.StandardDisplay.home;
      }
      if (type == Board)
      {
        return GoToCommand.StandardDisplay.board;
      }
      if (type == Keyboard)
      {
        return GoToCommand.StandardDisplay.keyboard;
      }
      if (type == Email)
      {
        return GoToCommand.StandardDisplay.email;
      }
      if (type == Sms)
      {
        return GoToCommand.StandardDisplay.sms;
      }
      if (type == WelcomePage)
      {
        return GoToCommand.StandardDisplay.WelcomePage;
      }
      if (type == ViewReadyMades)
      {
        return GoToCommand.StandardDisplay.ViewReadyMades;
      }
      if (type == SetupWizard)
      {
        return GoToCommand.StandardDisplay.SetupWizard;
      }
      if (type == ChangeUser)
      {
        return GoToCommand.StandardDisplay.ChangeUser;
      }
      if (type == StartupPage)
      {
        return GoToCommand.StandardDisplay.StartupPage;
      }

      // Unknown text yields none rather than throwing, so callers must treat none as "not
      // recognised".
      return GoToCommand.StandardDisplay.none;
    }

    public static string StdDispToStr(GoToCommand.StandardDisplay type)
    {
      switch (type)
      {
        case GoToCommand.StandardDisplay.home:
          return Home;
        case GoToCommand.StandardDisplay.board:
          return Board;
        case GoToCommand.StandardDisplay.keyboard:
          return Keyboard;
        case GoToCommand.StandardDisplay.email:
          return Email;
        case GoToCommand.StandardDisplay.sms:
          return Sms;
        case GoToCommand.StandardDisplay.WelcomePage:
          return WelcomePage;
        case GoToCommand.StandardDisplay.ViewReadyMades:
          return ViewReadyMades;
        case GoToCommand.StandardDisplay.SetupWizard:
          return SetupWizard;
        case GoToCommand.StandardDisplay.ChangeUser:
          return ChangeUser;
        case GoToCommand.StandardDisplay.StartupPage:
          return StartupPage;
      }
      // Reached for none and any unlisted value, so a round trip from none gives null rather than
      // an empty string.
      return null;
    }

    /// <summary>
    /// These values are read once, when the class is first used. A later change of culture is not
    /// reflected in either conversion.
    /// </summary>
    private static readonly string Home = Properties.MiscResources.FavoritHomeDisplay;
    private static readonly string Board = Properties.MiscResources.FavoritBoard;
    private static readonly string Keyboard = Properties.MiscResources.FavoritKeyboard;
    private static readonly string Email = Properties.MiscResources.FavoritEmail;
    private static readonly string Sms = Properties.MiscResources.FavoritSMS;
    private static readonly string WelcomePage = Properties.MiscResources.OtherWelcomePage;
    private static readonly string ViewReadyMades = Properties.MiscResources.OtherViewReadyMades;
    private static readonly string SetupWizard = Properties.MiscResources.OtherSetupWizard;
    private static readonly string ChangeUser = Properties.MiscResources.OtherChangeUser;
    private static readonly string StartupPage = Properties.MiscResources.OtherStartupPage;
  }
}
