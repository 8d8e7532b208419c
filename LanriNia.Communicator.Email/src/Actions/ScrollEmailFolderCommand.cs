/*
 * Scrolls the email folder list up or down by the number of folder rows the active page can show.
 * Execute stops early when the display document, display or active page is missing.
 * EmailFolderSize scans a fixed set of button type IDs and passes the largest list size to the
 * document. ShowDialog and GetDetails store and describe the ScrollDirection property.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.Actions
{
    class ScrollEmailFolderCommand : PluginCommandClass<EmailDocument>
    {
        public new const string CommandID = "{2D20AD3B-8A23-462b-8064-DAD67905A279}";
        public const string ScrollDirectionPropertyName = "ScrollDirection";

        /// <summary>
        /// Button type IDs whose list positions make up the folder view. EmailFolderSize checks all
        /// eleven.
        /// </summary>
        private static string[] EmailFolderButtonTypeIDs = new string[] {
            "{4E8D6C51-8368-4ab4-A7A1-7C13946717FE}",
            "{962C6749-77A1-4b9f-A552-455C16E93268}",
            "{FFCD286D-122D-4f22-AB77-EA758D3AED92}",
            "{D9870A9E-625A-40a3-848E-EF1208CCFDEF}",
            "{BF4F16BE-0916-4e2e-B1D4-0BD463120A26}",
            "{6F68A32C-EAA4-4ec3-85A7-6B2C7BB26620}",
            "{458F2722-1434-4470-874E-44A17C2E4E5A}",
            "{29559036-0BDD-4dd6-AB96-E2072AE106C2}",
            "{9207FE89-DE43-400a-BC6C-1BB72BAC7A92}",
            "{26B38D3A-F434-43a7-AF5E-E8076F218DF6}",
            "{B48C8EF8-BB9D-4881-9C66-4EFE30EBF18B}" };

        public ScrollEmailFolderCommand()
            : base(CommandID, Resources.ScrollEmailFolderCommandName, Resources.ScrollEmailFolderCommandDescription, Resources.CommandGroupName, Resources.EmailFolderCommandSubGroupName)
        {
            HasDialog = true;
        }

        /// <summary>
        /// Returns the largest "highest index plus one" across all the IDs. For example, if one
        /// type reaches index 9 and the others stay lower, the result is 10. Because the running
        /// maximum starts at 0, a page where every lookup gives -1 or less yields 0. The method is
        /// internal and static, so other code in the assembly can size the folder view without an
        /// instance.
        /// </summary>
        internal static int EmailFolderSize(IPage page)
        {
            int nMaxItems = 0;
            for (int i = 0; i < EmailFolderButtonTypeIDs.Length; ++i)
            {
                nMaxItems = Math.Max(nMaxItems, page.GetHighestListIndexByType(EmailFolderButtonTypeIDs[i]) + 1);
            }
            return nMaxItems;
        }

        public override void Execute(List<IProperty> properties)
        {
            DisplayDocument displayDoc = Plugin.DisplayDocument;
            // Each of these three checks ends the command quietly instead of scrolling with no
            // page to measure.
            if (displayDoc == null)
            {
                return;
            }

            Display display = displayDoc.Display;
            if (display == null)
            {
                return;
            }

            Page page = displayDoc.Display.ActivePage;
            if (page == null)
            {
                return;
            }

            // The folder page size is measured on the page that is active right now.
            int maxItems = EmailFolderSize(page);

            // Down is the default when the property is absent. Any other value takes the up
            // branch.
            int scrollDirection = GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (scrollDirection == (int)ScrollDirection.Down)
            {
                Document.ScrollFolderDown(maxItems);
            }
            else
            {
                Document.ScrollFolderUp(maxItems);
            }
        }
        public override bool ShowDialog(List<IProperty> properties)
        {
            VerticalScrollDirectionDialog dlg = new VerticalScrollDirectionDialog(Name);

            // The dialog opens on the stored direction, or on Down when none is stored.
            dlg.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // On OK the list keeps only the ScrollDirection entry. On cancel it is untouched
                // and false is returned.
                properties.Clear();
                properties.Add(new PropertyClass(ScrollDirectionPropertyName, ((int)dlg.ScrollDirection).ToString()));
                return true;
            }

            return false;
        }

        public override string GetDetails(List<IProperty> properties)
        {
            // Values other than Down and Up give an empty description, although Execute treats
            // them as up.
            switch (GetPropertyValue(properties, ScrollDirectionPropertyName, (int)ScrollDirection.Down))
            {
                case (int)ScrollDirection.Down:
                    return Resources.ScrollDirectionDown;
                case (int)ScrollDirection.Up:
                    return Resources.ScrollDirectionUp;
                default:
                    return String.Empty;
            }
        }
    }
}
