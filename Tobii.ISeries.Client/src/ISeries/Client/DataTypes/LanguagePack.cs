namespace Tobii.ISeries.Client.DataTypes
{
    /// <summary>
    /// Please note that this enum is implicit connected to the ILanguagePack.
    /// Changing this enum means that you need to make corresponding changes in the ILanguagePack.
    /// </summary>
    public enum LanguagePack : byte
    {
        /// <summary>
        /// Byte-backed with implicit numbering from zero, so the order must stay fixed for stored
        /// or transmitted values.
        /// </summary>
        None=0,
        US_Eng,
        UK_Eng,
        GER,
        NO,
        SE,
        NL,
        DK,
        FR,
        Spanish,
        IT,
        Brazilian,
        FI,
        JP,
        CN
    }
}
