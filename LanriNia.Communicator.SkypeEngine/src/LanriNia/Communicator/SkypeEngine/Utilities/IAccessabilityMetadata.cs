namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    /// <summary>
    /// Metadata to identify how this provider should be accessed
    /// </summary>
    public interface IAccessabilityMetadata
    {
        /// <summary>
        /// Read from AccessabilityExportAttribute; the names must match for MEF to bind the
        /// metadata.
        /// </summary>
        bool Internal { get; }

        /// <summary>
        /// A true value marks an export as a dummy provider.
        /// </summary>
        bool Dummy { get; }
    }
}
