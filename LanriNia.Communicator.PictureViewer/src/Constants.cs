namespace LanriNia.Communicator.PictureViewer
{
    /// <summary>
    /// The values the assembly attributes are given (Assembly.cs). No encrypted description is known, so none is given.
    /// </summary>
    internal static class Constants
    {
        public const string VERSION = "1.0.0.0";
        public const string GUID_ENCRYPTED_DESCRIPTION = "";
    }
}
