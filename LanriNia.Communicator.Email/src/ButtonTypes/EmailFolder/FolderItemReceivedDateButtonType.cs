/*
 * Declares an empty class with no members, base type or behaviour.
 */
using LanriNia.Communicator.Email.Engine;
using LanriNia.Communicator.Email.Properties;
using LanriNia.Communicator.Email.Utilities;
using LanriNia.Communicator.EmailEngine;
using LanriNia.Communicator.PluginBase;
using VSCommunicatorLib;

namespace LanriNia.Communicator.Email.ButtonTypes.EmailFolder
{
    class FolderItemReceivedDateButtonType
    {
    }
}
