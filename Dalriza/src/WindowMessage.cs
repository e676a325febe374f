using System;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Dalriza.Record;

/// <summary>
/// This structure is a Managed wrapper for the NativeMessage structure. 
/// </summary>
public struct WindowMessage
{
	/// <summary>
	/// UINT32:  Specifies the messages identifier.
	/// </summary>
	private int _message;

	/// <summary>
	/// HWND:  Specifies the windows handle.
	/// </summary>
	private IntPtr _windowHandle;

	/// <summary>
	/// WPARAM:  Specifies additional message-dependent information.
	/// </summary>
	private IntPtr _wParam;

	/// <summary>
	/// LPARAM:  Specifies additional message-dependent information.
	/// </summary>
	private IntPtr _lParam;

	/// <summary>
	/// This method sets the properties for this structure
	/// </summary>
	public void CopyFrom (ref Message message)
	{
		// Copies the four fields by value, so the struct stays valid after the original Message is
		// reused or released by the message loop.
		_message = message.Msg;
		_windowHandle = message.HWnd;
		_wParam = message.WParam;
		_lParam = message.LParam;
	}

	/// <summary>
	/// Read-only accessors; the only way to set the fields is CopyFrom, so a default instance
	/// reports zero and IntPtr.Zero everywhere.
	/// </summary>
	public int Msg
	{
		get
		{
			return _message;
		}
	}

	public IntPtr WindowHandle
	{
		get
		{
			return _windowHandle;
		}
	}

	public IntPtr WParam
	{
		get
		{
			return _wParam;
		}
	}

	public IntPtr LParam
	{
		get
		{
			return _lParam;
		}
	}
}
