/*
 * Distinguishes two invocation modes: GUI is 0, BackGround is 1.
 */
namespace LanriNia.Communicator.Email.Utilities
{
	public enum ActionInvokeType
	{
		GUI = 0,
		BackGround = 1,
	}

}
