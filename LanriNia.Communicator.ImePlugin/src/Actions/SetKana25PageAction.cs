namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Dialogs;
    using PluginBase;
    using ButtonTypes;

    /// <summary>
    /// Plugin command to Change 25Kana keyboard mode page and update all 25Kana keyboard buttons to the new mode
    /// Command ID : {8DD619BF-FC83-403a-B4EC-DBCB8C935FE1}
    /// </summary>
    internal class SetKana25PageAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Holds the Kana25Page enum stored as its integer text.
        /// </summary>
        public const string TypeProperty = "Kana25Page";

        /// <summary>
        /// Stable identifier for this command; saved actions refer to it.
        /// </summary>
        public static string CommandID
        {
            get { return "{8DD619BF-FC83-403a-B4EC-DBCB8C935FE1}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public SetKana25PageAction()
            : base(
                CommandID,
                Properties.Resources.SetKana25PageActionName,
                Properties.Resources.SetKana25PageActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.KeyboardSubGroup)
        {
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            // This ID is the same page-number button type that Execute refreshes below.
            ConnectedButtonTypeIDs.Add("{B01FED7A-5177-4549-A911-815652EA2DD2}");
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties with type Kana25Page</param>
        public override void Execute(List<IProperty> properties)
        {
            // A missing property gives 0, cast to Kana25Page.
            Kana25Page kana25Page = (Kana25Page)GetPropertyValue(properties, TypeProperty, 0);

            // Values that match no listed page leave the selected page unchanged, though both
            // updates below still run.
            switch (kana25Page)
            {
                case Kana25Page.Page1:
                    Document.Kana25SelectedPage = Kana25SelectedPage.Page1;
                    break;

                case Kana25Page.Page2:
                    Document.Kana25SelectedPage = Kana25SelectedPage.Page2;
                    break;

                case Kana25Page.Page3:
                    Document.Kana25SelectedPage = Kana25SelectedPage.Page3;
                    break;
            }

            // The key buttons are refreshed first, then the page-number buttons, so both show the
            // new page.
            Document.UpdateButtons(Kana25KeyboardKeyButtonType.ButtonTypeID);

            // Updating Page number buttons
            Document.UpdateButtons("{B01FED7A-5177-4549-A911-815652EA2DD2}");
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetKana25KeyboardPageActionDialog dialog = new SetKana25KeyboardPageActionDialog();
            dialog.DialogText = Name;
            dialog.Kana25Page = (Kana25Page)GetPropertyValue(properties, TypeProperty, 0);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                properties.Clear();
                // Stored as the enum's integer text so GetPropertyValue can read it back as an
                // int.
                properties.Add(new PropertyClass(TypeProperty, ((int)dialog.Kana25Page).ToString()));
                return true;
            }

            return false;
        }

        /// <summary>
        /// Details to add after the name of the function in the actions window
        /// </summary>
        /// <param name="properties">Properties to use</param>
        /// <returns>Info</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            Kana25Page kana25Page = (Kana25Page)GetPropertyValue(properties, TypeProperty, 0);

            switch (kana25Page)
            {
                case Kana25Page.Page1:
                    return Properties.Resources.KanaPage1;
                case Kana25Page.Page2:
                    return Properties.Resources.KanaPage2;
                case Kana25Page.Page3:
                    return Properties.Resources.KanaPage3;
            }

            // Values with no named page show no details.
            return string.Empty;
        }
    }
}
