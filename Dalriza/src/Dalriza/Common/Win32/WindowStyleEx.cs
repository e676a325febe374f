/*
 * Extended window style bits as a Flags enum with int values, where several named values are zero
 * or are combinations of other members.
 */
using System;
using System.Windows.Forms;

namespace Dalriza.Common.Win32
{
	/// <summary>
	/// The extended Window style enum
	/// </summary>
	[Flags]
	public enum WindowStyleEx
	{
		WS_EX_DLGMODALFRAME  = 0x00000001,
		WS_EX_NOPARENTNOTIFY = 0x00000004,
		WS_EX_TOPMOST        = 0x00000008,
		WS_EX_ACCEPTFILES    = 0x00000010,
		WS_EX_TRANSPARENT    = 0x00000020,
		WS_EX_MDICHILD       = 0x00000040,
		WS_EX_TOOLWINDOW     = 0x00000080,
		WS_EX_WINDOWEDGE     = 0x00000100,
		WS_EX_CLIENTEDGE     = 0x00000200,
		WS_EX_CONTEXTHELP    = 0x00000400,
		WS_EX_RIGHT          = 0x00001000,
		/// <summary>
		/// WS_EX_LEFT, WS_EX_LTRREADING and WS_EX_RIGHTSCROLLBAR are zero, so HasFlag or a masked
		/// test on them always succeeds; they only mean the matching nonzero bit is absent.
		/// </summary>
		WS_EX_LEFT           = 0x00000000,
		WS_EX_RTLREADING     = 0x00002000,
		WS_EX_LTRREADING     = 0x00000000,
		WS_EX_LEFTSCROLLBAR  = 0x00004000,
		WS_EX_RIGHTSCROLLBAR = 0x00000000,

		WS_EX_CONTROLPARENT  = 0x00010000,
		WS_EX_STATICEDGE     = 0x00020000,
		WS_EX_APPWINDOW      = 0x00040000,


		/// <summary>
		/// Combines WINDOWEDGE and CLIENTEDGE into 0x00000300.
		/// </summary>
		WS_EX_OVERLAPPEDWINDOW = (WS_EX_WINDOWEDGE | WS_EX_CLIENTEDGE),
		/// <summary>
		/// Combines WINDOWEDGE, TOOLWINDOW and TOPMOST into 0x100 | 0x80 | 0x8 = 0x188.
		/// </summary>
		WS_EX_PALETTEWINDOW    = (WS_EX_WINDOWEDGE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST),

		// Windows 2000 Support
		WS_EX_LAYERED        = 0x00080000,

		// Win98, Win2k Support
		WS_EX_NOINHERITLAYOUT = 0x00100000,
		WS_EX_LAYOUTRTL       = 0x00400000,

		// Win2k Support:
		WS_EX_COMPOSITED      = 0x02000000,
		WS_EX_NOACTIVATE      = 0x08000000
}
}
