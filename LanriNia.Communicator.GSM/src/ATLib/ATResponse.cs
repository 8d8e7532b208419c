/*
 * Base class whose subclasses parse modem reply lines into their own fields.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
    internal abstract class ATResponse : ATLineParser
    {
        public abstract void Parse(params string[] lines);
    }
}
