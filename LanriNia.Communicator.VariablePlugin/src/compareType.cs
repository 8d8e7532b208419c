/*
 * Kinds of comparison an If or ElseIf command stores as its compType integer.
 */
namespace LanriNia.Communicator.VariablePlugin
{
    public enum compareType
    {
        equals             = 0,
        lager              = 1,
        smaler             = 2,
        not                = 3,
        biggerOrEqual      = 4,
        smallerOrEqual     = 5
    }
}
