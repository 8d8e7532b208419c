namespace BetulaWrapperLib
{
    /// <summary>
    /// Maches the BTMConstatnts.hpp definitions
    /// </summary>
    public enum ProfileSupport
    {
        /// <summary>
        /// Values follow declaration order, so UNKNOWN is 0; inserting or reordering members shifts
        /// every numeric value the native side expects.
        /// </summary>
        UNKNOWN,

        HFP,//profile HF
        
        MAP,

        HFPandMAP
    }
}
