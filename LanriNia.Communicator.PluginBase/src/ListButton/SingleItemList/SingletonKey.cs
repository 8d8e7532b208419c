namespace LanriNia.Communicator.PluginBase.ListButton.SingleItemList
{
    /// <summary>
    /// Only one instance can ever exist, because the constructor is private.
    /// </summary>
    public sealed class SingletonKey
    {
        SingletonKey() {}

        /// <summary>
        /// Used as a unique key when annotating a component. Only one component with the same key can exist simultaneously.
        /// </summary>
        internal static readonly SingletonKey Key = new SingletonKey();
    }
}
