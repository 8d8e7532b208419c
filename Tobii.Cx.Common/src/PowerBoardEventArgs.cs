using System.Runtime.Serialization;
using log4net;

namespace Tobii.Cx.Common
{
    /// <summary>
    /// Basic power board event args.
    /// </summary>
    [DataContract]
    public abstract class PowerBoardEventArgs : System.EventArgs
    {
        /// <summary>
        /// Head is the count of leading characters dropped from a response before its arguments
        /// begin.
        /// </summary>
        [DataMember]
        private const int Head = 4;
        /// <summary>
        /// Tail is the count of trailing characters after the arguments.
        /// </summary>
        [DataMember]
        private const int Tail = 1;
        /// <summary>
        /// A response of exactly this length is treated as carrying no arguments.
        /// </summary>
        [DataMember]
        private const int MinLength = Head + Tail;
        /// <summary>
        /// Subclasses set this flag directly in their value constructors, which bypass parsing.
        /// </summary>
        [DataMember]
        protected bool _validArgs;

        [DataMember]
        private bool _success;
        [DataMember]
        private PowerBoardEvent _id;

        static readonly ILog Log = LogManager.GetLogger(typeof(PowerBoardEventArgs));

        /// <summary>
        /// Override this method in derived classes that need to parse incoming response
        /// data from power board to their event args.
        /// </summary>
        /// <param name="args">Raw response data from powerboard as parameters (strings).</param>
        protected abstract bool ParseArguments(string[] args);

        /// <summary>
        /// Constructor for basic power board event args.
        /// </summary>
        /// <param name="id">Indentifier from power board.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        /// <param name="noOfArgs">How many parameters in the raw response data.</param>
        protected PowerBoardEventArgs(PowerBoardEvent id, bool success, string response, int noOfArgs)
        {
            _id = id;
            _success = success;

            // Null or empty responses leave _validArgs false, except where a value constructor
            // sets it afterwards.
            if (!string.IsNullOrEmpty(response))
            {
                // Slicing: with Head 4 and Tail 1, a length of 10 gives Substring(4, 5), which
                // drops 4 leading and 1 trailing character.
                if (response.Length > MinLength)
                {
                    try
                    {
                        // Get arguments from response
                        string argResponse = response.Substring(Head, response.Length - (Head + Tail));

                        // Split arguments into string array and tell derived class to parse it into its own data format
                        string[] args = argResponse.Split(',');
                        // The count must match exactly, so extra or missing commas make the args
                        // invalid without calling the parser.
                        if (args.Length == noOfArgs)
                        {
                            // A virtual call from the base constructor runs before the derived
                            // constructor body and before derived field initialisers; the parsers
                            // set only their own fields and return.
                            _validArgs = ParseArguments(args);
                        }
                    }
                    catch
                    {
                        // Any exception from slicing or from a parser, such as a bad enum name, is
                        // logged, and _validArgs stays false.
                        if (Log.IsWarnEnabled)
                        {
                            Log.Warn(
                                string.Format("Failed command parsing: id={0}, response={1}, expected args count= {2}", id,
                                              response, noOfArgs));
                        }
                    }
                }
                else
                {
                    // special case, empty response to certain commands
                    if (response.Length == MinLength && noOfArgs == 0)
                    {
                        // A response of exactly MinLength characters is valid only for events that
                        // expect zero arguments.
                        _validArgs = true;
                    }
                    else
                    {
                        if (Log.IsWarnEnabled)
                        {
                            Log.Warn(
                                string.Format("Failed command parsing: id={0}, response={1}, expected args count= {2}", id,
                                              response, noOfArgs));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get identifier
        /// </summary>
        public PowerBoardEvent ID { get { return _id; } }

        /// <summary>
        /// Whether command to power board was successfull or not.
        /// </summary>
        public bool Success { get { return _success; } }

        /// <summary>
        /// Whether or not arguments are valid or not.
        /// </summary>
        public bool ValidArguments { get { return _validArgs; } }
    }
}
