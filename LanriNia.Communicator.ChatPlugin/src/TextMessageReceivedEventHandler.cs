namespace LanriNia.Communicator.ChatPlugin
{
    /// <summary>
    /// Passes the sender with TextMessageEventArgs instead of plain EventArgs.
    /// </summary>
    public delegate void TextMessageReceivedEventHandler(object sender, TextMessageEventArgs e);
    
}
