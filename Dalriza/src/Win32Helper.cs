using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security;
using System.ComponentModel;


	/// <summary>
	/// Class with native methods which can be used anywhere.
	/// </summary>
	public class Win32Helper
	{
		private const uint SMTO_ABORTIFHUNG = 0x0002;
		private const uint SMTO_NOTIMEOUTIFNOTHUNG = 0x0008;
		private const int SHCNE_ASSOCCHANGED = 0x08000000;

		/// <summary>
		/// Scrolls the client's window the specified number of pixels horizontally or vertically.
		/// </summary>
		/// <param name="control">The control to scroll.</param>
        /// <param name="dx">Amount of horizontal scrolling. This parameter must be a negative value to scroll to the left.</param>
        /// <param name="dy">Amount of vertical scrolling. This parameter must be a negative value to scroll up.</param>
		public static Boolean ScrollClientArea( Control control, int dx, int dy)
		{
			NativeMethods.ScrollArea area;
			// ScrollArea is a left, top, width and height rectangle from the client origin, passed
			// as both scroll and clip rectangle so nothing outside the client area is moved.
			area.Top = 0;
			Rectangle rc = control.ClientRectangle;
			area.Height = rc.Height;
			area.Left = 0;
			area.Width = control.ClientRectangle.Width;
			NativeMethods.ScrollWindow( control.Handle, dx, dy, ref area, ref area);
			// The ScrollWindow result is not checked; the return value is always true.
			return true;
		}


		/// <summary>
		/// Adds an application-defined item to the global atom table.
		/// </summary>
		/// <param name="item">The string to be added.</param>
		/// <returns>Atom</returns>
		public static ushort AddGlobalAtom( String item)
		{
			ushort atom = NativeMethods.GlobalAddAtom( item);
			// GlobalAddAtom returns 0 on failure; SetLastError on the import lets Win32Exception
			// pick up the error code.
			if ( atom == 0 )
				throw new Win32Exception();
			return atom;
		}
		/// <summary>
		/// Deletes an atom from the global atom table.
		/// </summary>
		/// <param name="item">Atom value of application-defined item to be 
		/// deleted from the global atom table.</param>
		public static void DeleteGlobalAtom( ushort item)
		{
			NativeMethods.GlobalDeleteAtom(item);
		}


		/// <summary>
		/// Locks a global memory object and returns a pointer to 
		/// the first byte of the object's memory block.
		/// </summary>
		/// <param name="hMem">Handle to the global memory object.</param>
		/// <returns></returns>
		public static IntPtr LockGlobalMemory( IntPtr hMem)
		{
			IntPtr ptr = NativeMethods.GlobalLock(hMem);
			if ( ptr == IntPtr.Zero )
				throw new Win32Exception();
			return ptr;
		}
		/// <summary>
		/// Decrements the lock count associated with a memory object that was allocated 
		/// with GMEM_MOVEABLE.
		/// </summary>
		/// <param name="hMem">Handle to the global memory object.</param>
		public static void UnlockGlobalMemory( IntPtr hMem)
		{
			bool retVal = NativeMethods.GlobalUnlock(hMem);
			// GlobalUnlock returns false both on error and when the lock count reaches zero; only
			// a nonzero last error counts as failure.
			if ( ! retVal && Marshal.GetLastWin32Error() != 0 )
				throw new Win32Exception();
		}


		/// <summary>
		/// Combines two values into a single value to be placed in 
		/// the lParam parameter of a DDE message.
		/// </summary>
		/// <param name="msg">The DDE message.</param>
		/// <param name="lo">Low-order word of the new value.</param>
		/// <param name="hi">High-order word of the new value.</param>
		public static IntPtr PackDdeParam( int msg, IntPtr lo, IntPtr hi)
		{
			return NativeMethods.PackDDElParam (msg, lo, hi);
		}
		/// <summary>
		/// Separates a combined value in the lParam parameter of a DDE message.
		/// </summary>
		/// <param name="wMsg">DDE message to unpack.</param>
		/// <param name="lParam">The packed parameter.</param>
		/// <param name="lo">Low-order word of the parameter.</param>
		/// <param name="hi">High-order word of the parameter.</param>
		public static void UnpackDdeParam( int wMsg, IntPtr lParam, out IntPtr lo, out IntPtr hi)
		{
			bool retVal = NativeMethods.UnpackDDElParam (wMsg, lParam, out lo, out hi);
			if ( ! retVal )
				throw new Dalriza.Common.DDE.DDEException( "Failed in call to UnpackDDElParam");
		}
		/// <summary>
		/// Frees an lParam obtained from a DDE message.
		/// </summary>
		/// <param name="msg">Type of DDE message.</param>
		/// <param name="parameter">Parameter to the DDE message.</param>
		public static void FreeDdeParam (int msg, IntPtr parameter)
		{
			bool retVal = NativeMethods.FreeDDElParam(msg, parameter);
			if ( ! retVal )
				throw new Dalriza.Common.DDE.DDEException( "Failed in call to FreeDDElParam");
		}


		/// <summary>
		/// Sends the specified message to a window, aborting if the receiving
		/// window is hung or the time-out period elapses.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose window procedure will receive the message.</param>
		/// <param name="Msg">Specifies the message to be sent.</param>
		/// <param name="wParam">Specifies additional message-specific information.</param>
		/// <param name="lParam">Specifies additional message-specific information.</param>
		/// <param name="unicode">Whether the receiving window is a native Unicode window.</param>
		/// <returns>The result of the message processing.</returns>
		public static IntPtr SendMessageWithTimeout ( IntPtr hWnd, Dalriza.Common.Win32.WindowsMessages Msg, IntPtr wParam, IntPtr lParam, bool unicode)
		{
			// The call is abandoned if the window is hung; if it is not hung, the 3000 ms limit
			// does not apply.
			uint flags = SMTO_NOTIMEOUTIFNOTHUNG | SMTO_ABORTIFHUNG;
			const uint timeout = 3000;

			IntPtr result;
			IntPtr lngRet = NativeMethods.SendMessageTimeout( hWnd, (int) Msg, wParam, lParam, flags, timeout, out result);
			// A zero return with last error 0 is not treated as failure and the result is
			// returned.
			if ( lngRet == IntPtr.Zero && Marshal.GetLastWin32Error() != 0 )
				throw new Win32Exception();
			else
				return result;
		}
		/// <summary>
		/// Sends the specified message to a window, aborting if the receiving
		/// window is hung or the time-out period elapses.
		/// </summary>
		/// <param name="hWnd">Handle to the window whose window procedure will receive the message.</param>
		/// <param name="Msg">Specifies the message to be sent.</param>
		/// <param name="wParam">Specifies additional message-specific information.</param>
		/// <param name="lParam">Specifies additional message-specific information.</param>
		/// <param name="unicode">Whether the receiving window is a native Unicode window.</param>
		/// <returns>The result of the message processing.</returns>
		public static IntPtr SendMessageWithTimeout ( IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam, bool unicode)
		{
			uint flags = SMTO_NOTIMEOUTIFNOTHUNG | SMTO_ABORTIFHUNG;
			const uint timeout = 3000;

			IntPtr result;
			IntPtr lngRet = NativeMethods.SendMessageTimeout( hWnd, Msg, wParam, lParam, flags, timeout, out result);
			if ( lngRet == IntPtr.Zero && Marshal.GetLastWin32Error() != 0 )
				throw new Win32Exception();
			else
				return result;
		}


		/// <summary>
		/// Searches for a top-level window whose class name and window name match the strings specified.
		/// </summary>
		/// <param name="className">The window class name.</param>
		/// <param name="windowName">The window name, or null.</param>
		public static IntPtr FindWindowHandle( string className, string windowName)
		{
			try
			{
				// FindWindow returns zero when nothing matches; it does not throw, so the catch
				// only covers a thrown Win32Exception.
				return NativeMethods.FindWindow( className, windowName);
			}
			catch ( Win32Exception )
			{
				return  new IntPtr(0);
			}
		}


		/// <summary>
		/// Posts a message to a window, ignoring any failure.
		/// </summary>
		public static void PostMessageIgnoringErrors( IntPtr hWnd, Dalriza.Common.Win32.WindowsMessages msg, IntPtr wParam, IntPtr lParam)
		{
			try
			{
				PostMessage( hWnd, msg, wParam, lParam);
			}
			catch ( Win32Exception )
			{
			}
		}

		/// <summary>
		/// Posts a message to a window.
		/// </summary>
		public static void PostMessage( IntPtr hWnd, Dalriza.Common.Win32.WindowsMessages msg, IntPtr wParam, IntPtr lParam)
		{
			// PostMessage only queues the message and returns at once; false means it could not be
			// queued.
			bool retVal = NativeMethods.PostMessage( hWnd, (int) msg, wParam, lParam);
			if ( ! retVal )
				throw new Win32Exception();
		}

		/// <summary>
		/// Posts a message to a window.
		/// </summary>
		public static void PostMessage( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			bool retVal = NativeMethods.PostMessage( hWnd, msg, wParam, lParam);
			if ( ! retVal )
				throw new Win32Exception();
		}


		/// <summary>
		/// Notifies the shell that file associations have changed.
		/// </summary>
		public static void NotifyShellChange()
		{
			try
			{
				// Shell notification is best effort; every exception is swallowed.
				NativeMethods.SHChangeNotify( SHCNE_ASSOCCHANGED, 0, IntPtr.Zero, IntPtr.Zero);
			}
			catch
			{
			}
		}


		/// <summary>
		/// Opens the clipboard.
		/// </summary>
		public static void OpenClipboard()
		{
			// Passing a zero handle opens the clipboard without binding it to a window.
			bool retVal = NativeMethods.OpenClipboard( IntPtr.Zero);
			if ( ! retVal )
				throw new Win32Exception();
		}

		/// <summary>
		/// Closes the clipboard.
		/// </summary>
		public static void CloseClipboard()
		{
			bool retVal = NativeMethods.CloseClipboard();
			if ( ! retVal )
				throw new Win32Exception();
		}

		/// <summary>
		/// Empties the clipboard.
		/// </summary>
		public static void EmptyClipboard()
		{
			bool retVal = NativeMethods.EmptyClipboard();
			if ( ! retVal )
				throw new Win32Exception();
		}

		/// <summary>
		/// Places data on the clipboard in the given format.
		/// </summary>
		public static IntPtr SetClipboardData( uint format, IntPtr data)
		{
			// The return is passed through unchecked; a zero result is not turned into an
			// exception.
			return NativeMethods.SetClipboardData( format, data);
		}


		/// <summary>
		/// Retrieves device-specific information for the specified device.
		/// </summary>
		public static int GetDeviceCapability( IntPtr hdc, Dalriza.Common.Win32.DeviceCapability capability)
		{
			return NativeMethods.GetDeviceCaps( hdc, (int) capability);
		}


		/// <summary>
		/// Flashes the given window one time.
		/// </summary>
		/// <param name="control">The control whose window is flashed.</param>
		/// <param name="bInvert">If this parameter is TRUE, the window is flashed from one state to the other. 
		/// If it is FALSE, the window is returned to its original state (either active or inactive).</param>
		/// <returns>The window's state before the call.</returns>
		public static bool FlashWindow( Control control, bool bInvert)
		{
			return NativeMethods.FlashWindow( control.Handle, bInvert);
		}


		/// <summary>
		/// Plays a waveform sound. The waveform sound can be played from a file, 
		/// from a resource associated with an executable file, or from memory.
		/// </summary>
		/// <param name="pszSound">Filename of the sound to be played.</param>
		/// <param name="fdwSound">Flags for playing the sound.</param>
		public static bool PlaySoundFile( string pszSound, Dalriza.Common.Win32.PlaySoundFlags fdwSound)
		{
			return NativeMethods.PlaySound ( pszSound, IntPtr.Zero, (uint) fdwSound);
		}


		/// <summary>
        /// Returns the volume serial number of a drive.
		/// </summary>
		/// <param name="drive">Root path name (eg. "A:\");.</param>
		public static int GetVolumeSerialNumber( string drive )
		{
			int serialNumber = 0;
			int maxComponentLength = 0;
			int fileSystemFlags = 0;
			// The return value is ignored; on failure the serial number stays 0.
			NativeMethods.GetVolumeInformation( drive, IntPtr.Zero, 0, 
				ref serialNumber, ref maxComponentLength, ref fileSystemFlags, IntPtr.Zero, 0);
			return serialNumber;
		}


		/// <summary>
		/// Plays a system sound.
		/// </summary>
		public static void PlaySystemBeep( Dalriza.Common.Win32.MessageBeepType type)
		{
			NativeMethods.MessageBeep( (uint) type);
		}


		/// <summary>
		/// Sets the floating point control word.
		/// </summary>
		/// <param name="newControl">New control word bit values.</param>
		/// <param name="mask">Mask for the bits to set.</param>
		public static void SetFloatingPointControl( int newControl, int mask)
		{
			NativeMethods._controlfp( newControl, mask);
		}


		/// <summary>
		/// Verifies the strong name signature of an assembly.
		/// </summary>
		public static bool VerifyStrongName( string filePath, bool forceVerification)
		{
			bool wasVerified = false;
			// Returns the verification result only; the wasVerified flag is discarded.
			return NativeMethods.StrongNameSignatureVerificationEx( filePath, forceVerification, ref wasVerified);
		}

		/// <summary>
		/// Verifies the strong name signature of an assembly.
		/// </summary>
		public static bool VerifyStrongName2( string filePath, bool forceVerification)
		{
			bool wasVerified = false;
			return NativeMethods.StrongNameSignatureVerificationEx( filePath, forceVerification, ref wasVerified);
		}


		/// <summary>
		/// registers a hot key with the operating system.
		/// </summary>
		/// <param name="handle">Handle to the window which controls the hot key (null allowed)</param>
		/// <param name="id">Specifies the identifier of the hot key</param>
		/// <param name="modifier">Controls used 'together' with the virtual key</param>
		/// <param name="virtualKey">Specifies the virtual-key code of the hot key.</param>
		/// <returns>True if success</returns>
		public static bool RegisterHotKey(IntPtr handle, int id, int modifier, int virtualKey)
		{
			return NativeMethods.RegisterHotKey(handle, id, modifier, virtualKey);
		}

		/// <summary>
		/// Frees a hot key previously registered by the calling thread.
		/// </summary>
		/// <param name="handle">Handle to the window associated with hot key to be freed</param>
		/// <param name="id">Identifier of hot key to be freed.</param>
		/// <returns>True if success</returns>
		public static bool UnregisterHotKey(IntPtr handle, int id)
		{
			return NativeMethods.UnregisterHotKey(handle, id);
		}

		/// <summary>
		/// Brings the thread that created the specified window into the foreground and activates 
		/// the window. Keyboard input is directed to the window, and various visual cues are 
		/// changed for the user.
		/// </summary>
		/// <param name="handle">Handle to the window that to bring to foreground.</param>
		public static bool SetForegroundWindow(IntPtr handle)
		{
			return NativeMethods.SetForegroundWindow(handle);
		}

		/// <summary>
		/// Native method declarations.
		/// </summary>
		[SuppressUnmanagedCodeSecurity()]
		protected class NativeMethods
		{
			[DllImport("user32.dll")]
			public static extern int ScrollWindow(IntPtr hWnd, int dx, int dy, ref ScrollArea scrollRect, ref ScrollArea clipRect);

			/// <summary>
			/// SetLastError is set only on the imports whose failures the wrappers turn into
			/// Win32Exception with the system error code.
			/// </summary>
			[DllImport("Kernel32.dll", SetLastError = true)]
			public static extern ushort GlobalAddAtom(string item);

			[DllImport("Kernel32.dll")]
			public static extern void GlobalDeleteAtom(ushort atom);

			[DllImport("Kernel32.dll", SetLastError = true)]
			public static extern IntPtr GlobalLock(IntPtr hMem);

			[DllImport("Kernel32.dll", SetLastError = true)]
			public static extern bool GlobalUnlock(IntPtr hMem);

			[DllImport("User32.dll")]
			public static extern bool IsWindowUnicode(IntPtr hWnd);

			[DllImport("User32.dll")]
			public static extern IntPtr PackDDElParam(int msg, IntPtr lo, IntPtr hi);

			[DllImport("User32.dll")]
			public static extern bool UnpackDDElParam(int msg, IntPtr lParam, out IntPtr lo, out IntPtr hi);

			[DllImport("User32.dll")]
			public static extern bool FreeDDElParam(int msg, IntPtr lParam);

			[DllImport("User32.dll", SetLastError = true)]
			public static extern IntPtr SendMessageTimeout(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam, uint flags, uint timeout, out IntPtr result);

			[DllImport("User32.dll", SetLastError = true)]
			public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

			[DllImport("Shell32.dll")]
			public static extern void SHChangeNotify(int eventId, uint flags, IntPtr item1, IntPtr item2);

			[DllImport("User32.dll")]
			public static extern bool OpenClipboard(IntPtr hWndNewOwner);

			[DllImport("User32.dll")]
			public static extern bool CloseClipboard();

			[DllImport("User32.dll")]
			public static extern bool EmptyClipboard();

			[DllImport("User32.dll")]
			public static extern IntPtr SetClipboardData(uint format, IntPtr hMem);

			[DllImport("Gdi32.dll")]
			public static extern int GetDeviceCaps(IntPtr hdc, int index);

			[DllImport("User32.dll")]
			public static extern bool MessageBeep(uint type);

			[DllImport("User32.dll")]
			public static extern IntPtr FindWindow(string className, string windowName);

			[DllImport("User32.dll")]
			public static extern bool FlashWindow(IntPtr hWnd, bool invert);

			[DllImport("Winmm.dll")]
			public static extern bool PlaySound(string sound, IntPtr hModule, uint flags);

			/// <summary>
			/// Unicode marshalling matches the wide-string path parameter.
			/// </summary>
			[DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
			public static extern bool StrongNameSignatureVerificationEx([MarshalAs(UnmanagedType.LPWStr)] string filePath, bool forceVerification, ref bool wasVerified);

			[DllImport("Kernel32.dll")]
			public static extern bool GetVolumeInformation(string rootPathName, IntPtr volumeNameBuffer, int volumeNameSize, ref int volumeSerialNumber, ref int maximumComponentLength, ref int fileSystemFlags, IntPtr fileSystemNameBuffer, int fileSystemNameSize);

			[DllImport("msvcrt.dll")]
			public static extern int _controlfp(int newControl, int mask);

			[DllImport("user32")]
			public static extern bool RegisterHotKey(IntPtr hWnd, int id, int modifiers, int virtualKey);

			[DllImport("user32")]
			public static extern bool UnregisterHotKey(IntPtr hWnd, int id);

			[DllImport("user32")]
			public static extern bool SetForegroundWindow(IntPtr hWnd);

			/// <summary>
			/// Rectangle used when scrolling a window.
			/// </summary>
			public struct ScrollArea
			{
				public int Left;
				public int Top;
				public int Width;
				public int Height;
			}
		}
	}
