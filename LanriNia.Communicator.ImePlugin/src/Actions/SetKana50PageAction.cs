/*
 * Plugin command that sets which page of the 50-key kana keyboard is shown, storing the choice in
 * Document.Kana50SelectedPage and then refreshing the buttons of Kana50KeyboardKeyButtonType. The
 * page lives in one property as the integer text of a Kana50Page value: ShowDialog edits it,
 * GetDetails turns it into a label, and Execute applies it. All three fall back to 2 when the
 * property is absent.
 */
namespace LanriNia.Communicator.ImePlugin.Actions
{
    using System.Windows.Forms;
    using System.Collections.Generic;
    using Dialogs;
    using PluginBase;
    using ButtonTypes;

    /// <summary>
    /// Plugin command that changes Hiragana50 keyboard mode page
    /// Command ID : {F6E317DC-834E-4203-A406-096336EB667D}
    /// </summary>
    internal class SetKana50PageAction : PluginCommandClass<ImePlugin>
    {
        /// <summary>
        /// Property key for the page integer; ShowDialog writes it and Execute and GetDetails read
        /// it, so all three must use the same key.
        /// </summary>
        public const string TypeProperty = "ImeKeyboardMode";

        public static string CommandID
        {
            get { return "{F6E317DC-834E-4203-A406-096336EB667D}"; }
        }

        /// <summary>
        /// Public constructor
        /// </summary>
        public SetKana50PageAction()
            : base(
                CommandID,
                Properties.Resources.Kana50KeyboardSetPageAction,
                Properties.Resources.Kana50KeyboardSetPageActionDescription,
                Properties.Resources.ImePluginName,
                Properties.Resources.KeyboardSubGroup)
        {
            // Marks that this command has a parameter dialog and links it to one connected button
            // type by its GUID.
            HasDialog = true;
            ConnectedButtonTypeIDs = new List<string>();
            ConnectedButtonTypeIDs.Add("{8FB9359B-7577-4ccf-AE81-564D4AC27A27}");
        }

        /// <summary>
        /// The Command
        /// </summary>
        /// <param name="properties">Properties with type Kana50Page</param>
        public override void Execute(List<IProperty> properties)
        {
            // A missing property yields 2, the same default ShowDialog and GetDetails use, so an
            // unconfigured command shows and acts consistently.
            Kana50Page kana50Page = (Kana50Page)GetPropertyValue(properties, TypeProperty, 2);

            // A value matching none of the cases leaves the page unchanged, though the buttons are
            // still refreshed below.
            switch (kana50Page)
            {
                case Kana50Page.Page1:
                    Document.Kana50SelectedPage = Kana50SelectedPage.Page1;
                    break;

                case Kana50Page.Page2:
                    Document.Kana50SelectedPage = Kana50SelectedPage.Page2;
                    break;
                
                case Kana50Page.Toggle:
                    // Toggle only flips pages while the keyboard mode is Kana; in any other mode
                    // it resets to Page1.
                    if (Document.KeyBoardMode != KanaKeyBoardMode.Kana)
                    {
                        Document.Kana50SelectedPage = Kana50SelectedPage.Page1;
                        break;
                    }

                    // Example: Page1 becomes Page2, while Page2 or any other stored page becomes
                    // Page1.
                    if (Document.Kana50SelectedPage == Kana50SelectedPage.Page1)
                    {
                        Document.Kana50SelectedPage = Kana50SelectedPage.Page2;
                    }
                    else
                    {
                        Document.Kana50SelectedPage = Kana50SelectedPage.Page1;
                    }

                    break;
            }

            // Refresh runs after every branch so key buttons redraw with the page just set; unlike
            // SetKana25PageAction, no page-number button type is refreshed here.
            Document.UpdateButtons(Kana50KeyboardKeyButtonType.ButtonTypeID);
        }

        /// <summary>
        /// Shows dialog as part of OnMenuClick or OnButtonPressed
        /// Passed in properties can be changed by the dialog
        /// </summary>
        /// <param name="properties">Properties to Change</param>
        /// <returns>True if popup dialog was confirmed, false to undo the action</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            SetHiragana50KeyboardPageDialog dialog = new SetHiragana50KeyboardPageDialog();
            dialog.DialogText = Name;
            dialog.Kana50Page = (Kana50Page)GetPropertyValue(properties, TypeProperty, 2);
            
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Replacing the list leaves exactly one property, the chosen page as integer text,
                // which Execute later casts back.
                properties.Clear();
                properties.Add(new PropertyClass(TypeProperty, ((int)dialog.Kana50Page).ToString()));
                return true;
            }

            // Any result other than OK leaves the properties untouched.
            return false;
        }

        /// <summary>
        /// Details to Add after action name 
        /// </summary>
        /// <param name="properties">Properties to use</param>
        /// <returns>Info</returns>
        public override string GetDetails(List<IProperty> properties)
        {
            Kana50Page kana50Page = (Kana50Page)GetPropertyValue(properties, TypeProperty, 2);

            switch (kana50Page)
            {
                case Kana50Page.Page1:
                    return Properties.Resources.KanaPage1;
                case Kana50Page.Page2:
                    return Properties.Resources.KanaPage2;
                case Kana50Page.Toggle:
                    return Properties.Resources.ToggleKanaPage1Page2;
            }

            // Values outside the three cases give an empty detail string.
            return string.Empty;
        }
    }
}
