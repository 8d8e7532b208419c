/*
 * Registers the variable plugin's script commands, gives every one of them the same
 * VariablePluginDocument, and converts version 3 script lines into those commands. The constructor
 * builds the document and wires each command to it, and SetDisplayDocument and UserLoggedIn then
 * keep the document's display document and settings folder current. ConvertCommand tries the line
 * against exact keywords and known command names, then against regular expressions for arithmetic
 * assignment, plain assignment, If, ElseIf and Rem. It emits commands and parameters through the
 * application's command converter and returns false when nothing fits.
 */
using System;
using System.Resources;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin.Properties;
using VSCommunicatorLib;
using Resource = LanriNia.Communicator.VariablePlugin.Properties.Resource;
using System.Text.RegularExpressions;
using LanriNia.Communicator.Utilities;

namespace LanriNia.Communicator.VariablePlugin
{
    [Plugin("Variable Plugin")]
    public class VariablePlugin : PluginClass
    {
        /// <summary>
        /// The one document behind all commands, so a variable assigned by one command is visible
        /// to If, Write and the others; it lives as long as the plugin.
        /// </summary>
        private readonly VariablePluginDocument _document;

        public VariablePlugin()
        {
            ID = "{DEF261F2-7477-4e5f-8DC8-8BA803CBEFD7}";
            Name = Resource.PluginName;
            Description = Resource.PluginDescription;

            _document = new VariablePluginDocument();

            Commands.Add(new VariablePluginAssignGlobaleVariableCommand());
            Commands.Add(new VariablePluginIfCommand());
            Commands.Add(new VariablePluginEndIfCommand());
            Commands.Add(new VariablePluginElseifCommand());
            Commands.Add(new VariablePluginElseCommand());
            Commands.Add(new VariablePluginAdjustVariableCommand());
            Commands.Add(new WriteVariableCommand());
            Commands.Add(new SendVariableTextCommand());
            Commands.Add(new SayVariableCommand());
            Commands.Add(new PlayVariableCommand());
            Commands.Add(new RemarkCommand());
            Commands.Add(new SetVariableValueFromMessageWindow());
            Commands.Add(new RandomStartCommand());
            Commands.Add(new RandomEndCommand());

            // SET PLUGIN & DOCUMENT
            foreach (PluginCommandClass<VariablePluginDocument> pcc in Commands)
            {
                // The cast in this loop requires every entry added above to derive from
                // PluginCommandClass<VariablePluginDocument>; any other command type would throw
                // InvalidCastException here.
                pcc.Plugin = this;
                pcc.Document = _document;
            }
        }

        public override void SetDisplayDocument(DisplayDocument displayDocument)
        {
            base.SetDisplayDocument(displayDocument);
            // The document needs the display document before UserLoggedIn calls
            // SetSettingsDirectory, which reads the active user's folder through it;
            // WriteVariableCommand also writes to the message window through it.
            _document.DisplayDocument = displayDocument;
        }

        public override void UserLoggedIn(string name)
        {
            _document.EmptyGlobaleVariableList();// EMPTY THE LIST WHEN A USER LOGS IN, THE VARIABLES WILL THEN BE RELOADED
            // Stores the active user's MyScripts folder; because the list was just emptied, the
            // next variable lookup reloads saved variables with the settings directory set to this
            // folder.
            _document.SetSettingsDirectory();
        }

