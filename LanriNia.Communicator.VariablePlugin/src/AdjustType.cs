/*
 * Ways an adjust command can change a variable, stored by number.
 */
namespace LanriNia.Communicator.VariablePlugin
{
    public enum AdjustType
    {
        Append      = 0,
        Plus        = 1,
        Minus       = 2,
        Divide      = 3,
        Multiply    = 4
    }
}
