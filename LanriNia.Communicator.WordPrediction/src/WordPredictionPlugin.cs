using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WordPrediction.PluginProperties;
using VSCommunicatorLib;
using LanriNia.Communicator.WordPrediction.Properties;
using LanriNia.Communicator.PluginUtilities;

namespace LanriNia.Communicator.WordPrediction
{
	/// <summary>
	/// Class for the Word Prediction Plugin
	/// </summary>
	public class WordPredictionPlugin : PluginClass
	{
		#region Enums

		/// <summary>
		/// Direction used in scrolling the word lists
		/// </summary>
		public enum Direction
		{
			/// <summary>
			/// Scroll up
			/// </summary>
			Up,
			/// <summary>
			/// Scroll down
			/// </summary>
			Down
		}

		#endregion 

		#region Fields

		/// <summary>
		/// Manager for WordPrediction events
		/// </summary>
		private readonly WordPredictionHandler _wordPredictionHandler;

		/// <summary>
		/// Gets the handler for the word prediction
		/// </summary>
		public WordPredictionHandler Handler
		{
			get
			{
				return this._wordPredictionHandler;
			}
		}

		#endregion 

		#region Construction

		/// <summary>
		/// Default constructor
		/// </summary>
		public WordPredictionPlugin() : base()
		{
			//Mandatory properties
			this.ID = "{40F2CCB6-5315-4ea3-BEA5-4A3FCB28CFA0}";
			
	        this.Name = WPRes.                                           PluginName;

			this.Description                        = WPRes.                                           PluginDescription;

			// The handler is created and linked back to this plugin before any command, button
			// type or property is registered, so they can all reach it through Handler.
			this._wordPredictionHandler = new WordPredictionHandler();
			this._wordPredictionHandler.Plugin = this;

			//commands
			this.Commands.Add(new WritePredictedTextCommand());
			this.Commands.Add(new LoadWordListCommand());
			this.Commands.Add(new ScrollWordListCommand());
			this.Commands.Add(new SendPredictedTextCommand());
			this.Commands.Add(new SetStatusCommand());

			// Each entry is cast to PluginCommandClass<WordPredictionPlugin>. A command of any
			// other type added above would throw InvalidCastException while the plugin is being
			// built.
			foreach (PluginCommandClass<WordPredictionPlugin> _command in this.Commands)
			{
				_command.Plugin = this;
				_command.Document = this;
			}

			//button types
			this.ButtonTypes.Add(new WordListButtonType());
			this.ButtonTypes.Add(new PredictionButtonType());
			this.ButtonTypes.Add(new WordListScrollStatusButtonType());

			// The same cast rule applies here, so every button type must derive from
			// PluginButtonTypeClass<WordPredictionPlugin>.
			foreach (PluginButtonTypeClass<WordPredictionPlugin> _buttonType in this.ButtonTypes)
			{
				_buttonType.Plugin = this;
				_buttonType.Document = this;
			}

			//properties
			this.PluginProperties.Add(new DictionaryListSelectedBackgroundColor());
			this.PluginProperties.Add(new DictionaryListSelectedBorderColor());

			// The same cast rule applies here, so every property must derive from
			// PluginPropertyClass<WordPredictionPlugin>.
			foreach (PluginPropertyClass<WordPredictionPlugin> _prop in this.PluginProperties)
			{
				_prop.Plugin = this;
				_prop.Document = this;
			}

			//templates
			this.Templates.Add(new SendButtonTemplate());
			this.Templates.Add(new WriteButtonTemplate());				

		}

		#endregion 

		#region Properties

		/// <summary>
		/// Gets the descriptive information to show on the plugin properties dialog
		/// </summary>
		public override string PluginPropertiesText
		{
			get
			{
				return WPRes.PluginPropertiesText;
				
			}
		}

		#endregion 

		#region Methods

