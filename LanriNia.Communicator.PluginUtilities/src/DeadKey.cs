namespace LanriNia.Communicator.PluginUtilities
{
	/// <summary>
	/// A collection of the dead keys that can be invoked.
	/// </summary>
	public enum DeadKey 
	{
        /// <summary>
        /// no dead key
        /// </summary>
        None = 0,

        /// <summary>
        /// Trema
        /// </summary>
        Terma,

        /// <summary>
        /// Circumflex accent
        /// </summary>
        CircumflexAccent,

        /// <summary>
        /// Tilde
        /// </summary>
        Tilde,

        /// <summary>
        /// grave accent
        /// </summary>
        GraveAccent,

        /// <summary>
        /// acute accent
        /// </summary>
        AcuteAccent,

        /// <summary>
        /// Cedilla
        /// </summary>
        Cedila
    };
}
