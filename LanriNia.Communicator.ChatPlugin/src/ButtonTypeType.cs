/*
 * Names four button kinds as enum values, numbered from zero in declaration order.
 */
using LanriNia.Communicator.ChatPlugin.Properties;

namespace LanriNia.Communicator.ChatPlugin
{
    public enum ButtonTypeType
    {
        ContactName,
        MessageHistory,
        Network,
        NewestMessageHistory
    }
}
