using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LanriNia.Communicator.Facebook.Forms;
using LanriNia.Communicator.Facebook.Properties;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.Facebook.Commands.Browser
{
    /// <summary>
    /// Select the type of form the browser is to display.
    /// </summary>
    internal class ChooseForm : PluginCommandClass<FacebookDocument>
    {
        /// <summary>
        /// ID of command type.
        /// </summary>
        public const string CommandId = "{CDF42A45-FD43-4983-BA66-11FF989BEDC5}";

        /// <summary>
        /// Initializes a new instance of the ChooseForm class.
        /// </summary>
        public ChooseForm()
            : base(CommandId, Resources.CommandChooseFormName, Resources.CommandChooseFormDescription, Resources.MainGroupName, Resources.SubBrowser)
        {
            // HasDialog makes the host call ShowDialog when the command is set up, so the form
            // choice gets stored as the "Form" property.
            HasDialog = true;
            // ButtonOnlyCommand keeps this command tied to a button.
            ButtonOnlyCommand = true;
        }

        /// <summary>
        /// Called once when the command is invoked.
        /// </summary>
        /// <param name="properties">Properties</param>
        public override void Execute(List<IProperty> properties)
        {
            // If "Form" was never set, the default of 0 picks the first HtmlForm value.
            HtmlForm formToDisplay = GetHtmlFormSelection(properties);
            // The browser gets the enum name as text, not its number, so renaming an HtmlForm
            // member changes what is sent.
            Document.Browser.ChooseForm(formToDisplay.ToString());
        }

        /// <summary>
        /// Shows a dialog with information requested by the command.  Dialogs are only called
        ///     for commands when the command has HasDialog set to True.  The properties are
        ///     collected in a property list and returned to the main application for later
        ///     use in the ExecuteCommand API.  The plug-in is expected to update the settings
        ///     they have been edited by the user if any are used in the Properties list.
        ///     Changes to the dialog should dynamically update the Name of the command on the
        ///     button to reflect the setting that has been configured.
        /// </summary>
        /// <param name="properties">A list of properties that can be populated by the dialog
        ///     box for the command.</param>
        /// <returns>True on success or false on failure and nothing will be updated.</returns>
        public override bool ShowDialog(List<IProperty> properties)
        {
            // The selector opens on the form already stored, or on the first form if none is
            // stored yet.
            HtmlForm formToDisplay = GetHtmlFormSelection(properties);
            using (HtmlFormSelector formSelector = new HtmlFormSelector(formToDisplay))
            {
                formSelector.DialogText = Name;
                if (formSelector.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // The list is cleared first so it holds exactly one "Form" entry; the number is
                // written invariantly so that the int cast in GetHtmlFormSelection reads it back.
                properties.Clear();
                properties.Add(new PropertyClass("Form", ((int)formSelector.Form).ToString(CultureInfo.InvariantCulture)));
            }

            // This is only reached when the dialog is accepted, and the chosen form is saved.
            return true;
        }

        /// <summary>
        /// Gets the HtmlForm value depending on the declared properties and revert to the
        ///     first form value as default
        /// </summary>
        /// <param name="properties">The read-only, specified properties list to this command</param>
        /// <returns>HtmlForm value of the Form property</returns>
        private HtmlForm GetHtmlFormSelection(List<IProperty> properties)
        {
            // The stored value is the enum's integer, and Email is the fallback when the property is
            // missing.
            return (HtmlForm)GetPropertyValue(properties, "Form", (int)HtmlForm.Email);
        }
    }
}
