using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// General events args.
    /// </summary>
    [DataContract]
    public class EmptyEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public EmptyEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 0)
        {
        }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Called only if the count matched, which for zero arguments cannot happen, since
            // Split always returns at least one element.
            return true;
        }
    }
}
