namespace Briteza.AccessIt
{
    /// <summary>
    /// This class serves as the base class for all AccessIt Event types
    /// </summary>
    public abstract class AccessItEvent
    {
        /// <summary>
        /// Base abstract constructor
        /// </summary>
        protected AccessItEvent()
        {
        }
    }
}
