/*
 * Grammar command that sets the grammar document's verb person (first, second or third) when run.
 * The person travels as one parameter named Person that holds the enum's integer as text.
 * ShowDialog writes it after the user confirms, and Execute and GetDetails read it back, passing
 * first person as the default.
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
    class SetPersonCommand : PluginCommandClass<GrammarDocument>
    {
        #region Constants

        //Param Values
        private const string ParameterPerson = "Person";

        private static string CommandID => "{282AEE43-8D9D-40a0-9EA4-2957074E8D81}";

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public SetPersonCommand() :
            base(CommandID,
                GrammarRes.SetPersonCommandName,
                GrammarRes.SetPersonCommandInfo,
                GrammarRes.Grammar,
                GrammarRes.WriteVerb)
        {
            // Flags that this command is configured through the dialog in ShowDialog below.
            HasDialog = true;
        }

        /// <summary>
        /// Sets the specified person.
        /// </summary>
        public override void Execute(List<IProperty> properties)
        {
            Document.Person = (VerbPerson)GetPropertyValue(properties, ParameterPerson, (int)VerbPerson.First);
        }

        /// <summary>
        /// Show dialog that allows the user to set the specific person for verb conjugations. 
        /// </summary>
        public override bool ShowDialog(
            List<IProperty> properties)
        {
            SetPersonsCommandDialog dialog = new SetPersonsCommandDialog();

            try
            {
                // If reading the stored value throws, the exception is shown and the dialog still
                // opens.
                dialog.Person = (VerbPerson)GetPropertyValue(properties, ParameterPerson, (int)VerbPerson.First);
                dialog.DialogText = Name;
            }
            catch (Exception ex)
            {
                ExceptionHandler.ShowException(ex);
            }

            // show dialog
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            // Replaces every parameter with the single Person entry. For example, choosing third
            // person stores the integer of VerbPerson.Third as text.
            properties.Clear();
            properties.Add(new PropertyClass(ParameterPerson, ((int)dialog.Person).ToString()));
            return true;

        }

        /// <summary>
        /// Returns a string with command details
        /// </summary>
        public override string GetDetails(List<IProperty> properties)
        {
            var person = (VerbPerson)GetPropertyValue(properties, ParameterPerson, (int)VerbPerson.First);
            switch (person)
            {
                case VerbPerson.First:
                    return GrammarRes.FirstPerson;

                case VerbPerson.Second:
                    return GrammarRes.SecondPerson;

                case VerbPerson.Third:
                    return GrammarRes.ThirdPerson;

                // Values outside the three named persons, such as NotSet or an out-of-range
                // integer, get an empty description.
                default: return "";
            }
        }
    }
}
