/*
 * Signal strength as an integer level with MinLevel and MaxLevel bounds, plus a double form and
 * text.
 */
using System;

namespace LanriNia.Communicator.GSMContracts
{
    public interface ISignalQuality
    {
        int CurrentLevel { get; }
        double CurrentLevel2 { get; }
        int MaxLevel { get; }
        int MinLevel { get; }
        String GetSignalQualityAsString(int level);
    }
}