		/// <summary>
		/// Notification from Communicator app of an event.
		/// </summary>
		/// <param name="notifyID">Integer value of the NotifyID event type.</param>
		/// <param name="extraInformation">Extra text, else empty string.</param>
		public override void Notify(int notifyID, string extraInformation)
		{
			// Every notification is ignored until a display document is attached, so events that
			// arrive earlier leave the handler state unchanged.
			if (this.DisplayDocument != null)
			{
				switch (notifyID)
				{
					//statistics reset
					case 14:
						//update the prediction buttons
						ButtonTypeHandler _btHandler = this.DisplayDocument.Application.Tools.ButtonTypeHandler;
						// The buttons are updated and the window redrawn only when the prediction
						// button type is registered with the host.
						if (_btHandler.HasButtonType(PredictionButtonType.ButtonTypeID))
						{
							_btHandler.UpdateButtonsByType(PredictionButtonType.ButtonTypeID);
							this.DisplayDocument.Application.Tools.Window.Refresh();
						}
						break;

					//display running, app asleep
					case 1:

						//don't perform auto-correct for East-Asian languages
                        if (LanguageHelper.IsEastAsianLanguage(this.DisplayDocument.Application.ProgramLanguage))
						{
							// When the display starts, auto-correct is only ever switched off
							// here, for East-Asian languages. Other languages keep their current
							// setting.
							this.DisplayDocument.Application.Tools.WordPrediction.ActiveAutoCorrect = false;
						}

						//ensure display is running
						this.Handler.IsDisplayRunning = true;
						break;

					//display stopping, app sleeping
					case 2:
                        // When the display stops, host prediction is turned off and the handler is
                        // re-enabled. Auto-correct is turned back on only for non East-Asian
                        // languages.
                        this.DisplayDocument.Application.Tools.WordPrediction.Active = false;
						//only auto-correct for non East-Asian languages
                        if (!LanguageHelper.IsEastAsianLanguage(this.DisplayDocument.Application.ProgramLanguage))
						{
							this.DisplayDocument.Application.Tools.WordPrediction.ActiveAutoCorrect = true;
						}
						this.Handler.IsDisplayRunning = false;
                        this.Handler.Enabled = true;
						break;

					case 7:	//network disabled

                        //make sure autocorrect is off (may have been turned on by setting status toggle)
                        if (LanguageHelper.IsEastAsianLanguage(this.DisplayDocument.Application.ProgramLanguage))
                        {
                            // The network-disabled case switches auto-correct off only for
                            // East-Asian languages. Other languages keep whatever the status
                            // toggle left.
                            this.DisplayDocument.Application.Tools.WordPrediction.ActiveAutoCorrect = false;
                        }
						
						//off it if it's on
						if (this.Handler.IsInitialized)
						{
							// Clearing IsInitialized happens only when it is set, so a repeated
							// notification does not write the flag again.
							this.Handler.IsInitialized = false;
						}
						break;

					case 3: //program stopping
						if (this.Handler.IsInitialized)
						{
							this.Handler.IsInitialized = false;
						}
						break;
				}
			}
		}

        /// <summary>
        /// Host application will display user the sequence of screens for gathering settings information.
        /// </summary>
        /// <param name="propertiesPage">property values for page specific to the plugin, values to initialize</param>
        /// <param name="propertiesDisplay">property values for display specific to the plugin, values to initialize</param>
        /// <param name="propertiesAllPages"> for all the display area.</param>
        /// <returns>True if the user was shown settings and opted to save else false.</returns>
        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> propertiesPage, ref List<PluginPropertyValue> propertiesDisplay, ref List<PluginPropertyValue> propertiesAllPages)
        {
            //Return from dialogue
            WordPredictionPluginPropertiesDialog _dialogue =
                new LanriNia.Communicator.WordPrediction.
                PluginProperties.
                WordPredictionPluginPropertiesDialog(this.DisplayDocument, this, ref propertiesPage, ref propertiesDisplay, ref propertiesAllPages);

            //Show modal dialogue
            System.Windows.Forms.DialogResult _result = _dialogue.ShowDialog();

            //Return if user selected OK
            if (_result == System.Windows.Forms.DialogResult.OK)
            {
                // Only OK counts as saving. Cancel, or closing the dialog, returns false.
                return true;
            }

            return false;

        }


