using System.Collections.Generic;
using LanriNia.Communicator.SkypeContracts;

namespace LanriNia.Communicator.SkypeEngine
{
    /// <summary>
    /// Interface for the skype messages formatting. It is needed for the rich text formatting saving.
    /// </summary>
    public interface IMessageFormatter
    {
        /// <summary>
        /// Saves the messages as a formatted file
        /// </summary>
        /// <param name="historyList">The history list.</param>
        /// <param name="contactName">Name of the contact.</param>
        string SaveFormatted(List<ISkypeMessage> historyList, string contactName);
    }
}
