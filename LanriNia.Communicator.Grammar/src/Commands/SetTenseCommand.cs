/*
 * Grammar command that sets the grammar document's verb tense when run. It chooses among
 * infinitive, present, past, perfect, future and the present and past participles. The tense is
 * kept as one parameter named Tense that holds the enum's integer as text. ShowDialog writes it
 * once the user confirms, and Execute and GetDetails read it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using System;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.Grammar.Commands
{
    class SetTenseCommand : PluginCommandClass<GrammarDocument>
    {
        #region Constants

        //Param Values
        private const string ParameterTense = "Tense";

        private static string CommandID => "{DA5CE0FF-207E-4234-B002-A5EFE0DA4295}";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SetTenseCommand() :
            base(CommandID,
                GrammarRes.SetTenseCommandName,
                GrammarRes.SetTenseCommandInfo,
                GrammarRes.Grammar,
                GrammarRes.WriteVerb)
        {
            // Command takes parameters
            HasDialog = true;
        }

        /// <summary>
        /// Sets the button tense
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            // Infinitive is the default passed to the lookup, the same one ShowDialog and
            // GetDetails pass, so all three read a missing value alike.
            Document.Tense = (VerbTense)GetPropertyValue(properties, ParameterTense, (int)VerbTense.Infinitive);
        }

        /// <summary>
        /// Show dialog that allows the user to set the tense for verb conjugations. 
        /// </summary>
        public override bool ShowDialog(
            List<IProperty> properties)
        {
            SetTenseCommandDialog dialog = new SetTenseCommandDialog();

            try
            {
                // The dialog starts on the stored tense.
                dialog.Tense = (VerbTense)GetPropertyValue(properties, ParameterTense, (int)VerbTense.Infinitive);
                dialog.DialogText = Name;
            }
            catch (Exception ex)
            {
                // A failure while reading the stored tense is shown to the user but does not stop
                // the dialog from opening.
                ExceptionHandler.ShowException(ex);
            }

            // show dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // Clearing first leaves only the new Tense entry in the caller's list.
            properties.Clear();
            properties.Add(new PropertyClass(ParameterTense, ((int)dialog.Tense).ToString()));
            return true;

        }

        /// <summary>
        /// Returns a string with command details
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var tense = (VerbTense) GetPropertyValue(properties, ParameterTense, (int)VerbTense.Infinitive);
            // Maps each known tense to its localized name from GrammarRes.
            switch (tense)
            {
                case VerbTense.Infinitive:
                    return GrammarRes.Infinitive;
                
                case VerbTense.Future:
                    return GrammarRes.Future;

                case VerbTense.PastParticiple:
                    return GrammarRes.PastParticiple;

                case VerbTense.Past:
                    return GrammarRes.Past;

                case VerbTense.Perfect:
                    return GrammarRes.Perfect;

                case VerbTense.PresentParticiple:
                    return GrammarRes.PresentParticiple;

                case VerbTense.Present:
                    return GrammarRes.Present;

                // Values with no case here, such as NotSet or an out-of-range integer from the
                // stored text, are described by an empty string.
                default: return "";
            }

        }
    }
}
