/*
 * Ten page values, Page1 through Page10, whose underlying integers run from 0 to 9.
 */
namespace LanriNia.Communicator.ImePlugin
{
    public enum HiraganaLargeSelectedPage
    {
        Page1,
        Page2,
        Page3,
        Page4,
        Page5,
        Page6,
        Page7,
        Page8,
        Page9,
        Page10
    }
}
