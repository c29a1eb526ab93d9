/*
 * Message badge states; numbering starts at 1, so the default value 0 names no state.
 */
namespace DalsaTor.NonGUI.Db
{
	public enum EMessageBadgeState
	{
		New = 1,
		Read = 2
	}
}
