using System;
using System.Windows.Forms;

namespace Dalriza.Common.Win32
{
	/// <summary>
	/// The base Window style enum
	/// </summary>
	[Flags]
	public enum WindowStyle
	{
		WS_OVERLAPPED      = 0x00000000, // <- Treat as no flags
		WS_POPUP           = unchecked((int)0x80000000),
		WS_CHILD           = 0x40000000,
		WS_MINIMIZE        = 0x20000000,
		WS_VISIBLE         = 0x10000000,
		WS_DISABLED        = 0x08000000,
		WS_CLIPSIBLINGS    = 0x04000000,
		WS_CLIPCHILDREN    = 0x02000000,
		WS_MAXIMIZE        = 0x01000000,
		/// <summary>
		/// WS_CAPTION is 0xC00000, which is WS_BORDER | WS_DLGFRAME. Testing for a caption must
		/// check both bits.
		/// </summary>
		WS_CAPTION         = 0x00C00000,
		WS_BORDER          = 0x00800000,
		WS_DLGFRAME        = 0x00400000,
		WS_VSCROLL         = 0x00200000,
		WS_HSCROLL         = 0x00100000,
		WS_SYSMENU         = 0x00080000,
		WS_THICKFRAME      = 0x00040000,
		WS_GROUP           = 0x00020000,
		WS_TABSTOP         = 0x00010000,
		/// <summary>
		/// WS_MINIMIZEBOX equals WS_GROUP and WS_MAXIMIZEBOX equals WS_TABSTOP. Flag tests and
		/// ToString cannot tell these pairs apart.
		/// </summary>
		WS_MINIMIZEBOX     = 0x00020000,
		WS_MAXIMIZEBOX     = 0x00010000,

		/// <summary>
		/// WS_TILED and WS_OVERLAPPED are 0, so a HasFlag test for either is always true.
		/// </summary>
		WS_TILED           = 0x00000000, // Treat as no flags
		WS_ICONIC          = WS_MINIMIZE,
		WS_SIZEBOX         = WS_THICKFRAME,

		// *any* overlapped window style
		WS_TILEDWINDOW =     (WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX),

		// *any* overlapped window style
		WS_OVERLAPPEDWINDOW =(WS_OVERLAPPED | WS_CAPTION | WS_SYSMENU | WS_THICKFRAME | WS_MINIMIZEBOX | WS_MAXIMIZEBOX),
		
		// *any* popup window style
		WS_POPUPWINDOW =     (WS_POPUP | WS_BORDER | WS_SYSMENU),
		
		// *any* child window style
		WS_CHILDWINDOW =     (WS_CHILD)
	}
}
