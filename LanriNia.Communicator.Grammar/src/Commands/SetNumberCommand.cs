/*
 * Grammar command that sets the grammar document's verb number to singular or plural when run. Its
 * one parameter is saved under the name Numer as the enum's integer written as text. ShowDialog
 * writes it, and Execute and GetDetails read it back, each passing singular as the default to the
 * lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
    class SetNumberCommand : PluginCommandClass<GrammarDocument>
    {
        #region Constants

        //Param Values
        private const string ParameterNumer = "Numer";

        private static string CommandID => "{A6D4E425-BC7E-4f70-99F5-7A9DEBF5BF45}";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SetNumberCommand() :
            base(CommandID,
                GrammarRes.SetNumberCommandName,
                GrammarRes.SetNumberCommandInfo,
                GrammarRes.Grammar,
                GrammarRes.WriteVerb)
        {
            // Command takes parameters
            HasDialog = true;
        }

        /// <summary>
        /// Sets the button number to either singular or plural.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            // The integer read back is cast straight to VerbNumber; a C# enum cast does not check
            // that the value names a defined member.
            Document.Number = (VerbNumber)GetPropertyValue(properties, ParameterNumer,
                (int)VerbNumber.Singular);
        }


        /// <summary>
        /// Show dialog that allows the user to set the number for verb conjugations. 
        /// </summary>
        public override bool ShowDialog(
            List<IProperty> properties)
        {
            // The dialog is primed with the stored number. If reading it throws, the error is
            // shown and the dialog still opens.
            SetNumberCommandDialog dialog = new SetNumberCommandDialog();

            try
            {
                dialog.Number = (VerbNumber)GetPropertyValue(properties, ParameterNumer, (int)VerbNumber.Singular);
                dialog.DialogText = Name;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            // show dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                // On cancel the parameter list is left untouched and false is reported.
                return false;
            }
            // Clearing first leaves exactly one parameter, so no stale or duplicate Numer entry
            // outlives a confirmed edit.
            properties.Clear();
            properties.Add(new PropertyClass(ParameterNumer, ((int)dialog.Number).ToString()));
            return true;
        }

        /// <summary>
        /// Returns a string with command details
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var number = (VerbNumber)GetPropertyValue(properties, ParameterNumer,
                (int)VerbNumber.Singular);
            // Any value other than singular, NotSet included, is described as plural.
            if (number == VerbNumber.Singular)
                return GrammarRes.SingularNumber;
            return GrammarRes.PluralNumber;
        }
    }
}
