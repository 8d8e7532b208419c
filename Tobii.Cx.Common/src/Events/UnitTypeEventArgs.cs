using System;
using System.Runtime.Serialization;

namespace Tobii.Cx.Common.Events
{
    /// <summary>
    /// Unit type event args.
    /// </summary>
    [DataContract]
    public class UnitTypeEventArgs : PowerBoardEventArgs
    {
        /// <summary>
        /// The Unknown initialiser runs after the base constructor, so it overwrites any value that
        /// ParseArguments set from a raw reply.
        /// </summary>
        [DataMember]
        private UnitType _unitType = UnitType.Unknown;

        /// <summary>
        /// Constructor with raw data from power board.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="response">Raw response data from power board.</param>
        public UnitTypeEventArgs(PowerBoardEvent id, bool success, string response) : base(id, success, response, 1)
        {
        }

        /// <summary>
        /// Constructor with unit type.
        /// </summary>
        /// <param name="id">Identifier.</param>
        /// <param name="success">Whether command to power board was successfull or not.</param>
        /// <param name="unitType">Unit type.</param>
        public UnitTypeEventArgs(PowerBoardEvent id, bool success, UnitType unitType) : base(id, success, string.Empty, 0)
        {
            // Set in the body, which runs after the initialiser, so this value is kept.
            _unitType= unitType;
            _validArgs = true;
        }

        /// <summary>
        /// Get unit type.
        /// </summary>
        public UnitType UnitType { get { return _unitType; } }

        /// <summary>
        /// Parse arguments.
        /// </summary>
        protected override bool ParseArguments(string[] args)
        {
            // Enum.Parse accepts names or numbers, including undefined numbers; bad text throws,
            // which the base logs as invalid.
            _unitType = (UnitType) Enum.Parse(typeof(UnitType), args[0], false);
            return true;
        }
    }
}
