using System;

namespace LanriNia.Communicator.PluginBase
{
    /// <summary>
    /// Parses a Communicator version 3 script command
    /// </summary>
    public class Version3ScriptCommandParser
    {
        //Command line
        /// <summary>
        /// Command line
        /// </summary>
        private string _commandLine;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandLine">Command line</param>
        public Version3ScriptCommandParser(String commandLine)
        {
            //Record the command line
            _commandLine = commandLine;
        }

        /// <summary>
        /// Get the specified command
        /// </summary>
        /// <returns>The command as text</returns>
        public String GetCommand()
        {
            //Take a copy of the command line
            String commandLine = _commandLine;

            //Trim the command line
            commandLine = commandLine.Trim();

            //Look for the first space
            int spaceIndex = commandLine.IndexOf(" ");

            //If there are no spaces in the command
            if (spaceIndex < 0)
            {
                //Return the entire command
                return commandLine;
            }
            else
            {
                //Extract the command as the first word
                String command = commandLine.Substring(0, spaceIndex);

                //Return the command
                return command;
            }
        }

        /// <summary>
        /// Get the specified pararmeter
        /// </summary>
        /// <param name="parameterIndex">Parameter index</param>
        /// <returns>The parameter, or a blank if not found</returns>
        public String GetParameter(int parameterIndex)
        {
            //Take a copy of the command line
            String commandLine = _commandLine;

            //Trim the command line
            commandLine = commandLine.Trim();

            //Look for the first space
            int spaceIndex = commandLine.IndexOf(" ");

            //If there are not spaces in the command
            if (spaceIndex == -1)
            {
                //There are no parameters
                return "";
            }

            //Get the parameters from the command
            String parameters = commandLine.Substring(spaceIndex, commandLine.Length - spaceIndex);

            //Trim the parameters
            parameters = parameters.Trim();

            //For each parameter to find
            for (int p = 0; p <= parameterIndex; p++)
            {
                //Get the first parameter in the list
                String firstParameter = GetFirstParameter(parameters);

                //If this is the one to find
                if (p == parameterIndex)
                {
                    //Trim the parameter to find
                    firstParameter = firstParameter.Trim();

                    //If it's blank
                    if (firstParameter == "")
                    {
                        //A null parameter - return a blank
                        return "";
                    }

                    //If the first character and last character are doublequotes
                    if (firstParameter[0] == '"' && firstParameter[firstParameter.Length - 1] == '"')
                    {
                        //Remove the doublequotes
                        firstParameter = firstParameter.Substring(1, firstParameter.Length - 2);
                    }

                    //Return the parameter
                    return firstParameter;
                }
                else
                {
                    //If this fisrt parameter is the same length as the list
                    if (firstParameter.Length >= parameters.Length)
                    {
                        //Empty the remaining list
                        parameters = "";
                    }
                    else
                    {
                        //Remove the first parameter and comma from the list
                        parameters = parameters.Substring(firstParameter.Length + 1, parameters.Length - firstParameter.Length - 1);
                    }
                }
            }

            //Not found - return a blank
            return "";
        }

        /// <summary>
        /// Get the specified string parameter
        /// This means that the string must start and end with a doublequote
        /// </summary>
        /// <param name="parameterIndex">Parameter index</param>
        /// <returns>The string without its doublequotes, or a blank if not found or not valid</returns>
        public String GetStringParameter(int parameterIndex)
        {
            //Take a copy of the command line
            String commandLine = _commandLine;

            //Trim the command line
            commandLine = commandLine.Trim();

            //Look for the first space
            int spaceIndex = commandLine.IndexOf(" ");

            //If there are not spaces in the command
            if (spaceIndex == -1)
            {
                //There are no parameters
                return "";
            }

            //Get the parameters from the command
            String parameters = commandLine.Substring(spaceIndex, commandLine.Length - spaceIndex);

            //Trim the parameters
            parameters = parameters.Trim();

            //For each parameter to find
            for (int p = 0; p <= parameterIndex; p++)
            {
                //Get the first parameter in the list
                String firstParameter = GetFirstParameter(parameters);

                //If this is the one to find
                if (p == parameterIndex)
                {
                    //Trim the parameter to find
                    firstParameter = firstParameter.Trim();

                    //If it's blank
                    if (firstParameter == "")
                    {
                        //A null parameter - return a blank
                        return "";
                    }

                    //If the first character and last character are not doublequotes
                    if (firstParameter[0] != '"' || firstParameter[firstParameter.Length - 1] != '"')
                    {
                        //The string is not valid
                        return "";
                    }

                    //Remove the doublequotes
                    return firstParameter.Substring(1, firstParameter.Length - 2);
                }
                else
                {
                    //If this first parameter is the same length as the list
                    if (firstParameter.Length >= parameters.Length)
                    {
                        //Empty the remaining list
                        parameters = "";
                    }
                    else
                    {
                        //Remove the first parameter and comma from the list
                        parameters = parameters.Substring(firstParameter.Length + 1, parameters.Length - firstParameter.Length - 1);
                    }
                }
            }

            //Not found - return a blank
            return "";
        }

        /// <summary>
        /// Get the first parameter in the supplied list
        /// </summary>
        /// <param name="parameterList">Parameter list</param>
        /// <returns>The first parameter in the list</returns>
        public String GetFirstParameter(String parameterList)
        {
            //Notes: The first parameter will be parsed from the list by finding the first comma,
            //however this will usually exclude strings, which contains a comma, so the parsing
            //must determine if a comma is found within the string or not.

            //Track whether the analysis is within the string
            int stringLevel = 0;

            //For each char in the parameter list
            for (int i = 0; i < parameterList.Length; i++)
            {
                //Get the char at this position
                char c = parameterList[i];

                //If it's a doublequote
                if (c == '"')
                {
                    //If this is not a prefixed quote
                    if (!(i > 0 && parameterList[i - 1] == '\\'))
                    {
                        //If we're within the string
                        if (stringLevel > 0)
                        {
                            //We're now not in a string
                            stringLevel -= 1;
                        }
                        else
                        {
                            //We're starting a string
                            stringLevel += 1;
                        }
                    }
                }
                else if (c == ',')
                {
                    //If we're not in a string, this is the first parameter
                    if (stringLevel == 0)
                    {
                        //Return the first parameter
                        return parameterList.Substring(0, i);
                    }
                }
            }

            //There is one paramater - return all of it
            return parameterList;
        }
    }
}
