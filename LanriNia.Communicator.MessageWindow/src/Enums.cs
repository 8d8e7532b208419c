/*
 * Groups the direction values for move and select actions in the message window, and the casing
 * modes and page-scroll directions in the dialogs namespace.
 */
namespace LanriNia.Communicator.MessageWindow
{
	public enum MoveDirection { MoveLeft, MoveRight, MoveUp, MoveDown, MoveWordLeft, MoveWordRight, MoveToStartOfLine, MoveToEndOfLine, MoveToStart, MoveToEnd, MovePageUp, MovePageDown, MoveParagraphDown, MoveParagraphUp, MoveSentenceLeft, MoveSentenceRight };
	/// <summary>
	/// SelectAll comes before SelectParagraphDown, so from there on these values no longer line up
	/// by position with MoveDirection.
	/// </summary>
	public enum SelectDirection { SelectLeft, SelectRight, SelectUp, SelectDown, SelectWordLeft, SelectWordRight, SelectToStartOfLine, SelectToEndOfLine, SelectToStart, SelectToEnd, SelectPageUp, SelectPageDown, SelectAll, SelectParagraphDown, SelectParagraphUp, SelectSentenceLeft, SelectSentenceRight};
}

namespace LanriNia.Communicator.MessageWindow.Dialogs
{
	public enum Casing {Shift, CapsOn, CapsOff, ToggleCaps, None};
	public enum MessageWindosScrollDirection { PageUp, PageDown };
}
