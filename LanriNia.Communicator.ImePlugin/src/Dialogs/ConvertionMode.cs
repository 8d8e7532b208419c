/*
 * Three values, Auto, None and Toggle, numbered 0 to 2 by default.
 */
namespace LanriNia.Communicator.ImePlugin.Dialogs
{
    public enum ConvertionMode
    {
        Auto, 
        None, 
        Toggle
    }
}
