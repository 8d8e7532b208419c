/*
 * Moves the communicator window by a distance or applies one of several window actions, driven by
 * an "action" property and a "distance" property. ShowDialog collects both through
 * ManageCommunicotorDialog and stores the action as its integer value. Execute and GetDetails read
 * the values back through ParseAction. A missing action reads as "0", which is none. Only the
 * movement actions use the distance, which defaults to 100 when it is absent.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Desktop.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Desktop
{
    public class ManageCommunicatorCommand : PluginCommandClass<DesktopPlugin>
    {
        public const string ActionProperty = "action";
        public const string DistanceProperty = "distance";

        public static string CommandID { get { return "{C5ACCB86-5974-4917-9E9B-306CEFBEEC2C}"; } }

        /// <summary>
        /// ShowDialog writes the integer values, and these follow the declaration order (none is 0,
        /// up 1, down 2 and so on), so reordering the members changes the meaning of stored
        /// properties.
        /// </summary>
        public enum Action { none, up, down, left, right, minimize, toggle, apply, decorate }

        public ManageCommunicatorCommand()
            : base(CommandID, DesktopResources.CommunicatorWindowCommandName,
                DesktopResources.CommunicatorWindowCommandDescription,
                DesktopResources.DesktopGroupName,
               DesktopResources.WindowsSubGroup)
        {
            HasDialog = true;
        }

        public override void Execute(List<IProperty> properties)
        {
            Action action = ParseAction(GetPropertyValue(properties, ActionProperty, "0"));
            int distance = GetPropertyValue(properties, DistanceProperty, 100);
            // none does nothing, and that includes any value ParseAction could not read.
            if (action != Action.none)
            {
                var tempWindow = this.Document.DisplayDocument.Application.Tools.Window;
                int x = tempWindow.Left;
                int y = tempWindow.Top;
                // Example: action "2" is down. With no distance property and Top at 50, y becomes
                // 150, so the window moves down by 100.
                switch (action)
                {
                    case Action.up:
                        y -= distance;
                        break;
                    case Action.down:
                        y += distance;
                        break;
                    case Action.left:
                        x -= distance;
                        break;
                    case Action.right:
                        x += distance;
                        break;
                    // Non-movement actions act on the window and return, which skips the position
                    // update below.
                    case Action.minimize:
                        tempWindow.Minimized = true;
                        return;
                    case Action.toggle:
                        tempWindow.ToggleWindowStyle();
                        return;
                    case Action.apply:
                        tempWindow.ResetWindowStyle();
                        return;
                    case Action.decorate:
                        tempWindow.Decorate();
                        return;
                    default:
                        return;
                }

                tempWindow.Left = x;
                tempWindow.Top = y;
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            // The dialog is seeded with the stored action and distance, so editing starts from the
            // current values.
            Action action = ParseAction(GetPropertyValue(properties, ActionProperty, "0"));
            int distance = GetPropertyValue(properties, DistanceProperty, 100);
            ManageCommunicotorDialog activateCommunicatorForm = new ManageCommunicotorDialog(action, distance);
            activateCommunicatorForm.DialogText = Name;
            // On OK the old properties are replaced wholesale; on any other result they are left
            // untouched.
            if (activateCommunicatorForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Add new properties
                properties.Clear();
                properties.Add(new PropertyClass(ActionProperty, ((int)activateCommunicatorForm.Action).ToString()));
                distance = activateCommunicatorForm.Distance;
                // Only the four movement actions store a distance; the others keep just the
                // action.
                if (activateCommunicatorForm.Action == Action.down || activateCommunicatorForm.Action == Action.left ||
                    activateCommunicatorForm.Action == Action.right || activateCommunicatorForm.Action == Action.up)
                {
                    // A zero distance for a movement action returns false. By then the list has
                    // already been cleared and holds only the action entry.
                    if (distance != 0)
                    {
                        properties.Add(new PropertyClass(DistanceProperty, distance.ToString()));
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            Action action = ParseAction(GetPropertyValue(properties, ActionProperty, "0"));
            int distance = GetPropertyValue(properties, DistanceProperty, 100);
            string details = "";
            // Builds a localized label. Movement actions append a space and the distance, for
            // example the Up resource text followed by " 100".
            switch (action)
            {
                case Action.up:
                    details += DesktopResources.Up;
                    details += " " + distance.ToString();
                    break;
                case Action.down:
                    details += DesktopResources.Down;
                    details += " " + distance.ToString();
                    break;
                case Action.left:
                    details += DesktopResources.Left;
                    details += " " + distance.ToString();
                    break;
                case Action.right:
                    details += DesktopResources.Right;
                    details += " " + distance.ToString();
                    break;
                case Action.minimize:
                    details += DesktopResources.Minimize;
                    break;
                case Action.toggle:
                    details += DesktopResources.ToggleWindowStyle;
                    break;
                case Action.apply:
                    details += DesktopResources.ApplyWindowStyle;
                    break;
                case Action.decorate:
                    details += DesktopResources.Decorate;
                    break;
                default:
                    // Reached for none and for numbers that fall outside the enum.
                    details += "error";
                    break;
            }

            return details;
        }

        /// <summary>
        /// Accepts either a member name, matched case-sensitively, or an integer string. An integer
        /// is cast without a range check, so "42" yields an undefined Action that Execute ignores
        /// and GetDetails shows as "error". Anything else returns none.
        /// </summary>
        private Action ParseAction(string old)
        {
            switch (old)
            {
                case "none":
                    return Action.none;
                case "up":
                    return Action.up;
                case "down":
                    return Action.down;
                case "left":
                    return Action.left;
                case "right":
                    return Action.right;
                case "minimize":
                    return Action.minimize;
                case "toggle":
                    return Action.toggle;
                case "apply":
                    return Action.apply;
                case "decorate":
                    return Action.decorate;
                default:
                    int result;
                    if (Int32.TryParse(old, out result))
                    {
                        return (Action)result;
                    }
                    break;
            }
            return Action.none;
        }
    }
}
