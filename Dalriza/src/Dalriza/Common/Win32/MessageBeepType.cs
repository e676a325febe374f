/*
 * A uint base lets Simple hold 0xFFFFFFFF, the all-ones value; Default is zero.
 */
using Dalriza.Common.Win32;

namespace Dalriza.Common.Win32
{
	/// <summary>
	/// Sound types for MessageBeep.
	/// </summary>
	public enum MessageBeepType: uint
	{
		Simple      = 0xffffffff,
		Asterisk    = 0x00000040,
		Exclamation = 0x00000030,
		Hand        = 0x00000010,
		Question    = 0x00000020,
		Default     = 0x00000000,
	}
}
