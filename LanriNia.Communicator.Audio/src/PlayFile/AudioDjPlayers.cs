/*
 * Bit flags for four players; None and NoPlayers both equal zero.
 */
using System;

namespace LanriNia.Communicator.Audio.PlayFile
{
	[Flags]
	public enum AudioDjPlayers
	{
		None = 0,
		NoPlayers = None,
		Player0 = 1,
		Player1 = 2,
		Player2 = 4,
		Player3 = 8
	}
}
