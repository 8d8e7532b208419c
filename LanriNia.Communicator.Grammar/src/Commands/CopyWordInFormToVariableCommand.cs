/*
 * Sets up and runs a command that stores one inflected form of a word in a named variable.
 * GetProperties, GetDetails and ShowDialog each wrap the raw property list in
 * CopyWordInFormToVariableCommandProperties, whose getters and setters read and write that same
 * list, so the list holds all the settings between calls. GetValue takes the word id from the
 * given WordInfo and asks the configured grammar for the chosen form. ShowDialog fills a dialog
 * from the stored settings and writes the user's choices back to the list only when the dialog
 * closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.Grammar.CustomProperties;
using LanriNia.Communicator.Grammar.Dialogs;
using LanriNia.Communicator.Grammar.Properties;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Grammar.Commands
{
    internal class CopyWordInFormToVariableCommand : CopyWordInfoToVariableCommand<CopyWordInFormToVariableCommandProperties>
    {
        private const String CommandID = "{65EE36A8-B623-4B50-BE4F-109082D7954B}";

        internal CopyWordInFormToVariableCommand()
          : base( CommandID, GrammarRes.CopyWordInFormToVariableCommandName, GrammarRes.CopyWordInFormToVariableCommandDescription )
        {
            HasDialog = true;
        }

        protected override CopyWordInFormToVariableCommandProperties GetProperties( List<IProperty> propertiesList )
        {
            return new CopyWordInFormToVariableCommandProperties( Document.GrammarHandler, propertiesList );
        }

        protected override string GetValue( CopyWordInFormToVariableCommandProperties properties, WordInfo wordInfo )
        {
            var wordId = wordInfo.WordId ;
            InflectionForm inflectionForm = properties.InflectionForm;
            
            // The form comes from the stored inflection form; if the stored id is not found in the
            // word class, the class's first form is used.
            return properties.LanguageGrammar.GetInflectedForm( wordId, inflectionForm );
        }

        /// <summary>
        /// Gets details for this command.
        /// </summary>
        /// <param name="propertiesList"> Plugin properties. </param>
        /// <returns> Details. </returns>
        public override String GetDetails( List<IProperty> propertiesList )
        {
            // The details shown for the command are just the configured variable name.
            var properties = new CopyWordInFormToVariableCommandProperties( Document.GrammarHandler, propertiesList );
            return properties.VariableName;
        }

        public override Boolean ShowDialog( List<IProperty> propertiesList )
        {
            var properties = new CopyWordInFormToVariableCommandProperties( Document.GrammarHandler, propertiesList );
            if( !CheckLanguageGrammar( properties ) )
            {
                return false;
            }
            
            var dialog = new CopyWordInFormToVariable( Document.GrammarHandler, properties.LanguageGrammar, 
                                                       properties.WordClass, 
                                                       properties.InflectionForm, properties.VariableName );
            dialog.DialogText = Name;
            
            // On any result other than OK nothing is written back, so the property list keeps its
            // earlier values.
            if( dialog.ShowDialog() == DialogResult.OK )
            {
                properties.LanguageGrammar = dialog.LanguageGrammar;
                properties.WordClass = dialog.WordClass;
                properties.InflectionForm = dialog.InflectionForm;
                properties.VariableName = dialog.VariableName;
                return true;
            }
            return false;
        }
    }
}
