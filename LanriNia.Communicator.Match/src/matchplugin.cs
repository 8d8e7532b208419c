/*
 * Connects the match game to the host as a plugin. The constructor registers two commands, two
 * button types and thirteen properties, and points every one of them at a single shared
 * MatchDocument. Notify starts that document when a page or popup opens and hands it the close
 * when one shuts. ConvertCommand reads the host's converter through the display document, so
 * SetDisplayDocument must run first. It translates Match and Memory script lines into button
 * registrations, commands or plugin property values, picking page or display storage from the
 * converter's source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;
using LanriNia.Communicator.Match.Properties;
using LanriNia.Communicator.PluginUtilities.Compatibility;

namespace LanriNia.Communicator.Match
{
    public class MatchPlugin : PluginClass
    {

        /// <summary>
        /// Returns the same instance that is held in _matchDocument; the code uses both names for
        /// one object.
        /// </summary>
        public MatchDocument MatchDocument { get { return _matchDocument; } }
        /// <summary>
        /// The property description text comes from the resources instead of being built here.
        /// </summary>
        public override string PluginPropertiesText { get { return MatchResources.PluginPropertiesText; } }

        /// <summary>
        /// The field initializer creates the document before the constructor body runs, so it
        /// already exists when the loops below hand it to every command, button type and property.
        /// </summary>
        MatchDocument _matchDocument = new MatchDocument();


        public MatchPlugin()
            : base()
        {
            // The plugin ID is a fixed literal, while Name and Description are read from
            // MatchResources.
            ID = "{C2D9F154-0912-4d3a-A2C3-CDB4C9ECA005}";
            Name = MatchResources.MatchPluginName;
            Description = MatchResources.PluginDescription;

            Commands.Add(new SelectMatchItemCommand());
            Commands.Add(new RestartCommand());
            // The foreach cast requires every entry in Commands to be a
            // PluginCommandClass<MatchDocument>; any other type would throw InvalidCastException
            // here. Each command receives this plugin and the shared document.
            foreach (PluginCommandClass<MatchDocument> c in Commands)
            {
                c.Plugin = this;
                c.Document = _matchDocument;
            }

            ButtonTypes.Add(new MatchItemButtonType());
            ButtonTypes.Add(new MatchNumberOfTrysButton());
            // Button types are wired the same way. This loop reads the MatchDocument property,
            // which returns the same _matchDocument instance.
            foreach (PluginButtonTypeClass<MatchDocument> b in ButtonTypes)
            {
                b.Plugin = this;
                b.Document = MatchDocument;
            }

            PluginProperties.Add(new MatchCardBackBackgroundColorPluginProperty());
            PluginProperties.Add(new MatchCardBackFontSizePluginProperty());
            PluginProperties.Add(new MatchCardBackFontPluginProperty());
            PluginProperties.Add(new MatchCardBackFrontColorPluginProperty());
            PluginProperties.Add(new MatchCardBackTextPluginProperty());
            PluginProperties.Add(new MatchCardBackPicturePluginProperty());
            PluginProperties.Add(new MatchDisplayPictureTimePluginProperty());
            PluginProperties.Add(new MatchGameTypePluginProperty());
            PluginProperties.Add(new MatchSelectedBackGroundColorPluginProperty());
            PluginProperties.Add(new MatchSelectedBorderColorPluginProperty());
            PluginProperties.Add(new MatchSelectedBorderThicnessPluginProperty());
            PluginProperties.Add(new MatchVictoryPagePluginProperty());
            PluginProperties.Add(new MatchPopUpVictoryPagePluginProperty());
            // All thirteen properties are bound to the one document, so commands, button types and
            // properties share a single MatchDocument state.
            foreach (PluginPropertyClass<MatchDocument> p in PluginProperties)
            {
                p.Plugin = this;
                p.Document = _matchDocument;
            }
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            // The base class stores the display document first. The match document then gets the
            // same reference, and later calls that go through DisplayDocument, such as
            // ConvertCommand, depend on it being set.
            base.SetDisplayDocument(displayDocument);
            _matchDocument.DisplayDocument = displayDocument;
        }

        

        public override bool ShowPropertySettingsDialog(ref List<PluginPropertyValue> _propertiesPage,
                                                        ref List<PluginPropertyValue> _propertiesDisplay,
                                                        ref List<PluginPropertyValue> propertiesAllPages)
        {
            // The three property lists are passed by reference straight into the dialog's
            // constructor.
            MatchPluginPropertiesDialog pluginPropertiesDialog = new MatchPluginPropertiesDialog(DisplayDocument,
                                                                                                this, 
                                                                                                ref _propertiesPage,
                                                                                                ref _propertiesDisplay,
                                                                                                ref propertiesAllPages);
            // Only an OK result counts as accepted; any other dialog result makes the method
            // return false.
            if (pluginPropertiesDialog.ShowDialog() == DialogResult.OK)
                return true;
            return false;
        }

        

        /// <summary>
        /// Any notifyID other than the four handled here falls through and does nothing.
        /// </summary>
        public override void Notify(int notifyID, string extraInformation)
        {
            // Page and popup openings behave alike: the game starts only when the document reports
            // it is initialised, and otherwise the notification is ignored.
            if (notifyID == (int)NotifyConstants.PostPageOpen)
            {
                if (MatchDocument.IsInitialized)
                    MatchDocument.Start();
                return;
            }
            else if (notifyID == (int)NotifyConstants.PageClose)            
            {
                // The close is forwarded when initialisation either succeeded or failed. A
                // document that is in neither state gets no OnPageClose call.
                if (MatchDocument.IsInitialized || MatchDocument.InitializeFailed)
                    _matchDocument.OnPageClose();
                return;
            }
            else if (notifyID == (int)NotifyConstants.PostPopupPageOpen)
            {
                if (MatchDocument.IsInitialized)
                    _matchDocument.Start();
                return;
            }
            else if (notifyID == (int)NotifyConstants.PopupPageClose)
            {
                // Same rule as a page close, applied to a popup closing.
                if (MatchDocument.IsInitialized || MatchDocument.InitializeFailed)
                    MatchDocument.OnPageClose();
                return;
            }
        }


        public override bool ConvertCommand(string line)
        {
            // The parser and converter are created outside the try block. A failure here, for
            // example DisplayDocument still being null before SetDisplayDocument, propagates to
            // the caller instead of returning false.
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string command = parser.GetCommand();
            VSCommunicatorLib.Version3CommandConverter vc = DisplayDocument.Application.Tools.CommandConverter;

            //<item>						<Memory.AddBoardButton, Match.AddBoardButton>
            //<description>
            //		<Create a matching board> <••• <"Destination_Prefex_ID">, <<Destination_ID>>>
            //</description>
            //<description>
            //		<Create a Memory board> <••• <"Destination_Prefex_ID">, <<Destination_ID>>>
            //</description>
            //</item>
            try
            {
                // Command names are compared case-insensitively, so "match.addboardbutton" also
                // matches. A recognised command returns true even when the converter's source fits
                // none of its cases and nothing is emitted. False comes only from an unknown name
                // or a caught exception.
                if (string.Compare(command, "Match.AddBoardButton", true) == 0)
                {
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.RegisterCommandToButtonType(parser.GetStringParameter(0), MatchItemButtonType.ButtonTypeID, true);
                    return true;
                }
                else if (string.Compare(command, "Memory.AddBoardButton", true) == 0)
                {
                    // Memory.AddBoardButton is handled exactly like Match.AddBoardButton, so both
                    // names register the same button type.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.RegisterCommandToButtonType(parser.GetStringParameter(0), MatchItemButtonType.ButtonTypeID, true);
                    return true;
                }
                // Match.Initialize commands are ignored
                else if (string.Compare(command, "Match.Initialize", true) == 0)
                {
                    // The line is accepted but produces no output, so it counts as converted and
                    // leaves nothing behind.
                    return true;
                }
                else if (string.Compare(command, "Match.OnBoardClick", true) == 0)
                {
                    // Board clicks are converted only for database-sourced lines, where they
                    // become SelectMatchItemCommand.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DATABASE)
                        vc.AddCommand(SelectMatchItemCommand.CommandID);
                    return true;
                }
                //<item>          <Memory.Start, Match.Start>
                else if (string.Compare(command, "Match.Start", true) == 0)
                {
                    // Match.Start and Memory.Start both become RestartCommand, and only for
                    // database-sourced lines.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DATABASE)
                        vc.AddCommand(RestartCommand.CommandID);
                    return true;
                }
                else if (string.Compare(command, "Memory.Start", true) == 0)
                {
                    if (vc.Source == CommandConverterSource.CVT_SRC_DATABASE)
                        vc.AddCommand(RestartCommand.CommandID);
                    return true;
                }
                //<item>          <Memory.OnBoardClick, Match.OnBoardClick>
                else if (string.Compare(command, "Memory.OnBoardClick", true) == 0)
                {
                    // Mapped the same way as Match.OnBoardClick.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DATABASE)
                        vc.AddCommand(SelectMatchItemCommand.CommandID);
                    return true;
                }
                //<item>          <Memory.SetVictoryPage, Match.SetVictoryPage>
                //<description>
                //	<Add a PluginProperty and set it to these values:> <Victory_Page_ID, VictoryPageId> <Send To: page or display>
                //</description>
                else if (string.Compare(command, "Memory.SetVictoryPage", true) == 0 || string.Compare(command, "Match.SetVictoryPage", true) == 0)
                {
                    // The first parameter is stored unchanged under a literal property ID. A
                    // display-button source puts it on the page, and a display-object source puts
                    // it on the display.
                    string PluginPropertyValueInstanceInitializationvalue = parser.GetStringParameter(0);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage("{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}", PluginPropertyValueInstanceInitializationvalue);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay("{E49F341F-D5C2-4ae5-ABCD-67B0F447983C}", PluginPropertyValueInstanceInitializationvalue);
                    return true;
                }
                //<item>          <Memory.Initialize, Match.Initialize>
                //<description>
                //	<Add a PluginProperty and set it to these values:> <GameType_Plugin_ID, True> <Send To: page or display>
                //</description>
                else if (string.Compare(command, "Memory.Initialize", true) == 0)
                {
                    // No parameter is read here; the game-type property is simply set to "True".
                    // Match.Initialize already returned above, so only the Memory name reaches
                    // this branch.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchGameTypePluginProperty.PluginPropertyID, System.Boolean.TrueString);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchGameTypePluginProperty.PluginPropertyID, System.Boolean.TrueString);
                    return true;
                }
                //<item>          <Match.SetDelay, Memory.SetDisplayPictureTime>
                //<description>
                //	<Add a PluginProperty and set it to these values:> <Time_Plugin_ID, param1> <Send To: page or display>
                //	 If conversion from string to number fails, or number is between zero and one set the a correct value of 1
                //</description>
                else if (string.Compare(command, "Match.SetDelay", true) == 0 || string.Compare(command, "Memory.SetDisplayPictureTime", true) == 0)
                {
                    string PluginPropertyValueInstanceInitializationvalue = parser.GetStringParameter(0);
                    // Starts at 1, so a value that fails to parse still ends up as 1.
                    double t = 1.0;
                    try
                    {
                        t = System.Convert.ToDouble(PluginPropertyValueInstanceInitializationvalue);
                    }
                    catch (Exception)
                    {
                        t = 1.0;
                    }
                    // Fractions between 0 and 1 become 1, so "0.5" gives 1. Zero and negative
                    // values pass through unchanged: "0" stays 0 and "-2" stays -2.
                    if (t > 0 && t < 1.0)
                        t = 1;
                    // Convert.ToInt32 rounds to the nearest whole number with ties going to even,
                    // so "2.6" gives 3 and "2.5" gives 2.
                    int v = System.Convert.ToInt32(t);

                    // The whole-number result is stored as decimal text, on the page for a
                    // display-button source and on the display for a display-object source.
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchDisplayPictureTimePluginProperty.PluginPropertyID, v.ToString());
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchDisplayPictureTimePluginProperty.PluginPropertyID, v.ToString());
                    return true;
                }

                //<item>          <Memory.SetCardBacksideBGColor, Match.SetCardBacksideBGColor >
                //<description>
                //	<Set Card Back Color to color given in PARAM1>
                //</description>
                if (string.Compare(command, "Memory.SetCardBacksideBGColor", true) == 0)
                {
                    // The first parameter is parsed as hex RGB. ToWin32 packs it as red +
                    // green*256 + blue*65536, so pure red gives 255 and pure blue gives 16711680.
                    // The decimal text is stored, in the same form as the colour properties'
                    // defaults. If the parse throws, the outer catch makes the method return
                    // false.
                    System.Drawing.Color col = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int v = System.Drawing.ColorTranslator.ToWin32(col);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchCardBackBackgroundColorPluginProperty.PluginPropertyID, v.ToString());
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchCardBackBackgroundColorPluginProperty.PluginPropertyID, v.ToString());
                    return true;
                }
                //<item>          <Memory.SetCardBacksideFGColor, Match.SetCardBacksideFGColor >
                //<description>
                //	<Set Card Back Text Color to color given in PARAM1>
                //</description>
                else if (string.Compare(command, "Memory.SetCardBacksideFGColor", true) == 0)
                {
                    // Uses the same colour conversion, stored under the card-back text colour
                    // property.
                    System.Drawing.Color col = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int v = System.Drawing.ColorTranslator.ToWin32(col);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchCardBackFrontColorPluginProperty.PluginPropertyID, v.ToString());
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchCardBackFrontColorPluginProperty.PluginPropertyID, v.ToString());
                    return true;
                }
                //<item>					<Memory.SetCardBackSideFont, Match.SetCardBackSideFont>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchCardBackFontPluginProperty.PluginPropertyID > <param1> 
                //		                                                   <Send To: page or display>
                //</description>
                else if (string.Compare(command, "Memory.SetCardBackSideFont", true) == 0)
                {
                    // The font name is stored exactly as given.
                    string s = parser.GetStringParameter(0);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchCardBackFontPluginProperty.PluginPropertyID, s);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchCardBackFontPluginProperty.PluginPropertyID, s);
                    return true;
                }
                //<item>					<Memory.SetCardBackSidePicture, Match.SetCardBackSidePicture>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchCardBackPicturePluginProperty.PluginPropertyID > 
                //		                                                   <param1>
                //		                                                   <Send To: page or display>
                //</description>
                else if (string.Compare(command, "Memory.SetCardBackSidePicture", true) == 0)
                {
                    // The picture file name is stored exactly as given.
                    string s = parser.GetStringParameter(0);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchCardBackPicturePluginProperty.PluginPropertyID, s);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchCardBackPicturePluginProperty.PluginPropertyID, s);
                    return true;
                }
                //<item>					<Memory.SetCardBackSideText, Match.SetCardBackSideText>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchCardBackTextPluginProperty.PluginPropertyID > 
                //		                                                   <param1>
                //		                                                   <Send To: page or display>
                //</description>
                else if (string.Compare(command, "Memory.SetCardBackSideText", true) == 0)
                {
                    // The card-back text is stored exactly as given.
                    string s = parser.GetStringParameter(0);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage(MatchCardBackTextPluginProperty.PluginPropertyID, s);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay(MatchCardBackTextPluginProperty.PluginPropertyID, s);
                    return true;
                }

                //<item>					<Match.SetSelectedBackgroundColor>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchSelectedBackGroundColorPluginProperty.PluginPropertyID> <param1>
                //</description>
                else if (string.Compare(command, "Match.SetSelectedBackgroundColor", true) == 0)
                {
                    // The colour is converted the same way as the card-back colours, but stored
                    // under a literal property ID rather than a class constant.
                    System.Drawing.Color col = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int v = System.Drawing.ColorTranslator.ToWin32(col);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage("{E2968983-E6E1-4748-9A74-3BEE91E6F784}", v.ToString());
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay("{E2968983-E6E1-4748-9A74-3BEE91E6F784}", v.ToString());
                    return true;
                }
                //<item>					<Match.SetSelectedBorderColor>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchSelectedBorderColorPluginProperty.PluginPropertyID > <param1>
                //</description>
                else if (string.Compare(command, "Match.SetSelectedBorderColor", true) == 0)
                {
                    // Uses the same conversion, stored under another literal property ID.
                    System.Drawing.Color col = V3ColorTranslator.FromHexRGB(parser.GetStringParameter(0));
                    int v = System.Drawing.ColorTranslator.ToWin32(col);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage("{45E23EAA-3539-41b5-8265-4189291ABB0E}", v.ToString());
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay("{45E23EAA-3539-41b5-8265-4189291ABB0E}", v.ToString());
                    return true;
                }
                //<item>					<Match.SetSelectedBorderThickness>
                //<description>
                //		<Add a PluginProperty and set it to these values:> <MatchSelectedBorderThicnessPluginProperty.PluginPropertyID > <param1>
                //</description>
                else if (string.Compare(command, "Match.SetSelectedBorderThickness", true) == 0)
                {
                    // The thickness text is stored as given, without the numeric parsing the delay
                    // value gets.
                    string s = parser.GetStringParameter(0);
                    if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_BUTTON)
                        vc.AddPluginPropertyToPage("{586F794B-44BF-438e-AABC-68A74BFFFAE8}", s);
                    else if (vc.Source == CommandConverterSource.CVT_SRC_DISPLAY_OBJECT)
                        vc.AddPluginPropertyToDisplay("{586F794B-44BF-438e-AABC-68A74BFFFAE8}", s);
                    return true;
                }

            }
            catch (Exception)
            {
                // Any exception inside a branch, such as a failed colour parse, reports the line
                // as not converted.
                return false;
            }


            // Reached only when no command name matched.
            return false;
        }
    }
}
