/*
 * Message direction; numbering starts at 1, so the default value 0 names no direction.
 */
namespace DalsaTor.NonGUI.Db
{
	public enum EMessageType
	{
		Incomming = 1,
		Outgoing = 2
	}
}
