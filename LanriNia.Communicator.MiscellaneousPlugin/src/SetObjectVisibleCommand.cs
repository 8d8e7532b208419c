/*
 * Defines a plugin command that shows, hides or flips the Visible flag of one named display object
 * on the active page. ShowDialog opens SetVisibleCommandDialog, seeded from the stored properties.
 * On OK it replaces them with the object name and the visibility mode, written as the mode's
 * integer value. Execute and GetDetails read the same two property keys back and run the mode
 * through ParseVisibility. Execute then changes the object, and GetDetails builds a short summary.
 * When either value is missing, the defaults are an empty name and mode None, so the command has
 * nothing to act on until the dialog has stored them.
 */
using System.Collections.Generic;
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using System.Linq;
using LanriNia.Communicator.PluginUtilities.Displays;

namespace LanriNia.Communicator.MiscellaneousPlugin
{
    public class SetObjectVisibleCommand : PluginCommandClass<MiscellaneousPlugin>
    {
        /// <summary>
        ///   GUID
        /// </summary>
        public static string CommandID
        {
            get
            {
                return "{58A77A20-D96B-45ed-9633-DD62DA4F1417}";
            }
        }

        /// <summary>
        /// The member order fixes the numbers stored in the properties: None is 0, On is 1, Off is
        /// 2 and Invert is 3.
        /// </summary>
        public enum Visibility
        {
            None,
            On,
            Off,
            Invert
        }

        /// <summary>
        /// Accepts either a word form or the stored integer. For example "2" parses to 2 and casts
        /// to Off, while text that is neither a known word nor a number gives None. An integer
        /// outside 0 to 3 is cast unchanged and later matches none of the named cases.
        /// </summary>
        private Visibility ParseVisibility(string old)
        {
            switch (old)
            {
                case "on": return Visibility.On;
                case "off": return Visibility.Off;
                case "invert": return Visibility.Invert;
                case "none": return Visibility.None;
                default:
                    {
                        int numberIndex;
                        if (int.TryParse(old, out numberIndex))
                        {
                            return (Visibility)numberIndex;
                        }
                        return Visibility.None;
                    }
            }
        }

        /// <summary>
        /// Keys under which the object name and the visibility mode are kept in the command's
        /// property list.
        /// </summary>
        public const string ObjectNameProperty = "objectName";
        public const string ObjectVisibilityProperty = "objectVis";
        // the constructor calls into its base class constructor providing all required information for the command to exist
        public SetObjectVisibleCommand()
          : base(CommandID, Properties.MiscResources.VisibleCommandName,
                          Properties.MiscResources.VisibleCommandDescription, Properties.MiscResources.MiscelaneousGroupName, Properties.MiscResources.SubDisplayControl)
        {
            this.HasDialog = true;
        }

        /// <summary>
        /// The Execute is called when the command is executed to perform its action     
        /// </summary>
        /// <param name="properties"> A list of properties for this command. Use GetPropertyValue to retrieve parameters from this list.</param>
        public override void Execute(List<IProperty> properties)
        {
            var objName = this.GetPropertyValue(properties, ObjectNameProperty, string.Empty);
            // The fallback "0" parses to None, so a command with no stored mode skips all the work
            // below.
            var visibility = ParseVisibility(this.GetPropertyValue(properties, ObjectVisibilityProperty, "0"));
            if (visibility != Visibility.None)
            {
                // The name is looked up among the objects of the page active at execution time.
                // When the lookup yields null, nothing changes.
                var c = Document.DisplayDocument.Display.ActivePage.DisplayObjects as DisplayObjectCollectionClass;
                var collection = new DisplayObjectCollectionHandler(c);
                var toSet = collection.GetObjectByName(objName);
                if (toSet != null)
                {
                    switch (visibility)
                    {
                        case Visibility.On: { toSet.Visible = true; break; }
                        case Visibility.Off: { toSet.Visible = false; break; }
                        // Invert reads the current flag, so running the command twice restores the
                        // original state.
                        case Visibility.Invert: { toSet.Visible = !toSet.Visible; break; }
                        default: return;
                    }

                }
            }
        }

        public override bool ShowDialog(List<IProperty> properties)
        {
            var objName = this.GetPropertyValue(properties, ObjectNameProperty, string.Empty);
            var visibility = ParseVisibility(this.GetPropertyValue(properties, ObjectVisibilityProperty, "0"));

            var c = Document.DisplayDocument.Display.ActivePage.DisplayObjects as DisplayObjectCollectionClass;
            var collection = new DisplayObjectCollectionHandler(c);
            // The dialog receives the parsed previous mode. None, including the "0" default, shows
            // up as the toggle option.
            var dlg = new SetVisibleCommandDialog(collection, objName, visibility);
            dlg.DialogText = Properties.MiscResources.VisibleCommandName;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Clearing first leaves exactly the two keys. The mode is written as its integer,
                // so Off becomes "2", which ParseVisibility reads back.
                properties.Clear();
                properties.Add(new PropertyClass(ObjectNameProperty, dlg.ObjectName));
                properties.Add(new PropertyClass(ObjectVisibilityProperty, ((int)dlg.Visibility).ToString()));
                return true;
            }
            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            var visibility = ParseVisibility(this.GetPropertyValue(properties, ObjectVisibilityProperty, "0"));
            // A missing name shows as "Error" in the summary. A mode outside On, Off and Invert
            // yields just "error" with no name.
            var name = this.GetPropertyValue(properties, ObjectNameProperty, "Error");
            switch (visibility)
            {
                case Visibility.On:
                    return Properties.MiscResources.On + " " + name;
                case Visibility.Off:
                    return Properties.MiscResources.Off + " " + name;
                case Visibility.Invert:
                    return Properties.MiscResources.Invert + " " + name;
                default:
                    return "error";
            }
        }
    }
}
