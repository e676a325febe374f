/*
 * Holds one system-wide hotkey (id, key and modifier flags) and registers or unregisters it
 * against a form's window handle through Win32Helper. Register goes ahead only when
 * ValidSystemModifiers holds, and it records success in m_registered. Unregister reads
 * m_registered, so it only calls the system for a hotkey that this object registered.
 * SplitModifiers and CombineModifiers convert between the packed flag value and four separate
 * booleans.
 */
using System;

using System.Runtime.CompilerServices;
using System.Windows.Forms;

/// <summary>
/// Defines a system-wide hotkey.
/// </summary>
public class HotKey
{
	/// <summary>
	/// A modifier key for a hotkey.
	/// </summary>
	[Flags]
	public enum HotKeyModifiers
	{
		/// <summary>
		/// These values match the Windows MOD_ constants, because Register casts Modifiers straight
		/// to int for Win32Helper.RegisterHotKey.
		/// </summary>
		MOD_NONE = 0,
		MOD_ALT = 1,
		MOD_CONTROL = 2,
		MOD_SHIFT = 4,
		MOD_WIN = 8
	}

	private int m_id;
	private Keys m_key;
	private HotKeyModifiers m_modifiers;

	private bool m_registered = false;

	public HotKey(int id, Keys key, HotKeyModifiers modifiers)
	{
		m_id = id;
		m_key = key;
		m_modifiers = modifiers;
	}

	/// <summary>
	/// Each flag is tested on its own, so any combination decodes; for example 6 gives control and
	/// shift true, alt and win false.
	/// </summary>
	public static void SplitModifiers(int modifiers, out bool control, out bool shift, out bool alt, out bool win)
	{
		HotKeyModifiers m = (HotKeyModifiers)modifiers;
		control = false;
		shift = false;
		alt = false;
		win = false;

		if((m & HotKeyModifiers.MOD_CONTROL) != 0)
			control = true;
		if((m & HotKeyModifiers.MOD_SHIFT) != 0)
			shift = true;
		if((m & HotKeyModifiers.MOD_ALT) != 0)
			alt = true;
		if((m & HotKeyModifiers.MOD_WIN) != 0)
			win = true;
	}

	/// <summary>
	/// Flags are OR-ed in, so control plus alt gives 2 | 1 = 3.
	/// </summary>
	public static HotKeyModifiers CombineModifiers(bool control, bool shift, bool alt, bool win)
	{
		HotKeyModifiers modifiers = HotKeyModifiers.MOD_NONE;

		if(control)
			modifiers |= HotKeyModifiers.MOD_CONTROL;
		if(shift)
			modifiers |= HotKeyModifiers.MOD_SHIFT;
		if(alt)
			modifiers |= HotKeyModifiers.MOD_ALT;
		if(win)
			modifiers |= HotKeyModifiers.MOD_WIN;

		return modifiers;
	}

	/// <summary>
	/// Shift alone, or no modifier at all, fails ValidSystemModifiers; the else branch then
	/// unregisters any earlier registration and returns false.
	/// </summary>
	public bool Register(Form f)
	{
		if(f == null)
			return false;

		if(this.ValidSystemModifiers == true)
		{
			if(Win32Helper.RegisterHotKey(f.Handle, this.ID, (int)this.Modifiers, (int)this.Key))
			{
				m_registered = true;
				return true;
			}
		}
		else
		{
			this.Unregister(f);
		}

		return false;
	}

	public bool Unregister(Form f)
	{
		if(m_registered == false)
			return true;

		// The flag is cleared before the null check, so after a call with a null form, any later
		// call returns true without reaching the system.
		m_registered = false;

		if(f == null)
			return false;

		return Win32Helper.UnregisterHotKey(f.Handle, this.ID);
	}

	public int ID
	{
		get { return m_id; }
		set { m_id = value; }
	}

	public Keys Key
	{
		get { return m_key; }
		set { m_key = value; }
	}

	public HotKeyModifiers Modifiers
	{
		get { return m_modifiers; }
		set { m_modifiers = value; }
	}

	public bool ValidSystemModifiers
	{
		get { return ((this.m_modifiers & HotKeyModifiers.MOD_WIN) != 0 || (this.m_modifiers & HotKeyModifiers.MOD_ALT) != 0 || (this.m_modifiers & HotKeyModifiers.MOD_CONTROL) != 0); }
	}

	public bool Registered
	{
		get { return m_registered; }
	}
}
