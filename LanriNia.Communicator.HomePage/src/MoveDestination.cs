/*
 * The four targets a move can have: one step up or down, or the top or bottom.
 */
namespace LanriNia.Communicator.HomePage
{
	enum MoveDestination
	{
		Up,
		Down,
		Top,
		Bottom
	}
}
