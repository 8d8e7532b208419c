/*
 * Event handler signature carrying SettingsChangedEventArgs, unlike the other handlers here, which
 * take plain EventArgs.
 */
namespace LanriNia.Communicator.ChatPlugin.ButtonTypesEventHandlers
{
    public delegate void SttingsChangedEventHandler(object sender, SettingsChangedEventArgs e);
    
}