		/// <summary>
		/// Convert Version3's command to Version4
		/// </summary>
		/// <param name="line">line command in Version3 syntax Ex: SetVariable("var","Value1")</param>
        /// <returns>status of commands conversion</returns>
		public override bool ConvertCommand(string line)
		{
			// The comparisons below ignore case, but the Replace calls do not. An old name in
			// different casing is therefore not renamed and will not reach the new-name branches.
			Version3ScriptCommandParser _parser = new Version3ScriptCommandParser(line);
			string _command = _parser.GetCommand();
			Version3CommandConverter _converter = this.DisplayDocument.Application.Tools.CommandConverter;

            //rename certain commands for clarity
            _command = _command.Replace("WordPrediction.AddPredictionButton", "WordPrediction.RegisterPredictionButton");
            // Old names are renamed before any comparison, so old scripts fall into the same
            // branches as the new names.
            _command = _command.Replace("WordPrediction.SendPredictionText", "WordPrediction.SendPredictedText");
            _command = _command.Replace("WordPrediction.AddWordListButton", "WordPrediction.RegisterWordListButton");

            // The command is accepted but produces no output.
            if (String.Compare(_command, "WordPrediction.Load", true) == 0)
                return true;

            if (String.Compare(_command, "WordPrediction.LoadWordList", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.WordsPlus)
                {
                    _converter.AddCommand("{135FBC1C-072F-4a1d-A22E-D603829D7B85}");
                    string _dict = _parser.GetStringParameter(0);
                    // An empty dictionary name selects the Default load scheme. Any other name is
                    // passed through with the Specified scheme.
                    if (!_dict.Equals(""))
                    {
                        _converter.AddParameter("DictionaryLoadScheme",((int)LoadWordListCommand.DictionaryLoadScheme.LoadByName).ToString());
                        _converter.AddParameter("DictionaryName",(_dict));
                    }
                    else
                    {
                        _converter.AddParameter("DictionaryLoadScheme",((int)LoadWordListCommand.DictionaryLoadScheme.LoadAsListed).ToString());
                    }
                }
                // The command is reported as handled for every source, although output is added
                // only for WordsPlus.
                return true;
            }
                

            if (String.Compare(_command, "WordPrediction.GetPredictedText", true) == 0)
                return true;

            if (String.Compare(_command, "WordPrediction.RegisterPredictionButton", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.DynamicVocab)
                {
                    // The first parameter is bound to the prediction button type, and only for
                    // DynamicVocab sources.
                    _converter.RegisterCommandToButtonType(_parser.GetStringParameter(0), WordPrediction.PredictionButtonType.ButtonTypeID, true);
                }

                return true;
            }

            if (String.Compare(_command, "WordPrediction.RegisterWordListButton", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.DynamicVocab)
                {
                    _converter.RegisterCommandToButtonType(_parser.GetStringParameter(0), WordPrediction.WordListButtonType.ButtonTypeID, true);
                }

                return true;
            }

            if (String.Compare(_command, "WordPrediction.WritePredictedText", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.WordsPlus)
                {
                    // This ID must match the write command used by WriteButtonTemplate.
                    _converter.AddCommand("{4121E384-ACB1-47c0-8F63-2459B9FC4955}");
                }

                return true;
            }

            if (String.Compare(_command, "WordPrediction.SendPredictedText", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.WordsPlus)
                {
                    _converter.AddCommand("{1E83D065-2BF8-485a-8E80-E0FD04741446}");
                }

                return true;
            }

            // Because the comparison ignores case, this lowercase-p spelling still matches
            // "WordPrediction.ScrollWordListsDown".
            if (String.Compare(_command, "Wordprediction.ScrollWordListsDown", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.WordsPlus)
                {
                    // Up and Down share one command ID. Only the ScrollDirection parameter, the
                    // enum value as a string (Up is 0, Down is 1), tells them apart.
                    _converter.AddCommand("{2931B876-D4C5-46b1-8DF9-53A7527E8D0A}");
                    _converter.AddParameter("ScrollDirection",((int)Direction.Down).ToString());
                }

                return true;
            }

            if (String.Compare(_command, "Wordprediction.ScrollWordListsUp", true) == 0)
            {
                if (_converter.Source == CommandConverterSource.WordsPlus)
                {
                    _converter.AddCommand("{2931B876-D4C5-46b1-8DF9-53A7527E8D0A}");
                    _converter.AddParameter("ScrollDirection",((int)Direction.Up).ToString());
                }

                return true;
            }

            if (String.Compare(_command, "ToggleWordPrediction", true) == 0)
            {
                // Unlike the other branches, this command is added for every converter source.
                _converter.AddCommand("{E0E1F328-FEA3-4496-AC3B-FE824A164A45}");
                _converter.AddParameter("NewStatus","2");
                return true;
            }

            // False tells the caller that this plugin does not handle the command.
            return false;

		}

		#endregion 
	}
}
