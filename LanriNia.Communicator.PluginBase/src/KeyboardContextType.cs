/*
 * Keyboard kinds that plugin variables and operations report as their preferred context.
 */
namespace LanriNia.Communicator.PluginBase
{
    public enum KeyboardContextType
    {
        MultiLine,
        SingleLine,
        EmailAndWeb,
        Numbers,
        SpeechOutput
    }
}
