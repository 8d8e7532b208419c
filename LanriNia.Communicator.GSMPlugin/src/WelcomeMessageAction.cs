/*
 * Welcome message choices: never (0), ask (1) or always (2).
 */
namespace LanriNia.Communicator.GSMPlugin
{
    public enum WelcomeMessageAction
    {
        Never = 0,
        Ask = 1,
        Always = 2
    }
}
