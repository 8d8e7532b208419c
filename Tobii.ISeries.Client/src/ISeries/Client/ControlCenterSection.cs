namespace Tobii.ISeries.Client
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering
    /// entries changes the section a caller reaches; append new sections at the end.
    /// </summary>
    public enum ControlCenterSection : int
    {
        /// <summary>
        /// Show audio section
        /// </summary>
        AudioSection,

        /// <summary>
        /// Show buttons section
        /// </summary>
        ButtonSection,

        /// <summary>
        /// Show switches section
        /// </summary>
        SwitchesSection,

        /// <summary>
        /// Show licenses section
        /// </summary>
        LicensesSection,

        /// <summary>
        /// Show wireless section
        /// </summary>
        Wireless,

        /// <summary>
        /// Show safety section
        /// </summary>
        SafetySection,
    }
}
