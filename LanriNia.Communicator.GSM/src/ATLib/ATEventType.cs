/*
 * Base for event kinds that turn one AT event line into a parsed event object.
 */
namespace LanriNia.Communicator.GSM.ATLib
{
	abstract class ATEventType<T>
		where T : ParsedATEvent
	{
		public abstract T Parse(string eventLine);
	}
}