        /// <summary>
        /// Converts a version 3 script line into the commands of this plugin.
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        public override bool ConvertCommand(string line)
        {
            // Each branch below emits an AddCommand call followed by the AddParameter calls for
            // that command.
            Version3CommandConverter converter = DisplayDocument.Application.Tools.CommandConverter;
            Version3ScriptCommandParser parser = new Version3ScriptCommandParser(line);
            string commandName = parser.GetCommand();
            // The parser and commandName see the untrimmed line; trimming only afterwards lets the
            // keyword checks compare whole lines and lets the If, ElseIf and Rem branches count
            // character offsets from the first non-space character.
            line = line.Trim();

            // Endif, RandomStart, RandomEnd and, further down, Else convert only when the whole
            // trimmed line is the keyword, compared case-insensitively, so ENDIF converts but
            // 'Endif x' falls through.
            if(string.Compare("Endif", line, true)==0)
                {
                converter.AddCommand(VariablePluginEndIfCommand.CommandID);
                return true;
                }
            if(string.Compare("RandomStart", line, true)==0)
                {
                converter.AddCommand(RandomStartCommand.CommandID);
                return true;
                }
            if(string.Compare("RandomEnd", line, true)==0)
                {
                converter.AddCommand(RandomEndCommand.CommandID);
                return true;
                }
                   
            // These three are matched by the parser's command name rather than the whole line, and
            // their first string parameter becomes varName, the property name WriteVariableCommand
            // reads.
            if(String.Compare("SayVariable", commandName, true)==0)
            {
                converter.AddCommand(SayVariableCommand.CommandID);
                parser.GetStringParameter(0);
                converter.AddParameter("varName", parser.GetStringParameter(0));

                return true;
            }
            if(String.Compare("SetVariableFromMessageWindow", commandName, true)==0)
            {
                converter.AddCommand(SetVariableValueFromMessageWindow.CommandID);
                parser.GetStringParameter(0);
                converter.AddParameter("varName", parser.GetStringParameter(0));

                return true;
            }
            if(String.Compare("WriteVariable", commandName, true)==0)
            {
                converter.AddCommand(WriteVariableCommand.CommandID);
                parser.GetStringParameter(0);
                converter.AddParameter("varName", parser.GetStringParameter(0));
                
                return true;
            }
            // Checked after the named commands; 'Else if' lines are not equal to Else and reach
            // the ElseIf pattern below.
            if(String.Compare("Else", line, true)==0)
            {
                converter.AddCommand(VariablePluginElseCommand.CommandID);
                return true;
            }

            // Arithmetic assignment: a target word, '=', a source word that may be quoted, one of
            // + - * /, then an operand of word characters and spaces. With no end anchor, text
            // after the operand does not stop a match. Example: total = count + 5.
            Regex regex = new Regex("^ *\\w+ *= *\"?'?\\w+\"?'? *((\\+)|(-)|(\\*)|(/)) *\"?'?[\\w ]+\"?'?");
            if (regex.IsMatch(line))
            {
                try
                {

                    // The target is everything before the first '='; the regex guarantees this is
                    // one word plus optional spaces.
                    Match matchResult = Regex.Match(line, "(=)");
                    string varName1 = line.Substring(0, matchResult.Index);
                    // The first arithmetic operator in the line; none can come before it because
                    // the target and source are word characters. matchResult keeps this operator
                    // match for the adjustType choice below.
                    matchResult = Regex.Match(line, "(\\+)|(-)|(\\*)|(/)");
                    int index = matchResult.Index + 1;
                    // The operand runs from just past the operator to the end, with length Length
                    // - index. For a = b + 5 (length 9, '+' at 6), index is 7 and the operand is '
                    // 5', trimmed to '5'.
                    string inVar = line.Substring(index, line.Length - 1 - (index - 1));
                    int lastIndexOf = line.LastIndexOf("=");
                    // The source lies between the last '=' and the operator: for a = b + 5 that is
                    // Substring(3, 6 - 1 - 2) = ' b ', trimmed to 'b'.
                    string varName2 = line.Substring(lastIndexOf + 1, matchResult.Index - 1 - lastIndexOf);

                    varName1 = varName1.Trim();
                    varName2 = varName2.Trim();
                    inVar = inVar.Trim();
                    // Quotes are stripped from all three parts after trimming, so "a" = 'b' + "5"
                    // gives a, b and 5.
                    varName1 = varName1.Replace("\"", "");
                    varName1 = varName1.Replace("'", "");
                    varName2 = varName2.Replace("\"", "");
                    varName2 = varName2.Replace("'", "");
                    inVar = inVar.Replace("\"", "");
                    inVar = inVar.Replace("'", "");

                    // When the target differs, first assigns varName2 to varName1, then adjusts
                    // varName1 by inVar.
                    if (!varName1.Equals("") && !varName2.Equals("") && !inVar.Equals(""))
                    {
                        // Case-sensitive comparison, while variable lookup ignores case, so "X = x
                        // + 1" also assigns x to itself first.
                        if (string.Compare(varName1, varName2) != 0) // else if varName1 and varName2 are the same so it can be added in 1 command
                        {
                            converter.AddCommandWith2Parameters(VariablePluginAssignGlobaleVariableCommand.CommandID, "Variable Name", varName1, "Variable Value", varName2);
                        }
                        // The adjust command gets the target, the operand and the operator as an
                        // AdjustType integer: a = b * 2 yields an assign of b to a, then an adjust
                        // of a by 2 with adjustType 4.
                        converter.AddCommand(VariablePluginAdjustVariableCommand.CommandID);
                        converter.AddParameter("Variable Name", varName1);
                        converter.AddParameter("Variable Value", inVar);
                        if (matchResult.ToString().Equals("+"))
                        {
                            converter.AddParameter("adjustType", ((int)AdjustType.Plus).ToString());
                        }
                        else if (matchResult.ToString().Equals("-"))
                        {
                            converter.AddParameter("adjustType", ((int)AdjustType.Minus).ToString());
                        }
                        else if (matchResult.ToString().Equals("/"))
                        {
                            converter.AddParameter("adjustType", ((int)AdjustType.Divide).ToString());
                        }
                        else if (matchResult.ToString().Equals("*"))
                        {
                            converter.AddParameter("adjustType", ((int)AdjustType.Multiply).ToString());
                        }
                        else
                        {
                            converter.AddParameter("adjustType", ((int)AdjustType.Plus).ToString());//DEFAULT, but this will never be default because of regEx
                        }                  
                    }
                    else
                    {
                        // Reached when a part is empty after trimming and quote removal, e.g. 'a =
                        // b + ' with a trailing space, where the regex takes the space as the
                        // operand and it trims to nothing.
                        return false;
                    }
                }
                catch (Exception)//avoid crash with mismatch comma..
                { /*DO NOTHING*/ }
                // Any exception during extraction is swallowed, and the line still counts as
                // converted.
                return true;
            }

            // Plain assignment: a name, '=', then an optional quote, word characters and spaces,
            // an optional quote and the end of the line. The value may be empty, as in 'x = '.
            regex = new Regex("^ *\\w+ *= *'?\"?((\\w)|( ))*'?\"? *$");
            if (regex.IsMatch(line))
            {
                try
                {
                    int lastIndex = line.IndexOf("=");
                    String varName = line.Substring(0, lastIndex);

                    int length = line.IndexOf("=");
                    length = line.Length - (length + 1);
                    // The value is everything after the first '=', starting at Length - length =
                    // index + 1. For x = 5, '=' is at 2, length is 2 and the value ' 5' trims to
                    // '5'.
                    String varValue = line.Substring(line.Length - length, length);

                    varName = varName.Trim();
                    varValue = varValue.Trim();
                    varName = varName.Replace("\"", "");
                    varName = varName.Replace("'", "");
                    varValue = varValue.Replace("\"", "");
                    varValue = varValue.Replace("'", "");


                    // Only the name is checked, so x = "" assigns an empty value.
                    if (!varName.Equals(""))
                    {
                        converter.AddCommandWith2Parameters(VariablePluginAssignGlobaleVariableCommand.CommandID, "Variable Name", varName, "Variable Value", varValue); 
                    }
                    else
                    {
                        return false;
                    }

                }
                catch (Exception)//avoid crash with mismatch comma..
                { /*DO NOTHING*/ }
                return true;
            }

            // If condition: 'if', at least one space, a left operand of word characters, hyphens
            // and spaces, a comparison operator, an optional quoted right operand that may be
            // empty, at least one space and 'then' at the end. The character classes let the
            // keywords match in any case.
            regex = new Regex("^ *[iI][fF] +[\\w- ]+ *((>=)|(<=)|(!=)|(=)|(>)|(<)) *\"?'?[\\w- ]*\"?'? +[tT][hH][eE][nN] *$");
            if (regex.IsMatch(line))
            {
                try
                {
                    String matchedSign = "";
                    // Two-character operators come first in the alternation, so at the '<' of '<='
                    // the whole '<=' matches instead of '<'. The left operand cannot contain
                    // operator characters, so this first match is the operator.
                    Match matchResult = Regex.Match(line, "(!=)|(>=)|(<=)|(=)|(>)|(<)");
                    matchedSign = matchResult.ToString();
                    int index = matchResult.Index;
                    String var1;
                    // Relies on the trim above: the line starts with 'if', and offset 3 is just
                    // past 'if' and one space. Any extra spaces are trimmed below.
                    var1 = line.Substring(3, index - 3);

                    index += matchResult.Length;
                    String var2;
                    // Drops the last five characters, the space and 'then'. For 'if count >= 3
                    // then' (length 18, '>=' at 9), var1 is 'count ' and var2 is Substring(11, 2)
                    // = ' 3'.
                    var2 = line.Substring(index, line.Length - index - 5);
                    var1 = var1.Trim();
                    var2 = var2.Trim();
                    var1 = var1.Replace("\"", "");
                    var1 = var1.Replace("'", "");
                    var2 = var2.Replace("\"", "");
                    var2 = var2.Replace("'", "");

                    // equals stays for '=', the one operator not tested below.
                    compareType type = compareType.equals;
                    if (String.Compare(matchedSign, ">") == 0)
                    {
                        type = compareType.lager;
                    }
                    else if (String.Compare(matchedSign, "<") == 0)
                    {
                        type = compareType.smaler;
                    }
                    else if (String.Compare(matchedSign, "<=") == 0)
                    {
                        type = compareType.smallerOrEqual;
                    }
                    else if (String.Compare(matchedSign, ">=") == 0)
                    {
                        type = compareType.biggerOrEqual;
                    }
                    else if (String.Compare(matchedSign, "!=") == 0)
                    {
                        type = compareType.not;
                    }

                    converter.AddCommand(VariablePluginIfCommand.CommandID);
                    converter.AddParameter("compVal1", var1);
                    converter.AddParameter("compVal2", var2);
                    // compVal1, compVal2 and compType are the property names
                    // VariablePluginIfCommand reads, with the type stored as its integer text,
                    // e.g. '4' for '>='.
                    converter.AddParameter("compType", ((int)type).ToString());

                }
                catch (Exception)
                {
                    /*DO NOTHING*/
                }
                return true;
            }

            // ElseIf condition: 'else', optional spaces, then 'if', so both 'elseif' and 'else if'
            // match; the rest follows the If pattern.
            regex = new Regex("^ *[eE][lL][sS][eE] *[iI][fF] +[\\w- ]+ *((>=)|(<=)|(!=)|(=)|(>)|(<)) *\"?'?[\\w- ]*\"?'? +[tT][hH][eE][nN] *$");
            if (regex.IsMatch(line))
            {
                try
                {
                    String matchedSign = "";
                    Match matchResult = Regex.Match(line, "(!=)|(>=)|(<=)|(=)|(>)|(<)");
                    matchedSign = matchResult.ToString();
                    int index = matchResult.Index;
                    String var1;
                    // Skips seven characters, which with single spaces is 'else if' or 'elseif'
                    // plus its space, leaving the left operand.
                    var1 = line.Substring(7, matchResult.Index - 7);

                    index += matchResult.Length;
                    String var2;
                    var2 = line.Substring(index, line.Length - index - 5);
                    var1 = var1.Trim();
                    var2 = var2.Trim();
                    var1 = var1.Replace("\"", "");
                    var1 = var1.Replace("'", "");
                    var2 = var2.Replace("\"", "");
                    var2 = var2.Replace("'", "");

                    compareType type = compareType.equals;
                    matchedSign.Trim();
                    if (String.Compare(matchedSign, ">") == 0)
                    {
                        type = compareType.lager;
                    }
                    else if (String.Compare(matchedSign, "<") == 0)
                    {
                        type = compareType.smaler;
                    }
                    else if (String.Compare(matchedSign, "<=") == 0)
                    {
                        type = compareType.smallerOrEqual;
                    }
                    else if (String.Compare(matchedSign, ">=") == 0)
                    {
                        type = compareType.biggerOrEqual;
                    }
                    else if (String.Compare(matchedSign, "!=") == 0)
                    {
                        type = compareType.not;
                    }
                    // Same parameters as the If branch, under the ElseIf command ID.
                    converter.AddCommand(VariablePluginElseifCommand.CommandID);
                    converter.AddParameter("compVal1", var1);
                    converter.AddParameter("compVal2", var2);
                    converter.AddParameter("compType", ((int)type).ToString());
                }
                catch (Exception)
                {
                    /*DO NOTHING*/
                }
                return true;
            }

            // Remark: 'rem', at least one space, then optionally quoted words and spaces up to the
            // end. For example, Rem "check input" gives the remark check input.
            regex = new Regex("^ *[rR][eE][mM] +\"?'?[\\w ]+\"*'? *$");
            if (regex.IsMatch(line))
            {
                try
                {
                    String commandLine;
                    commandLine = line.TrimStart();
                    // Removes 'rem'; the rest is trimmed before its quotes are removed, so spaces
                    // inside quotes survive.
                    String remark = commandLine.Substring(3);
                    remark = remark.Trim(); //STRING.Trim REMOVES WHITESPACES!!! NOT TRIM FROM VB
                    remark = remark.Replace("\"", "");
                    remark = remark.Replace("'", "");

                    // When nothing remains, no remark command is emitted, but the line is still
                    // reported as converted.
                    if (!remark.Equals(""))
                    {
                        converter.AddCommand(RemarkCommand.CommandID);
                        converter.AddParameter("remarkText", remark);
                    }
                }
                catch (Exception)
                {
                    /*DO NOTHING*/
                }
                return true;
            }

            return false;

        }

    }
}
