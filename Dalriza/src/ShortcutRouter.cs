/*
 * Routes keyboard shortcuts and toolbar tool events to command handlers in a Windows Forms
 * application built on UltraWinToolbars. A single instance installs itself as a message filter and
 * an Application.Idle handler. Key-down messages are matched against the hotkeys of the active
 * keyboard mapping scheme, including two-key chords whose pending candidates are kept in chordKeys
 * between messages. Idle time periodically refreshes the enabled, checked and shortcut-text state
 * of visible tools. Commands, contexts, schemes and per-manager tool tables live in hashtables
 * keyed by id, name or manager, and the context stack supplies the default context for new
 * commands and shortcuts. Command routing asks the manager's or owner form's router first, then
 * ModelApplication.Instance; commands registered after the last ActivateScheme call get no hotkeys
 * until a scheme is activated again.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Dalriza.Common.Win32;
using Dalriza.Command;

using Infragistics.Win.UltraWinToolbars;

public sealed class ShortcutRouter : System.Windows.Forms.IMessageFilter
{
	#region Private variables

	/// <summary>
	/// Private SharedProps fields looked up by reflection in SetShortcutText and cached here; all
	/// three stay null until a lookup succeeds, so the lookup is retried on every call until then.
	/// </summary>
	private System.Reflection.FieldInfo keyField;
	private System.Reflection.FieldInfo keyTextField;
	private System.Reflection.FieldInfo keyTextCountField;
	/// <summary>
	/// Scheme whose shortcuts are bound into hotkeyRegistry and the commands; replaced only through
	/// ActivateScheme with a registered name.
	/// </summary>
	private Dalriza.Command.KeyboardMappingScheme activeScheme;
	/// <summary>
	/// The non-custom scheme built in the constructor; LoadState merges it into every loaded
	/// scheme, and Initialize registers every known command id with it.
	/// </summary>
	private Dalriza.Command.KeyboardMappingScheme primaryScheme;
	/// <summary>
	/// Set while UI state is being pushed into tools; HandleToolClickEvent ignores clicks while it
	/// is true, because changing a tool's state can raise a click. Each setter saves and restores
	/// the previous value so nested updates unwind correctly.
	/// </summary>
	private bool recursionGuard;
	/// <summary>
	/// Set during UI updates and notifications; RouteNotify returns false at once while it is true,
	/// which blocks notifications raised from inside another update or notification.
	/// </summary>
	private bool inCommand;
	/// <summary>
	/// True between the first and second key of a chord; ProcessKey and CancelChord both clear it
	/// again.
	/// </summary>
	private bool waitingOnChordCompletion;
	/// <summary>
	/// First key of the pending chord with its modifier bits, kept only to name the keys in chord
	/// notifications.
	/// </summary>
	private Keys chordFirstKeys;
	/// <summary>
	/// While true the message filter lets every message through untouched; RefreshAll sets it
	/// around the modal shortcut editor.
	/// </summary>
	private bool messageSuppressed;
	/// <summary>
	/// Static slot written by PushCommandArgs and copied into currentCommandArgs by PopContext; it
	/// is not cleared afterwards.
	/// </summary>
	internal static string[] pendingCommandArgs;
	internal string[] currentCommandArgs;
	/// <summary>
	/// Counts Application.Idle events; HandleApplicationIdleEvent acts on multiples of 50.
	/// </summary>
	internal int idleTickCount;
	/// <summary>
	/// Forces the next idle event to refresh toolbars even when less than two seconds have passed.
	/// </summary>
	private bool sendNotification;
	/// <summary>
	/// Static, so the timer created by the first AddScheme call stays referenced and keeps firing;
	/// it is created only once per process.
	/// </summary>
	internal static System.IDisposable refreshTimer;

	/// <summary>
	/// Maps each registered UltraToolbarsManager to its own Hashtable of prefix-stripped tool key
	/// to CommandInfo. The presence of a manager key also marks the manager as registered, with its
	/// event handlers attached.
	/// </summary>
	private Hashtable managerToolHash = new Hashtable();

	/// <summary>
	/// Manager to ICommandRouter; a null value means the router is found on the owner form at the
	/// time of each call.
	/// </summary>
	private Hashtable toolbarManagerHandlerHash = new Hashtable();

	/// <summary>
	/// Manager to IStatusBarState, used when no owner form supplies a status bar.
	/// </summary>
	private Hashtable statusHandlerHash = new Hashtable();

	/// <summary>
	/// Lookup from key input and context to Shortcut2 and from Shortcut2 to command; it is rebuilt
	/// from scratch by ActivateScheme.
	/// </summary>
	private HotkeyRegistry hotkeyRegistry = new HotkeyRegistry();

	/// <summary>
	/// Command id (boxed long) to CommandInfo; registering the same id again replaces the earlier
	/// command.
	/// </summary>
	private System.Collections.Hashtable commandHash = new Hashtable();

	/// <summary>
	/// Context id (boxed long) to HierarchyNode.
	/// </summary>
	private System.Collections.Hashtable contextHash = new Hashtable();

	/// <summary>
	/// Set of command ids mapped to true; every tool event handler routes NotifyEvent only for
	/// commands found here.
	/// </summary>
	private System.Collections.Hashtable flaggedCommands = new Hashtable();

	/// <summary>
	/// Scheme name to KeyboardMappingScheme; adding a scheme with an existing name replaces the
	/// stored one.
	/// </summary>
	private System.Collections.Hashtable keyboardMappingSchemes = new Hashtable();

	/// <summary>
	/// Stack of HierarchyNode; its top is CurrentContext while UseContexts is true.
	/// </summary>
	private System.Collections.Stack contextStack = new System.Collections.Stack();

	private bool useContexts = true;

	/// <summary>
	/// Chord shortcuts whose first key has been pressed, collected by ProcessKey and filtered by
	/// MatchChordKeys on the next key.
	/// </summary>
	private ArrayList chordKeys = new ArrayList();

	/// <summary>
	/// When false, ApplyManagerDefaults leaves each manager's Style untouched.
	/// </summary>
	private bool statusEnabled = true;

	private Infragistics.Win.UltraWinToolbars.ToolbarStyle toolbarStyle = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;

	/// <summary>
	/// Time of the last idle refresh; HandleApplicationIdleEvent refreshes again only two seconds
	/// after it, unless sendNotification is set.
	/// </summary>
	private DateTime lastIdleTime = DateTime.Now;

	/// <summary>
	/// Ctrl+Shift+F12, written into the private shortcut fields of tools that display shortcut
	/// text. The message filter swallows an unhandled Ctrl+Shift+F12 key press, so that combination
	/// does not reach the toolbars manager.
	/// </summary>
	private static System.Windows.Forms.Shortcut unknownShortcut = System.Windows.Forms.Shortcut.CtrlShiftF12;

	/// <summary>
	/// Signature written into and expected back from the StoreHeader used by SaveState and
	/// LoadState.
	/// </summary>
	private static readonly Guid persistenceSignature = new Guid(StringDecryptor.Decrypt("ᓤᒪᒜᒪᒯᒡᒚᒚᒜᒖᒫᒙᒫᒝᒖᒝᒠᒙᒚᒖᒪᒞᒬᒢᒖᒙᒡᒝᒢᒯᒠᒜᒮᒠᒞᒮᒯᓦ"));

	private static ShortcutRouter instance = null;

	/// <summary>
	/// Last message seen by the filter, overwritten on every message including suppressed ones.
	/// </summary>
	private static WindowMessage currentMessage = default(WindowMessage);

	#endregion

	#region Constructors

	/// <summary>
	/// Both registrations keep a reference to this instance for the life of the application, so it
	/// is never collected while they stand.
	/// </summary>
	public ShortcutRouter()
	{
		Application.Idle += new EventHandler(this.HandleApplicationIdleEvent);
		Application.AddMessageFilter(this);

		// Built-in default scheme; it is not marked custom, so SaveState never writes it out.
		Dalriza.Command.KeyboardMappingScheme scheme = new Dalriza.Command.KeyboardMappingScheme(StringDecryptor.Decrypt("ᓄᓍᓎᓏᓊᓞᓕᓝᓆ"));
		scheme.IsCustom = false;
		// AddScheme also starts the static timer the first time it runs.
		this.AddScheme(scheme, true);

		activeScheme = scheme;
		primaryScheme = scheme;
	}

	#endregion

	#region Instance access

	/// <summary>
	/// Creates the shared instance on first use; the lock on the type object makes concurrent first
	/// calls produce only one instance.
	/// </summary>
	public static ShortcutRouter GetInstance()
	{
		lock (typeof(ShortcutRouter))
		{
			if (instance == null)
			{
				instance = new ShortcutRouter();
			}
		}

		return instance;
	}

	public static ShortcutRouter Instance
	{
		get
		{
			return GetInstance();
		}
	}

	#endregion

	#region Message formatting

	/// <summary>
	/// Hands the text as the only format argument to MessageFormatter, together with two fixed
	/// strings.
	/// </summary>
	public static string FormatMessage(string text)
	{
		string key = StringDecryptor.Decrypt("ᒮᒼᓀᓈᒬᓘᓖᓖᓊᓗᓍᒶᓊᓗᓊᓐᓎᓛᓈᓀᓊᓒᓝᓒᓗᓐᒯᓘᓛᒬᓑᓘᓛᓍᒼᓝᓛᓒᓗᓐ");
		string fallback = StringDecryptor.Decrypt("ᒑᓤᒙᓦᒒᒉᓠᓊᓜᒉᓙᓛᓎᓜᓜᓎᓍᒗᒉᓀᓊᓒᓝᓒᓗᓐᒉᓏᓘᓛᒉᓜᓎᓌᓘᓗᓍᒉᓔᓎᓢᒉᓘᓏᒉᓌᓑᓘᓛᓍᒗᒗᒗ");
		object[] args = new object[1];
		args[0] = text;
		return MessageFormatter.FormatWithArguments(key, fallback, args);
	}

	/// <summary>
	/// Two-argument form of the same call: text and text2 become the format arguments in that
	/// order.
	/// </summary>
	public static string FormatMessage(string text, string text2)
	{
		string key = StringDecryptor.Decrypt("ᒮᒼᓀᓈᒬᓘᓖᓖᓊᓗᓍᒶᓊᓗᓊᓐᓎᓛᓈᒬᓑᓘᓛᓍᒷᓘᓝᒯᓘᓞᓗᓍᒼᓝᓛᓒᓗᓐ");
		string fallback = StringDecryptor.Decrypt("ᒽᓑᓎᒉᓔᓎᓢᒉᓌᓘᓖᓋᓒᓗᓊᓝᓒᓘᓗᒉᒑᓤᒙᓦᒕᓤᒚᓦᒒᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓌᓘᓖᓖᓊᓗᓍ");
		object[] args = new object[2];
		args[0] = text;
		args[1] = text2;
		return MessageFormatter.FormatWithArguments(key, fallback, args);
	}

	#endregion

	#region Message filter interface implementation

	/// <summary>
	/// Returning true removes the message from the queue, so matched shortcuts never reach the
	/// focused control; returning false lets it be dispatched normally.
	/// </summary>
	bool System.Windows.Forms.IMessageFilter.PreFilterMessage(ref System.Windows.Forms.Message msg)
	{
		try
		{
			// Copied before the suppression check, so CurrentMessage is up to date even while the
			// filter is switched off.
			currentMessage.CopyFrom(ref msg);

			if (messageSuppressed)
			{
				return false;
			}

			// Only WM_KEYDOWN and WM_SYSKEYDOWN are examined; WM_SYSKEYDOWN is the message sent
			// for keys pressed with Alt.
			WindowsMessages message = (WindowsMessages)msg.Msg;
			if (message == WindowsMessages.WM_KEYDOWN || message == WindowsMessages.WM_SYSKEYDOWN)
			{
				// WParam holds the virtual key code; modifier state is read separately from
				// Control.ModifierKeys at the moment the message is filtered.
				int keyCode = (int)msg.WParam;

				// Captured before ProcessKey, because ProcessKey clears waitingOnChordCompletion
				// while it handles the second key of a chord.
				bool wasWaiting = waitingOnChordCompletion;
				Keys modifiers = System.Windows.Forms.Control.ModifierKeys;

				if (!IsCommandKey(keyCode, modifiers, waitingOnChordCompletion))
				{
					// Key code 27 is Escape, which IsCommandKey always rejects; while a chord is
					// pending it cancels the chord and is swallowed instead of reaching the
					// control.
					if (waitingOnChordCompletion && keyCode == 27)
					{
						CancelChord();
						return true;
					}

					return false;
				}

				if (this.ProcessKey(keyCode, modifiers))
				{
					return true;
				}

				// A second chord key that completed no chord is still swallowed, so it is not
				// typed into the focused control.
				if (wasWaiting)
				{
					return true;
				}

				// Key code 123 is F12; an unhandled Ctrl+Shift+F12 is swallowed, matching the
				// unknownShortcut value written into tools.
				if ((keyCode == 123) && ((modifiers & Keys.Control) != Keys.None) && ((modifiers & Keys.Shift) != Keys.None))
				{
					return true;
				}
			}

			return false;
		}
		catch (Exception exception)
		{
			// Exceptions are reported and the message is passed on, so a failing handler cannot
			// block keyboard input.
			ModelApplication.Instance.ReportException(exception, true);

			return false;
		}
	}

	#endregion

	#region Public methods

	/// <summary>
	/// Decides whether a key press may start or complete a shortcut. Example: Ctrl+K gives true, F5
	/// gives true with or without modifiers, a plain A gives false unless a chord is pending, and
	/// Backspace without Ctrl or Alt gives false.
	/// </summary>
	public static bool IsCommandKey(int keyCode, System.Windows.Forms.Keys modifiers, bool waitingForChord)
	{
		// Masking with 0xFFFF removes the modifier bits (Shift, Control and Alt sit above bit 15
		// in Keys), leaving only the key code.
		System.Windows.Forms.Keys key = (System.Windows.Forms.Keys)(keyCode & 0xFFFF);

		switch (key)
		{
			case System.Windows.Forms.Keys.None:
			case System.Windows.Forms.Keys.LButton:
			case System.Windows.Forms.Keys.RButton:
			case System.Windows.Forms.Keys.Cancel:
			case System.Windows.Forms.Keys.MButton:
			case System.Windows.Forms.Keys.XButton1:
			case System.Windows.Forms.Keys.XButton2:
			case System.Windows.Forms.Keys.ShiftKey:
			case System.Windows.Forms.Keys.ControlKey:
			case System.Windows.Forms.Keys.Menu:
			case System.Windows.Forms.Keys.Capital:
			case System.Windows.Forms.Keys.Escape:
			case System.Windows.Forms.Keys.Select:
			case System.Windows.Forms.Keys.Execute:
			case System.Windows.Forms.Keys.Snapshot:
			case System.Windows.Forms.Keys.LWin:
			case System.Windows.Forms.Keys.RWin:
			case System.Windows.Forms.Keys.Apps:
			case System.Windows.Forms.Keys.Separator:
			case System.Windows.Forms.Keys.NumLock:
			case System.Windows.Forms.Keys.Scroll:
			case System.Windows.Forms.Keys.LShiftKey:
			case System.Windows.Forms.Keys.RShiftKey:
			case System.Windows.Forms.Keys.LControlKey:
			case System.Windows.Forms.Keys.RControlKey:
			case System.Windows.Forms.Keys.LMenu:
			case System.Windows.Forms.Keys.RMenu:
			case System.Windows.Forms.Keys.BrowserBack:
			case System.Windows.Forms.Keys.BrowserForward:
			case System.Windows.Forms.Keys.BrowserRefresh:
			case System.Windows.Forms.Keys.BrowserStop:
			case System.Windows.Forms.Keys.BrowserSearch:
			case System.Windows.Forms.Keys.BrowserFavorites:
			case System.Windows.Forms.Keys.BrowserHome:
			case System.Windows.Forms.Keys.VolumeMute:
			case System.Windows.Forms.Keys.VolumeDown:
			case System.Windows.Forms.Keys.VolumeUp:
			case System.Windows.Forms.Keys.MediaNextTrack:
			case System.Windows.Forms.Keys.MediaPreviousTrack:
			case System.Windows.Forms.Keys.MediaStop:
			case System.Windows.Forms.Keys.MediaPlayPause:
			case System.Windows.Forms.Keys.LaunchMail:
			case System.Windows.Forms.Keys.SelectMedia:
			case System.Windows.Forms.Keys.LaunchApplication1:
			case System.Windows.Forms.Keys.LaunchApplication2:
			case System.Windows.Forms.Keys.Attn:
			case System.Windows.Forms.Keys.Exsel:
			case System.Windows.Forms.Keys.Alt:
				// Mouse buttons, modifier keys themselves, lock keys, Escape and browser or media
				// keys are never shortcut keys, even with Ctrl or Alt held.
				return false;
			case System.Windows.Forms.Keys.F1:
			case System.Windows.Forms.Keys.F2:
			case System.Windows.Forms.Keys.F3:
			case System.Windows.Forms.Keys.F4:
			case System.Windows.Forms.Keys.F5:
			case System.Windows.Forms.Keys.F6:
			case System.Windows.Forms.Keys.F7:
			case System.Windows.Forms.Keys.F8:
			case System.Windows.Forms.Keys.F9:
			case System.Windows.Forms.Keys.F10:
			case System.Windows.Forms.Keys.F11:
			case System.Windows.Forms.Keys.F12:
			case System.Windows.Forms.Keys.F13:
			case System.Windows.Forms.Keys.F14:
			case System.Windows.Forms.Keys.F15:
			case System.Windows.Forms.Keys.F16:
			case System.Windows.Forms.Keys.F17:
			case System.Windows.Forms.Keys.F18:
			case System.Windows.Forms.Keys.F19:
			case System.Windows.Forms.Keys.F20:
			case System.Windows.Forms.Keys.F21:
			case System.Windows.Forms.Keys.F22:
			case System.Windows.Forms.Keys.F23:
			case System.Windows.Forms.Keys.F24:
				// Function keys count as shortcut keys with or without modifiers.
				return true;
		}

		// Any other key combined with Ctrl or Alt is a candidate; Shift alone does not qualify.
		if ((modifiers & System.Windows.Forms.Keys.Control) != System.Windows.Forms.Keys.None || (modifiers & System.Windows.Forms.Keys.Alt) != System.Windows.Forms.Keys.None)
		{
			return true;
		}

		if (key == System.Windows.Forms.Keys.Back)
		{
			return false;
		}

		// Unmodified keys, Shift-only keys included, count only as the second key of a pending
		// chord.
		return waitingForChord;
	}

	/// <summary>
	/// Creates a root context; a second registration with the same id replaces the earlier node.
	/// </summary>
	public void RegisterContext(long contextId, string name)
	{
		HierarchyNode context = new HierarchyNode(null, name, contextId);
		this.contextHash[contextId] = context;
	}

	/// <summary>
	/// The parent is looked up by id; if parentId is not registered the Hashtable indexer yields
	/// null and the node is created without a parent.
	/// </summary>
	public void RegisterChildContext(long contextId, string name, long parentId)
	{
		HierarchyNode parent = GetContext(parentId);
		HierarchyNode context = new HierarchyNode(parent, name, contextId);
		this.contextHash[contextId] = context;
	}

	/// <summary>
	/// Returns null for an id that is not registered.
	/// </summary>
	public HierarchyNode GetContext(long contextId)
	{
		return (HierarchyNode)this.contextHash[contextId];
	}

	/// <summary>
	/// Returns the live values collection of the table, not a copy.
	/// </summary>
	public System.Collections.ICollection GetContexts()
	{
		return this.contextHash.Values;
	}

	/// <summary>
	/// Stores the scheme under its name, replacing any scheme of the same name. The first call in
	/// the process also starts the static timer, which fires HandleTimerTick every 250 ms after a
	/// 250 ms delay.
	/// </summary>
	public void AddScheme(Dalriza.Command.KeyboardMappingScheme scheme, bool replace)
	{
		if (refreshTimer == null)
		{
			refreshTimer = new System.Threading.Timer(new System.Threading.TimerCallback(ShortcutRouter.HandleTimerTick), this, 250, 250);
		}

		this.keyboardMappingSchemes[scheme.Name] = scheme;
	}

	public void RemoveScheme(string name)
	{
		this.keyboardMappingSchemes.Remove(name);
	}

	/// <summary>
	/// Returns a new list, so callers can change it without touching the stored schemes.
	/// </summary>
	public System.Collections.ArrayList GetSchemes()
	{
		return new System.Collections.ArrayList(this.keyboardMappingSchemes.Values);
	}

	/// <summary>
	/// An unknown name changes nothing. Otherwise every registered command loses its shortcuts and
	/// gets those the new scheme lists for its id, and each pair is registered again in the cleared
	/// hotkey registry. Commands registered later receive no hotkeys until the next activation.
	/// </summary>
	public void ActivateScheme(string name)
	{
		Dalriza.Command.KeyboardMappingScheme keyboardMappingScheme = (Dalriza.Command.KeyboardMappingScheme)this.keyboardMappingSchemes[name];
		if (keyboardMappingScheme != null)
		{
			activeScheme = keyboardMappingScheme;

			hotkeyRegistry.Clear();

			if (activeScheme != null)
			{
				foreach (CommandInfo command in this.commandHash.Values)
				{
					command.ClearShortcuts();

					System.Collections.ArrayList arrayList = activeScheme.GetShortcutList(command.GetCommandId());
					if (arrayList != null)
					{
						foreach (Shortcut2 shortcut in arrayList)
						{
							command.AddShortcut(shortcut);
							this.hotkeyRegistry.Register(command, shortcut);
						}
					}
				}
			}
		}
	}

	public void RegisterManager(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager)
	{
		RegisterManagerWithHandler(manager, null);
	}

	/// <summary>
	/// Registering the same manager twice has no effect, so handlers are attached only once and the
	/// router of the first call stays in place; use SetManagerHandler to change the router.
	/// </summary>
	public void RegisterManagerWithHandler(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, ICommandRouter router)
	{
		if (!this.managerToolHash.Contains(manager))
		{
			this.managerToolHash[manager] = new Hashtable();
			manager.AfterToolActivate += new ToolEventHandler(this.HandleAfterToolActivateEvent);
			manager.AfterToolCloseup += new ToolDropdownEventHandler(this.HandleAfterToolCloseupEvent);
			manager.AfterToolDeactivate += new ToolEventHandler(this.HandleAfterToolDeactivateEvent);
			manager.AfterToolDropdown += new ToolDropdownEventHandler(this.HandleAfterToolDropdownEvent);
			manager.BeforeToolActivate += new CancelableToolEventHandler(this.HandleBeforeToolActivateEvent);
			manager.BeforeToolDropdown += new BeforeToolDropdownEventHandler(this.HandleBeforeToolDropdownEvent);
			manager.BeforeDisplayCustomizeDialog += new BeforeDisplayCustomizeDialogEventHandler(this.HandleBeforeDisplayCustomizeDialogEvent);
			manager.ToolClick += new ToolClickEventHandler(this.HandleToolClickEvent);
			manager.ToolDoubleClick += new ToolEventHandler(this.HandleToolDoubleClickEvent);
			manager.ToolKeyDown += new ToolKeyEventHandler(this.HandleToolKeyDownEvent);
			manager.ToolKeyPress += new ToolKeyPressEventHandler(this.HandleToolKeyPressEvent);
			manager.ToolKeyUp += new ToolKeyEventHandler(this.HandleToolKeyUpEvent);
			manager.ToolValueChanged += new ToolEventHandler(this.HandleToolValueChangedEvent);
			this.toolbarManagerHandlerHash[manager] = router;
			// Defaults are applied only on first registration.
			ApplyManagerDefaults(manager);
		}
	}

	/// <summary>
	/// Magenta pixels in tool images become transparent; the Style is set from DefaultStyle only
	/// while status is enabled.
	/// </summary>
	public void ApplyManagerDefaults(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager)
	{
		manager.ImageTransparentColor = System.Drawing.Color.Magenta;

		if (IsStatusEnabled())
		{
			manager.Style = DefaultStyle;
		}
	}

	public void SetManagerHandler(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, ICommandRouter router)
	{
		this.toolbarManagerHandlerHash[manager] = router;
	}

	public void SetManagerStatusHandler(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, IStatusBarState status)
	{
		this.statusHandlerHash[manager] = status;
	}

	/// <summary>
	/// Removes all three table entries and detaches every handler; for a manager that was never
	/// registered these steps have no effect.
	/// </summary>
	public void UnregisterManager(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager)
	{
		this.managerToolHash.Remove(manager);
		this.statusHandlerHash.Remove(manager);
		this.toolbarManagerHandlerHash.Remove(manager);
		manager.AfterToolActivate -= new ToolEventHandler(this.HandleAfterToolActivateEvent);
		manager.AfterToolCloseup -= new ToolDropdownEventHandler(this.HandleAfterToolCloseupEvent);
		manager.AfterToolDeactivate -= new ToolEventHandler(this.HandleAfterToolDeactivateEvent);
		manager.AfterToolDropdown -= new ToolDropdownEventHandler(this.HandleAfterToolDropdownEvent);
		manager.BeforeToolActivate -= new CancelableToolEventHandler(this.HandleBeforeToolActivateEvent);
		manager.BeforeToolDropdown -= new BeforeToolDropdownEventHandler(this.HandleBeforeToolDropdownEvent);
		manager.BeforeDisplayCustomizeDialog -= new BeforeDisplayCustomizeDialogEventHandler(this.HandleBeforeDisplayCustomizeDialogEvent);
		manager.ToolClick -= new ToolClickEventHandler(this.HandleToolClickEvent);
		manager.ToolDoubleClick -= new ToolEventHandler(this.HandleToolDoubleClickEvent);
		manager.ToolKeyDown -= new ToolKeyEventHandler(this.HandleToolKeyDownEvent);
		manager.ToolKeyPress -= new ToolKeyPressEventHandler(this.HandleToolKeyPressEvent);
		manager.ToolKeyUp -= new ToolKeyEventHandler(this.HandleToolKeyUpEvent);
		manager.ToolValueChanged -= new ToolEventHandler(this.HandleToolValueChangedEvent);
	}

	/// <summary>
	/// Calls the resolver on every tool in manager.Tools and binds each tool for which it returns
	/// true to the command id it produced.
	/// </summary>
	public void ForEachTool(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, ShortcutRouter.ToolKeyResolver resolver)
	{
		foreach (ToolBase tool in manager.Tools)
		{
			long commandId;
			if (resolver(tool, out commandId))
			{
				this.RegisterToolCommand(commandId, manager, tool.Key);
			}
		}
	}

	/// <summary>
	/// Does nothing if the command id is not registered. Otherwise it registers the manager with no
	/// router if needed, maps the prefix-stripped key to the command, and clears the tool's own
	/// Shortcut so that key text drawn by SetShortcutText is not paired with a library-handled
	/// shortcut.
	/// </summary>
	public void RegisterToolCommand(long commandId, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string toolKey)
	{
		CommandInfo command = this.FindCommand(commandId);
		string text = StripPrefix(toolKey);
		if (command != null)
		{
			this.RegisterManager(manager);
			Hashtable hashtable = this.managerToolHash[manager] as Hashtable;
			if (hashtable != null && toolKey != null && text != null)
			{
				// Lookups by FindToolCommand strip the prefix the same way, so every instance key
				// that reduces to this text resolves to the same command.
				hashtable[text] = command;
			}
			ToolBase toolBase = manager.Tools[toolKey];

			if (toolBase != null)
			{
				if (toolBase.SharedProps.Shortcut != System.Windows.Forms.Shortcut.None)
				{
					toolBase.SharedProps.Shortcut = System.Windows.Forms.Shortcut.None;
				}
				toolBase.SharedProps.CustomizerDescription = command.GetDescription();
			}
		}
	}

	/// <summary>
	/// Removes the mapping for the stripped key; the tool's appearance is left as it is.
	/// </summary>
	public void UnregisterToolCommand(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string toolKey)
	{
		string text = StripPrefix(toolKey);
		Hashtable hashtable = this.managerToolHash[manager] as Hashtable;
		if (hashtable != null)
		{
			hashtable.Remove(text);
		}
	}

	/// <summary>
	/// Newly registered commands take the context on top of the stack, if contexts are in use and
	/// the stack is not empty.
	/// </summary>
	public void RegisterCommand(CommandInfo command)
	{
		this.commandHash[command.GetCommandId()] = command;
		if (CurrentContext != null)
		{
			command.SetContext(CurrentContext);
		}
	}

	public void AddCommand(string name, long commandId, string description)
	{
		this.RegisterCommand(new CommandInfo(name, commandId, description));
	}

	/// <summary>
	/// Registers the command and assigns a single-key shortcut in the active scheme; Keys.None as
	/// the second key marks it as not being a chord.
	/// </summary>
	public void AddCommandWithShortcut(string name, long commandId, string description, System.Windows.Forms.Keys keys)
	{
		this.RegisterCommand(new CommandInfo(name, commandId, description));
		// Only the scheme is changed here; the hotkey registry picks the shortcut up at the next
		// ActivateScheme or Initialize.
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, Keys.None, ActiveContext));
	}

	/// <summary>
	/// chordKeys is the second key of a two-key chord pressed after keys.
	/// </summary>
	public void AddCommandWithChord(string name, long commandId, string description, System.Windows.Forms.Keys keys, System.Windows.Forms.Keys chordKeys)
	{
		this.RegisterCommand(new CommandInfo(name, commandId, description));
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, chordKeys, ActiveContext));
	}

	/// <summary>
	/// Uses the context registered under contextId instead of the current one; an unknown id yields
	/// a null context.
	/// </summary>
	public void AddCommandWithContext(string name, long commandId, string description, System.Windows.Forms.Keys keys, long contextId)
	{
		this.RegisterCommand(new CommandInfo(name, commandId, description));

		HierarchyNode context = GetContext(contextId);

		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, Keys.None, context));
	}

	public void AddCommandWithChordContext(string name, long commandId, string description, System.Windows.Forms.Keys keys, System.Windows.Forms.Keys chordKeys, long contextId)
	{
		this.RegisterCommand(new CommandInfo(name, commandId, description));
		HierarchyNode context = GetContext(contextId);

		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, chordKeys, context));
	}

	/// <summary>
	/// Adds the id to flaggedCommands, which makes the tool event handlers route notifications for
	/// this command.
	/// </summary>
	public void DisableCommand(long commandId)
	{
		this.flaggedCommands[commandId] = true;
	}

	public void EnableCommand(long commandId)
	{
		this.flaggedCommands.Remove(commandId);
	}

	public bool IsCommandDisabled(long commandId)
	{
		return this.flaggedCommands.ContainsKey(commandId);
	}

	public CommandInfo FindCommand(long commandId)
	{
		return (CommandInfo)this.commandHash[commandId];
	}

	public System.Collections.ICollection GetCommands()
	{
		return this.commandHash.Values;
	}

	/// <summary>
	/// Stores the argument as the command's shortcut text; ApplyShortcutText shows it when no
	/// Shortcut2 resolves for the current context.
	/// </summary>
	public void SetCommandArgument(long commandId, string argument)
	{
		CommandInfo command = this.FindCommand(commandId);
		if (command != null)
		{
			command.SetShortcutText(argument);
		}
	}

	/// <summary>
	/// The command id must be registered; FindCommand returns null otherwise and the call throws.
	/// </summary>
	public void BindCommandContext(long commandId, long contextId)
	{
		CommandInfo command = this.FindCommand(commandId);
		HierarchyNode context = GetContext(contextId);
		command.SetContext(context);
	}

	/// <summary>
	/// Leaves the command's context unchanged when the stack is empty or contexts are off; the
	/// command id must be registered.
	/// </summary>
	public void ApplyCurrentContext(long commandId)
	{
		CommandInfo command = this.FindCommand(commandId);
		HierarchyNode context = CurrentContext;
		if (context != null)
		{
			command.SetContext(context);
		}
	}

	/// <summary>
	/// Like AddCommandWithShortcut without registering a command; the active scheme records the
	/// shortcut under commandId.
	/// </summary>
	public void AssignShortcut(long commandId, System.Windows.Forms.Keys keys)
	{
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, Keys.None, ActiveContext));
	}

	public void AssignChordShortcut(long commandId, System.Windows.Forms.Keys keys, System.Windows.Forms.Keys chordKeys)
	{
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, chordKeys, ActiveContext));
	}

	public void AssignShortcutContext(long commandId, System.Windows.Forms.Keys keys, long contextId)
	{
		HierarchyNode context = GetContext(contextId);
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, Keys.None, context));
	}

	public void AssignChordShortcutContext(long commandId, System.Windows.Forms.Keys keys, System.Windows.Forms.Keys chordKeys, long contextId)
	{
		HierarchyNode context = GetContext(contextId);
		this.activeScheme.AssignShortcut(commandId, new Shortcut2(keys, chordKeys, context));
	}

	/// <summary>
	/// Returns false for an unknown id. With checkEnabled, the command is blocked only when an
	/// UpdateUI handler handled it and left it disabled; if no handler answers UpdateUI the command
	/// still runs. The result is that of RouteExecute.
	/// </summary>
	public bool TryExecuteCommand(long commandId, ICommandRouter router, bool checkEnabled)
	{
		CommandInfo command = FindCommand(commandId);

		if (command != null)
		{
			if (checkEnabled)
			{
				CommandUiState state = new CommandUiState();
				if (RouteUpdateUi(command, state, router) && !state.IsEnabled)
				{
					return false;
				}
			}
			return this.RouteExecute(command, null, router);
		}

		return false;
	}

	/// <summary>
	/// A null router is replaced by the first form implementing ICommandRouter in the owner chain
	/// of the active form. Exceptions go to Application.OnThreadException and the result is false.
	/// </summary>
	public bool RouteCanExecute(CommandInfo command, object argument, ICommandRouter router)
	{
		if (router == null)
		{
			router = FindCommandRouter();
		}

		try
		{
			bool handled = false;

			if (router != null)
			{
				handled = router.RouteCommand(command, CommandHandleCode.CanExecute, argument);
			}

			// The handler found on the owner form gets the first chance. The object from
			// ModelApplication.Instance is asked only when that handler does not handle the command.
			if (!handled && ModelApplication.Instance != null)
			{
				handled = ModelApplication.Instance.RouteCommand(command, CommandHandleCode.CanExecute, argument);
			}

			return handled;
		}
		catch (Exception exception)
		{
			Application.OnThreadException(exception);
		}

		return false;
	}

	/// <summary>
	/// Same two-step routing as RouteCanExecute with CommandHandleCode.Execute; after an exception
	/// the result is true, so callers treat the command as handled.
	/// </summary>
	public bool RouteExecute(CommandInfo command, object argument, ICommandRouter router)
	{
		if (router == null)
		{
			router = FindCommandRouter();
		}

		try
		{
			bool handled = false;

			if (router != null)
			{
				handled = router.RouteCommand(command, CommandHandleCode.Execute, argument);
			}

			if (!handled && ModelApplication.Instance != null)
			{
				handled = ModelApplication.Instance.RouteCommand(command, CommandHandleCode.Execute, argument);
			}

			return handled;
		}
		catch (Exception exception)
		{
			Application.OnThreadException(exception);
		}

		return true;
	}

	/// <summary>
	/// Routes CommandHandleCode.UpdateUI with the state object as argument; the result says whether
	/// any handler answered. Both guard flags are set during routing so state changes do not
	/// trigger clicks or notifications, and are restored in finally.
	/// </summary>
	public bool RouteUpdateUi(CommandInfo command, object argument, ICommandRouter router)
	{
		if (router == null)
		{
			router = FindCommandRouter();
		}

		bool handled = false;

		bool previousGuard = recursionGuard;
		bool previousInCommand = inCommand;
		recursionGuard = true;
		inCommand = true;

		try
		{
			if (router != null)
			{
				handled = router.RouteCommand(command, CommandHandleCode.UpdateUI, argument);
			}

			if (!handled && ModelApplication.Instance != null)
			{
				handled = ModelApplication.Instance.RouteCommand(command, CommandHandleCode.UpdateUI, argument);
			}
		}
		catch (Exception exception)
		{
			// An exception counts as handled, so UpdateToolState does not go on to the CanExecute
			// fallback.
			Application.OnThreadException(exception);

			handled = true;
		}
		finally
		{
			recursionGuard = previousGuard;
			inCommand = previousInCommand;
		}

		return handled;
	}

	/// <summary>
	/// Returns false at once while another update or notification runs. The source is stored in the
	/// args before routing so handlers can see which tool raised the event.
	/// </summary>
	public bool RouteNotify(CommandInfo command, CommandEventArgs args, ICommandRouter router, object source)
	{
		if (inCommand)
		{
			return false;
		}

		if (router == null)
		{
			router = FindCommandRouter();
		}

		bool handled = false;

		bool previousInCommand = inCommand;
		inCommand = true;

		args.SetSource(source);

		try
		{
			if (router != null)
			{
				handled = router.RouteCommand(command, CommandHandleCode.NotifyEvent, args);
			}

			if (!handled && ModelApplication.Instance != null)
			{
				handled = ModelApplication.Instance.RouteCommand(command, CommandHandleCode.NotifyEvent, args);
			}
		}
		catch (Exception exception)
		{
			Application.OnThreadException(exception);

			handled = true;
		}
		finally
		{
			inCommand = previousInCommand;
		}

		return handled;
	}

	/// <summary>
	/// Activates the active scheme again so commands registered since construction get their
	/// hotkeys, then registers every known command id with the primary scheme, which LoadState
	/// later merges from.
	/// </summary>
	public void Initialize(bool startAppInfo)
	{
		this.ActivateScheme(activeScheme.Name);
		Dalriza.Command.KeyboardMappingScheme scheme = PrimaryScheme;
		if (scheme != null)
		{
			foreach (long commandId in commandHash.Keys)
			{
				scheme.RegisterKnownCommand(commandId);
			}
		}
		AppInfo.a(System.Reflection.Assembly.GetExecutingAssembly());
		if (startAppInfo)
		{
			AppInfo.cyd();
		}
	}

	/// <summary>
	/// Stores the arguments in the static slot and pushes the context; PopContext copies them into
	/// currentCommandArgs.
	/// </summary>
	public void PushCommandArgs(long contextId, string[] args)
	{
		pendingCommandArgs = args;
		this.PushContext(contextId);
	}

	/// <summary>
	/// An unknown context id pushes nothing, so a matching PopContext would remove the context
	/// below instead.
	/// </summary>
	public void PushContext(long contextId)
	{
		HierarchyNode context = GetContext(contextId);
		if (context != null)
		{
			contextStack.Push(context);
		}
	}

	/// <summary>
	/// Stack.Pop throws InvalidOperationException when the stack is empty, so each call must follow
	/// a successful push.
	/// </summary>
	public void PopContext()
	{
		contextStack.Pop();
		if (pendingCommandArgs != null)
		{
			currentCommandArgs = pendingCommandArgs;
		}
	}

	/// <summary>
	/// Writes, after the header, the active scheme name (or null) and then an ArrayList of custom
	/// schemes only. LoadState reads these in the same order. Any failure is reported and yields an
	/// empty array.
	/// </summary>
	public byte[] SaveState()
	{
		System.IO.MemoryStream ms = new System.IO.MemoryStream();

		StoreHeader header = new StoreHeader(ShortcutRouter.persistenceSignature, 0);

		IStreamSerializer serializer;
		System.Collections.ArrayList customSchemes;
		byte[] result;
		try
		{
			serializer = header.SaveBinary(ms);
			serializer.Save(ms, activeScheme != null ? activeScheme.Name : null);
			customSchemes = new System.Collections.ArrayList();
			foreach (Dalriza.Command.KeyboardMappingScheme scheme in this.keyboardMappingSchemes.Values)
			{
				if (scheme.IsCustom)
				{
					customSchemes.Add(scheme);
				}
			}

			serializer.Save(ms, customSchemes);
			ms.Close();
			// MemoryStream.ToArray still returns the data after Close.
			result = ms.ToArray();
		}
		catch (Exception e)
		{
			ModelApplication.Instance.ReportException(e, false);

			result = new byte[0];
		}

		return result;
	}

	/// <summary>
	/// Reads header, active scheme name and scheme list in the order SaveState wrote them. A null
	/// buffer throws from the MemoryStream constructor, outside the try. Other failures are
	/// swallowed, keeping any schemes added before the failure.
	/// </summary>
	public void LoadState(byte[] buff)
	{
		MemoryStream input = new MemoryStream(buff);

		StoreHeader header = new StoreHeader();
		try
		{
			IStreamSerializer serializer = header.LoadBinary(input);

			string activeSchemeName = (string)serializer.Load(input);

			ArrayList schemes = (ArrayList)serializer.Load(input);

			foreach (Dalriza.Command.KeyboardMappingScheme scheme in schemes)
			{
				// Each loaded scheme first takes over the commands it does not know from the
				// primary scheme, then replaces any stored scheme with the same name.
				if (PrimaryScheme != null)
				{
					scheme.MergeUnknownCommands(PrimaryScheme);
				}

				AddScheme(scheme, true);
			}

			if (activeSchemeName != null)
			{
				this.ActivateScheme(activeSchemeName);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Shows the shortcut editor with the message filter switched off so its keystrokes reach the
	/// dialog, then restores the previous flag even if the dialog throws.
	/// </summary>
	public void RefreshAll()
	{
		bool wasSuppressed = this.IsMessageSuppressed();

		this.SetMessageSuppressed(true);

		try
		{
			this.ShowShortcutEditor();
		}
		finally
		{
			this.SetMessageSuppressed(wasSuppressed);
		}
	}

	/// <summary>
	/// Extracts a display text and value from a tool for ValueChanged notifications. The type tests
	/// run in this order and the first match wins; a tool matching none yields null text and the
	/// tool itself as value.
	/// </summary>
	public void GetToolValue(ToolBase tool, out string text, out object value)
	{
		text = null;
		value = null;

		if (tool is ComboBoxTool)
		{
			ComboBoxTool comboBoxTool = (ComboBoxTool)tool;
			text = comboBoxTool.Text;
			if (comboBoxTool.SelectedItem is Infragistics.Win.ValueListItem)
			{
				value = ((Infragistics.Win.ValueListItem)comboBoxTool.SelectedItem).DataValue;
			}
		}
		else if (tool is PopupColorPickerTool)
		{
			PopupColorPickerTool colorPickerTool = (PopupColorPickerTool)tool;
			value = colorPickerTool.SelectedColor;
		}
		else if (tool is StateButtonTool)
		{
			StateButtonTool stateButtonTool = (StateButtonTool)tool;
			text = stateButtonTool.CaptionResolved;
			value = stateButtonTool.Checked;
		}
		else if (tool is TextBoxTool)
		{
			TextBoxTool textBoxTool = (TextBoxTool)tool;
			text = textBoxTool.Text;
			value = textBoxTool.Tag;
		}
		else if (tool is ListTool)
		{
			ListTool listTool = (ListTool)tool;
			if (listTool.SelectedItem != null)
			{
				text = listTool.SelectedItem.Key;
				value = listTool.SelectedItem.Tag;
			}
		}
		else if (tool is ButtonTool)
		{
			ButtonTool buttonTool = (ButtonTool)tool;
			text = buttonTool.CaptionResolved;
			value = buttonTool.Tag;
		}
		else
		{
			value = tool;
		}
	}

	/// <summary>
	/// oldString is compiled as a regular expression, so characters such as dot or brackets keep
	/// their regex meaning; the replacement runs over every context and every command.
	/// </summary>
	public void ReplaceCommandText(string oldString, string newString)
	{
		Regex pattern = new Regex(oldString);

		foreach (HierarchyNode context in contextHash.Values)
		{
			context.ApplyRegex(pattern, newString);
		}

		foreach (CommandInfo command in this.commandHash.Values)
		{
			command.ReplaceInNameAndDescription(pattern, newString);
		}
	}

	/// <summary>
	/// Returns the part after the second occurrence of the marker, or the name unchanged. Example:
	/// for marker + "File" + marker + "Open", the first search finds index 0, the second search
	/// starting at the marker's length finds the marker after "File", and "Open" is returned;
	/// marker + "Open" alone is returned whole because no second marker follows.
	/// </summary>
	public static string StripPrefix(string name)
	{
		string marker = StringDecryptor.Decrypt("ᓈᓈ");
		int index = name.IndexOf(marker, 0);
		int markerLength = marker.Length;
		if (index >= 0 && name.Length > markerLength)
		{
			int next = name.IndexOf(marker, markerLength);
			if (next > 0 && name.Length - (next + markerLength) > 0)
			{
				return name.Substring(next + markerLength, name.Length - next - markerLength);
			}
		}

		return name;
	}

	/// <summary>
	/// Matches a tool whose key equals key or ends with the marker followed by key. Visibility in
	/// the customizer is set along with Visible, so a hidden tool cannot be added back from there.
	/// Exceptions are swallowed.
	/// </summary>
	public static void SetToolVisibility(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string key, bool visible)
	{
		try
		{
			string text = StringDecryptor.Decrypt("ᓈᓈ") + key;

			foreach (ToolBase toolBase in manager.Tools)
			{
				if (toolBase != null)
				{
					if (toolBase.Key.Equals(key) || toolBase.Key.EndsWith(text))
					{
						toolBase.SharedProps.Visible = visible;
						toolBase.SharedProps.ShowInCustomizer = visible;
					}
				}
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Matches tools the same way as SetToolVisibility, but without catching exceptions; only the
	/// small image appearance is set.
	/// </summary>
	public static void SetToolImage(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, string key, System.Drawing.Image image)
	{
		string text = StringDecryptor.Decrypt("ᓈᓈ") + key;

		foreach (ToolBase toolBase in manager.Tools)
		{
			if (toolBase != null)
			{
				if (toolBase.Key.Equals(key) || toolBase.Key.EndsWith(text))
				{
					toolBase.SharedProps.AppearancesSmall.Appearance.Image = image;

					// State buttons switch to a checkmark display style and color pickers get Blue
					// as their replaceable color.
					if (toolBase is StateButtonTool)
					{
						((StateButtonTool)toolBase).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;
					}
					else if (toolBase is PopupColorPickerTool)
					{
						((PopupColorPickerTool)toolBase).ReplaceableColor = System.Drawing.Color.Blue;
					}
				}
			}
		}
	}

	#endregion

	#region Properties

	public Dalriza.Command.KeyboardMappingScheme ActiveScheme
	{
		get
		{
			return activeScheme;
		}
	}

	public Dalriza.Command.KeyboardMappingScheme PrimaryScheme
	{
		get
		{
			return primaryScheme;
		}
	}

	public HierarchyNode ActiveContext
	{
		get
		{
			return this.CurrentContext;
		}
	}

	/// <summary>
	/// Null when contexts are switched off or the stack is empty; Peek leaves the stack unchanged.
	/// </summary>
	public HierarchyNode CurrentContext
	{
		get
		{
			if (UseContexts && contextStack.Count > 0)
			{
				return (HierarchyNode)contextStack.Peek();
			}
			return null;
		}
	}

	public bool UseContexts
	{
		get
		{
			return this.useContexts;
		}
		set
		{
			useContexts = value;
		}
	}

	public static WindowMessage CurrentMessage
	{
		get
		{
			return currentMessage;
		}
	}

	public bool IsMessageSuppressed()
	{
		return this.messageSuppressed;
	}

	public void SetMessageSuppressed(bool suppressed)
	{
		messageSuppressed = suppressed;
	}

	public Infragistics.Win.UltraWinToolbars.ToolbarStyle DefaultStyle
	{
		get
		{
			return toolbarStyle;
		}
		set
		{
			toolbarStyle = value;
		}
	}

	public bool IsStatusEnabled()
	{
		return statusEnabled;
	}

	public void SetStatusEnabled(bool enabled)
	{
		statusEnabled = enabled;
	}

	#endregion

	#region Private helpers

	/// <summary>
	/// The router registered for the manager wins; without one, or with a null manager, the owner
	/// form chain of the active form is searched.
	/// </summary>
	private ICommandRouter GetManagerHandler(UltraToolbarsManager manager)
	{
		ICommandRouter router = null;
		if (manager != null)
		{
			router = (ICommandRouter)toolbarManagerHandlerHash[manager];
		}

		if (router == null)
		{
			router = FindCommandRouter();
		}

		return router;
	}

	/// <summary>
	/// Starts at Form.ActiveForm and walks up the Owner chain, returning the first form that
	/// implements the given type. Example: a dialog owned by the main form, where only the main
	/// form implements the interface, resolves to the main form. Returns null when the application
	/// has no active form.
	/// </summary>
	private System.Windows.Forms.Form FindOwnerForm(System.Type type)
	{
		System.Windows.Forms.Form form = System.Windows.Forms.Form.ActiveForm;
		if (form == null)
		{
			return null;
		}

		if (type.IsInstanceOfType(form))
		{
			return form;
		}

		for (System.Windows.Forms.Form form2 = form.Owner; form2 != null; form2 = form2.Owner)
		{
			if (type.IsInstanceOfType(form2))
			{
				return form2;
			}
		}

		return null;
	}

	private ICommandRouter FindCommandRouter()
	{
		return this.FindOwnerForm(typeof(ICommandRouter)) as ICommandRouter;
	}

	private IStatusBarState FindStatusBar()
	{
		return this.FindOwnerForm(typeof(IStatusBarState)) as IStatusBarState;
	}

	private IChordNotifier FindChordNotifier()
	{
		return this.FindOwnerForm(typeof(IChordNotifier)) as IChordNotifier;
	}

	/// <summary>
	/// Returns null for a tool without a manager or whose manager is not registered.
	/// </summary>
	private CommandInfo FindToolCommand(ToolBase toolBase)
	{
		UltraToolbarsManager manager = toolBase.ToolbarsManager;
		if (manager != null)
		{
			Hashtable hashtable = (Hashtable)managerToolHash[manager];
			if (hashtable != null)
			{
				return this.FindToolCommand(toolBase, manager, hashtable);
			}
		}

		return null;
	}

	/// <summary>
	/// Falls back to the table of the active MDI child's manager, so tools merged into a parent
	/// manager still reach commands registered on the child.
	/// </summary>
	private CommandInfo FindToolCommand(ToolBase toolBase, UltraToolbarsManager manager, System.Collections.Hashtable hashtable)
	{
		string rawKey = StripPrefix(toolBase.Key);
		CommandInfo command = (CommandInfo)hashtable[rawKey];

		if (command == null && manager.ActiveMdiChildManager != null)
		{
			System.Collections.Hashtable childHashtable = (System.Collections.Hashtable)managerToolHash[manager.ActiveMdiChildManager];

			if (childHashtable != null)
			{
				command = (CommandInfo)childHashtable[rawKey];
			}
		}

		return command;
	}

	/// <summary>
	/// Falls back to the status handler of the MDI parent's manager when the tool's own manager has
	/// none.
	/// </summary>
	private IStatusBarState GetStatusHandler(ToolBase toolBase)
	{
		IStatusBarState status = (IStatusBarState)statusHandlerHash[toolBase.ToolbarsManager];

		if (status == null && toolBase.ToolbarsManager.MdiParentManager != null)
		{
			status = (IStatusBarState)statusHandlerHash[toolBase.ToolbarsManager.MdiParentManager];
		}

		return status;
	}

	#endregion

	#region event handlers

	/// <summary>
	/// Shows the command's status text for the context of the active form, after saving the current
	/// status so the deactivate handler can restore it. Tools on a toolbar, rather than in a menu,
	/// get their state refreshed too.
	/// </summary>
	private void HandleAfterToolActivateEvent(object sender, ToolEventArgs e)
	{
		IStatusBarState status = null;
		HierarchyNode context = null;

		status = FindStatusBar();
		if (status == null)
		{
			status = GetStatusHandler(e.Tool);
		}

		CommandInfo command = this.FindToolCommand(e.Tool);

		// SaveStatusState runs whenever a status bar is found, even for tools without a command,
		// so it stays paired with RestoreStatusState in the deactivate handler.
		if (status != null)
		{
			context = FindFormContext();
			status.SaveStatusState();
			if (command != null)
			{
				status.CurrentCommandStatusInformation(command.GetStatusBarText(context), command, context);
			}
		}

		if (command != null)
		{
			bool notify = this.IsCommandDisabled(command.GetCommandId());
			bool onToolbar = e.Tool.OwningToolbar != null;

			if (notify || onToolbar)
			{
				ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

				if (onToolbar)
				{
					this.UpdateToolState(command, e.Tool, router);
				}

				if (notify)
				{
					this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.AfterToolActivate), router, e.Tool);
				}
			}
		}
	}

	private void HandleAfterToolCloseupEvent(object sender, ToolDropdownEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.AfterToolCloseup), router, e.Tool);
		}
	}

	/// <summary>
	/// Restores the status bar saved by the activate handler, then notifies a flagged command.
	/// </summary>
	private void HandleAfterToolDeactivateEvent(object sender, ToolEventArgs e)
	{
		IStatusBarState status = null;

		status = FindStatusBar();
		if (status == null)
		{
			status = GetStatusHandler(e.Tool);
		}

		if (status != null)
		{
			status.RestoreStatusState();
		}

		CommandInfo command = this.FindToolCommand(e.Tool);

		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.AfterToolDeactivate), router, e.Tool);
		}
	}

	private void HandleAfterToolDropdownEvent(object sender, ToolDropdownEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.AfterToolDropdown), router, e.Tool);
		}
	}

	/// <summary>
	/// Hides the customizer's control whose name matches the second string and adds one button
	/// named by the first string, copying its position, size, tab order and caption. Clicking the
	/// new button opens the shortcut editor via RefreshAll. The name check stops a second button
	/// being added when the customizer form is shown again.
	/// </summary>
	private void HandleBeforeDisplayCustomizeDialogEvent(object sender, BeforeDisplayCustomizeDialogEventArgs e)
	{
		bool buttonAdded = false;
		System.Windows.Forms.Control originalButton = null;

		foreach (System.Windows.Forms.Control current in e.CustomizerForm.Controls)
		{
			if (current.Name == StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒴᓎᓢᓋᓘᓊᓛᓍᒫᓞᓝᓝᓘᓗ"))
			{
				buttonAdded = true;
			}
			else if (current.Name == StringDecryptor.Decrypt("ᓌᓖᓍᒴᓎᓢᓋᓘᓊᓛᓍ"))
			{
				originalButton = current;
			}
		}

		originalButton.Visible = false;
		originalButton.Enabled = false;

		if (!buttonAdded)
		{
			Button button = new Button();
			button.Name = StringDecryptor.Decrypt("ᒮᓏᓏᓎᓡᓒᓜᒴᓎᓢᓋᓘᓊᓛᓍᒫᓞᓝᓝᓘᓗ");
			button.Anchor = originalButton.Anchor;
			button.Location = originalButton.Location;
			button.Size = originalButton.Size;
			button.TabIndex = originalButton.TabIndex;
			button.Text = originalButton.Text;
			button.FlatStyle = System.Windows.Forms.FlatStyle.System;
			button.Click += new System.EventHandler(this.HandleCustomizeButtonClick);
			e.CustomizerForm.Controls.Add(button);
		}
	}

	/// <summary>
	/// A flagged command may cancel activation through the args it receives.
	/// </summary>
	private void HandleBeforeToolActivateEvent(object sender, CancelableToolEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);

		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			CommandEventArgs args = new CommandEventArgs(command, CommandEventCode.AfterToolDropdown);
			this.RouteNotify(command, args, router, e.Tool);
			e.Cancel = args.IsCancelled();
		}
	}

	/// <summary>
	/// Refreshes the tool before its dropdown opens, with recursionGuard set so state changes do
	/// not fire clicks. For a popup menu every direct child's shortcut text and state are
	/// refreshed; for other tools only the tool itself is updated, without the CanExecute fallback.
	/// </summary>
	private void HandleBeforeToolDropdownEvent(object sender, BeforeToolDropdownEventArgs e)
	{
		UltraToolbarsManager ultraToolbarsManager = e.Tool.ToolbarsManager;
		bool previousGuard = this.recursionGuard;
		recursionGuard = true;
		ICommandRouter router = GetManagerHandler(ultraToolbarsManager);

		try
		{
			if (ultraToolbarsManager != null)
			{
				Hashtable tools = managerToolHash[ultraToolbarsManager] as Hashtable;

				if (tools != null)
				{
					CommandInfo command;

					if (e.Tool is PopupMenuTool)
					{
						PopupMenuTool popupMenuTool = e.Tool as PopupMenuTool;
						if (popupMenuTool != null)
						{
							// Shortcut text is refreshed for the whole nested menu tree, while
							// state is updated only for direct children below.
							this.UpdatePopupShortcuts(popupMenuTool, ultraToolbarsManager, tools);

							foreach (ToolBase childTool in popupMenuTool.Tools)
							{
								command = this.FindToolCommand(childTool, ultraToolbarsManager, tools);

								if (command != null)
								{
									CommandUiState state = this.CreatePopupItemState(popupMenuTool, childTool);
									bool handled = this.RouteUpdateUi(command, state, router);
									// When no handler answers UpdateUI, CanExecute decides: a
									// command no handler can execute is disabled and unchecked.
									if (!handled)
									{
										if (!this.RouteCanExecute(command, null, router))
										{
											state.Enabled = false;
											state.Checked = false;
										}
										else
										{
											state.Enabled = true;
										}
									}

									state.ApplyChanges();
								}
							}
						}
					}
					else
					{
						command = this.FindToolCommand(e.Tool, ultraToolbarsManager, tools);

						if (command != null)
						{
							this.ApplyShortcutText(e.Tool, command);

							CommandUiState state = this.CreateToolState(e.Tool);

							this.RouteUpdateUi(command, state, router);

							state.ApplyChanges();
						}
					}

					// The dropdown tool itself is looked up again here, so a flagged command
					// behind a popup menu can also cancel the dropdown.
					command = this.FindToolCommand(e.Tool, ultraToolbarsManager, tools);
					if (command != null && IsCommandDisabled(command.GetCommandId()))
					{
						CommandEventArgs args = new CommandEventArgs(command, CommandEventCode.BeforeToolDropdown);
						this.RouteNotify(command, args, router, e.Tool);
						e.Cancel = args.IsCancelled();
					}
				}
			}
		}
		finally
		{
			recursionGuard = previousGuard;
		}
	}

	/// <summary>
	/// Ignored while recursionGuard is set, so clicks raised by state updates do not execute
	/// commands. The click args are passed as the execute argument, and a flagged command is also
	/// notified afterwards.
	/// </summary>
	private void HandleToolClickEvent(object sender, ToolClickEventArgs e)
	{
		if (recursionGuard)
		{
			return;
		}

		UltraToolbarsManager ultraToolbarsManager = e.Tool.ToolbarsManager;
		if (ultraToolbarsManager != null)
		{
			Hashtable tools = managerToolHash[ultraToolbarsManager] as Hashtable;

			if (tools != null)
			{
				CommandInfo command = this.FindToolCommand(e.Tool, ultraToolbarsManager, tools);
				if (command != null)
				{
					ICommandRouter router = GetManagerHandler(ultraToolbarsManager);

					this.RouteExecute(command, e, router);
					if (IsCommandDisabled(command.GetCommandId()))
					{
						this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.Click), router, e.Tool);
					}
				}
			}
		}
	}

	private void HandleToolDoubleClickEvent(object sender, ToolEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.DoubleClick), router, e.Tool);
		}
	}

	private void HandleToolKeyDownEvent(object sender, ToolKeyEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.KeyDown, e), router, e.Tool);
		}
	}

	private void HandleToolKeyPressEvent(object sender, ToolKeyPressEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.KeyPress, e), router, e.Tool);
		}
	}

	private void HandleToolKeyUpEvent(object sender, ToolKeyEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			this.RouteNotify(command, new CommandEventArgs(command, CommandEventCode.KeyUp, e), router, e.Tool);
		}
	}

	/// <summary>
	/// Sends the tool's current text and value with the notification, as extracted by GetToolValue.
	/// </summary>
	private void HandleToolValueChangedEvent(object sender, ToolEventArgs e)
	{
		CommandInfo command = this.FindToolCommand(e.Tool);
		if (command != null && IsCommandDisabled(command.GetCommandId()))
		{
			ICommandRouter router = GetManagerHandler(e.Tool.ToolbarsManager);

			string text;
			object value;
			this.GetToolValue(e.Tool, out text, out value);

			CommandEventArgs args = new CommandEventArgs(command, CommandEventCode.ValueChanged, text, value);
			this.RouteNotify(command, args, router, e.Tool);
		}
	}

	/// <summary>
	/// Refreshes tools at most once every two seconds. Example: idle events at 0.5 s and 1.2 s
	/// after the last refresh do nothing, one at 2.1 s refreshes and resets the clock. The active
	/// form's manager is updated, then its active MDI child manager.
	/// </summary>
	private void HandleApplicationIdleEvent(object sender, System.EventArgs e)
	{
		try
		{
			TimeSpan span = DateTime.Now - lastIdleTime;

			if (this.sendNotification || (span.TotalSeconds >= 2))
			{
				if (Form.ActiveForm != null)
				{
					UltraToolbarsManager manager = UltraToolbarsManager.FromForm(Form.ActiveForm);

					if (manager != null)
					{
						this.UpdateManager(manager);

						if (manager.ActiveMdiChildManager != null)
						{
							this.UpdateManager(manager.ActiveMdiChildManager);
						}
					}
				}

				lastIdleTime = DateTime.Now;
				sendNotification = false;
			}

			// Idle events are counted; at the 50th two AppInfo calls run, and at every later
			// multiple of 50 the process exits with code 1 if a debugger is attached.
			idleTickCount++;
			if (idleTickCount == 50)
			{
				AppInfo.cyb(AppInfo.a());
				AppInfo.b(ModelApplication.Instance.GetType().Assembly);
			}
			else if ((idleTickCount % 50) == 0 && System.Diagnostics.Debugger.IsAttached)
			{
				Environment.Exit(1);
			}
		}
		catch (Exception exception)
		{
			ModelApplication.Instance.ReportException(exception, true);
		}
	}

	/// <summary>
	/// Runs on a thread-pool thread every 250 ms and exits the process with code 1 whenever a
	/// debugger is attached.
	/// </summary>
	private static void HandleTimerTick(object state)
	{
		if (System.Diagnostics.Debugger.IsAttached)
		{
			Environment.Exit(1);
		}
	}

	private void HandleCustomizeButtonClick(object sender, EventArgs e)
	{
		RefreshAll();
	}

	#endregion

	#region update

	/// <summary>
	/// Only registered managers are updated. Every visible tool on a visible toolbar gets its
	/// shortcut text refreshed, but its state only while it is not the active tool, so a tool the
	/// user is working with is not overwritten.
	/// </summary>
	private void UpdateManager(UltraToolbarsManager manager)
	{
		System.Collections.Hashtable tools = (System.Collections.Hashtable)managerToolHash[manager];
		if (tools == null)
		{
			return;
		}

		ICommandRouter router = GetManagerHandler(manager);

		bool previousGuard = this.recursionGuard;
		bool previousInCommand = inCommand;
		recursionGuard = true;
		inCommand = true;

		try
		{
			foreach (UltraToolbar ultraToolbar in manager.Toolbars)
			{
				if (ultraToolbar.VisibleResolved)
				{
					foreach (ToolBase toolBase in ultraToolbar.Tools)
					{
						if (toolBase.VisibleResolved)
						{
							CommandInfo command = this.FindToolCommand(toolBase, manager, tools);
							if (command != null)
							{
								this.ApplyShortcutText(toolBase, command);

								if (!toolBase.IsActiveTool)
								{
									this.UpdateToolState(command, toolBase, router);
								}
							}
						}
					}
				}
			}
		}
		finally
		{
			recursionGuard = previousGuard;
			inCommand = previousInCommand;
		}
	}

	/// <summary>
	/// Pushes command state into one tool: UpdateUI first, and when no handler answers, enabled
	/// follows CanExecute and a command that cannot execute is also unchecked. Guard flags are
	/// saved and restored so calls can nest inside UpdateManager or the dropdown handler.
	/// </summary>
	private void UpdateToolState(CommandInfo command, ToolBase tool, ICommandRouter router)
	{
		bool previousGuard = recursionGuard;
		bool previousInCommand = inCommand;
		recursionGuard = true;
		inCommand = true;

		try
		{
			CommandUiState state = this.CreateToolState(tool);
			bool handled = this.RouteUpdateUi(command, state, router);

			if (!handled)
			{
				if (!this.RouteCanExecute(command, null, router))
				{
					state.Enabled = false;
					state.Checked = false;
				}
				else
				{
					state.Enabled = true;
				}
			}

			state.ApplyChanges();
		}
		finally
		{
			recursionGuard = previousGuard;
			inCommand = previousInCommand;
		}
	}

	#endregion

	#region chord detection

	/// <summary>
	/// Only acts while a chord is pending: rejects the input, reports the first key with Escape as
	/// the unmatched second key, and clears the chord state.
	/// </summary>
	private void CancelChord()
	{
		if (waitingOnChordCompletion)
		{
			InputFeedback.RejectShortcut();

			FindFormContext();
			IChordNotifier notifier = FindChordNotifier();

			if (notifier != null)
			{
				notifier.NotifyChordNotFound(StringUtil.LocalizedKeyName(chordFirstKeys), StringUtil.LocalizedKeyName(Keys.Escape), chordFirstKeys, Keys.Escape);
			}

			waitingOnChordCompletion = false;

			chordKeys.Clear();
			chordFirstKeys = Keys.None;
		}
	}

	/// <summary>
	/// Returns true whenever any shortcut matched, even if nothing ran, so the filter swallows the
	/// key. Example: Ctrl+K as the first key of Ctrl+K,Ctrl+C stores the chord and waits with
	/// chordFirstKeys 131147 (75 for K plus 131072 for Control); the next Ctrl+C matches it and
	/// runs its command.
	/// </summary>
	private bool ProcessKey(int keyCode, System.Windows.Forms.Keys modifiers)
	{
		HierarchyNode context = FindFormContext();
		IChordNotifier notifier = FindChordNotifier();

		System.Collections.ArrayList matches = null;
		bool dontRestrictYet = true;

		// With no chord pending, matches come from the hotkey registry for this key, modifiers and
		// the active form's context.
		if (!waitingOnChordCompletion)
		{
			matches = this.hotkeyRegistry.Match(keyCode, modifiers, context);
		}
		else
		{
			// With a chord pending, only the stored chord candidates are tested; the chord state
			// is cleared whether or not one matched.
			matches = this.MatchChordKeys(keyCode, modifiers);
			if (matches == null || matches.Count == 0)
			{
				InputFeedback.RejectShortcut();

				if (notifier != null)
				{
					Keys notFoundKeys = (Keys)(keyCode | (int)modifiers);
					notifier.NotifyChordNotFound(StringUtil.LocalizedKeyName(chordFirstKeys), StringUtil.LocalizedKeyName(notFoundKeys), chordFirstKeys, notFoundKeys);
				}
			}
			else if (notifier != null)
			{
				notifier.NotifyChordCompleted();
			}

			waitingOnChordCompletion = false;

			chordKeys.Clear();
			// After the second key, chord shortcuts are treated as complete, so they execute
			// instead of starting a new chord.
			dontRestrictYet = false;
		}

		if (matches == null || matches.Count == 0)
		{
			return false;
		}

		bool hasMatchedNotEnded = false;
		// Match order matters: a non-chord match that comes before any chord runs and ends the
		// loop; once a chord prefix is seen, later entries only add chords and nothing runs.
		foreach (Shortcut2 shortcut in matches)
		{
			if (dontRestrictYet && shortcut.IsChord())
			{
				chordKeys.Add(shortcut);
				hasMatchedNotEnded = true;
			}

			if (!hasMatchedNotEnded)
			{
				// A match without a command is skipped and the next match is tried.
				CommandInfo command = this.hotkeyRegistry.GetAction(shortcut);
				if (command != null)
				{
					CommandUiState state = new CommandUiState();
					this.RouteUpdateUi(command, state, null);

					// A command whose UI state ends up disabled stops the search without running;
					// the routing result is not checked here, unlike TryExecuteCommand.
					if (!state.Enabled)
					{
						break;
					}

					this.RouteExecute(command, shortcut, null);
					break;
				}
			}
		}

		// At least one chord starts with this key, so the next key press completes it.
		if (hasMatchedNotEnded)
		{
			waitingOnChordCompletion = true;
			chordFirstKeys = (Keys)(keyCode | (int)modifiers);

			if (notifier != null)
			{
				notifier.NotifyWaitingForChordCompletion(StringUtil.LocalizedKeyName(chordFirstKeys), chordFirstKeys);
			}
		}

		return true;
	}

	/// <summary>
	/// Returns a new list holding each stored chord whose second key is this key with these
	/// modifiers; it is empty, never null, when none match.
	/// </summary>
	private System.Collections.ArrayList MatchChordKeys(int keyCode, System.Windows.Forms.Keys modifiers)
	{
		System.Collections.ArrayList matches = new ArrayList(chordKeys.Count);
		foreach (Shortcut2 shortcut in chordKeys)
		{
			if (shortcut.CompletesChord(keyCode, modifiers))
			{
				matches.Add(shortcut);
			}
		}

		return matches;
	}

	#endregion

	#region shortcut display

	/// <summary>
	/// Walks nested popup menus recursively so submenu items show shortcut text before the top menu
	/// opens.
	/// </summary>
	private void UpdatePopupShortcuts(Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool, Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager, System.Collections.Hashtable tools)
	{
		foreach (ToolBase tool in popupMenuTool.Tools)
		{
			CommandInfo command = this.FindToolCommand(tool, manager, tools);
			if (command != null)
			{
				this.ApplyShortcutText(tool, command);
			}

			if (tool is PopupMenuTool)
			{
				this.UpdatePopupShortcuts((PopupMenuTool)tool, manager, tools);
			}
		}
	}

	/// <summary>
	/// Applies shortcut text to the tools in manager.Tools and to the tool instances on each
	/// toolbar.
	/// </summary>
	private void UpdateShortcutDisplay(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager manager)
	{
		if (manager == null)
		{
			return;
		}

		Hashtable tools = (Hashtable)managerToolHash[manager];

		foreach (ToolBase tool in manager.Tools)
		{
			CommandInfo command = this.FindToolCommand(tool, manager, tools);
			if (command != null)
			{
				this.ApplyShortcutText(tool, command);
			}
		}

		foreach (UltraToolbar ultraToolbar in manager.Toolbars)
		{
			foreach (ToolBase toolBase in ultraToolbar.Tools)
			{
				CommandInfo command = this.FindToolCommand(toolBase, manager, tools);
				if (command != null)
				{
					this.ApplyShortcutText(toolBase, command);
				}
			}
		}
	}

	/// <summary>
	/// The same text goes to the tool, its underlying tool and its attached parent tool, so every
	/// instance shows it. With a shortcut, the one for the active form's context is chosen.
	/// </summary>
	private void ApplyShortcutText(ToolBase tool, CommandInfo command)
	{
		bool hasShortcut = command.HasShortcut();

		if (hasShortcut)
		{
			HierarchyNode context = FindFormContext();
			Shortcut2 shortcut = command.GetShortcutFor(context);

			this.SetShortcutText(tool.SharedProps, shortcut, command.GetShortcutText(), hasShortcut);

			if (tool.UnderlyingTool != null)
			{
				this.SetShortcutText(tool.UnderlyingTool.SharedProps, shortcut, command.GetShortcutText(), hasShortcut);
			}

			if (tool.AttachedParentTool != null)
			{
				this.SetShortcutText(tool.AttachedParentTool.SharedProps, shortcut, command.GetShortcutText(), hasShortcut);
			}
		}
		else
		{
			this.SetShortcutText(tool.SharedProps, null, command.GetShortcutText(), hasShortcut);

			if (tool.UnderlyingTool != null)
			{
				this.SetShortcutText(tool.UnderlyingTool.SharedProps, null, command.GetShortcutText(), hasShortcut);
			}

			if (tool.AttachedParentTool != null)
			{
				this.SetShortcutText(tool.AttachedParentTool.SharedProps, null, command.GetShortcutText(), hasShortcut);
			}
		}
	}

	/// <summary>
	/// With nothing to show, only a non-None Shortcut is reset. Otherwise the text comes from the
	/// shortcut, else from the command's shortcut text, else a fixed string, and is written through
	/// three private SharedProps fields instead of the public Shortcut property.
	/// </summary>
	private void SetShortcutText(Infragistics.Win.UltraWinToolbars.SharedProps props, Shortcut2 shortcut, string shortcutText, bool hasShortcut)
	{
		if (shortcut == null && shortcutText == null && !hasShortcut)
		{
			if (props.Shortcut != System.Windows.Forms.Shortcut.None)
			{
				props.Shortcut = System.Windows.Forms.Shortcut.None;
			}
		}
		else
		{
			string text = shortcutText;
			if (shortcut != null)
			{
				text = shortcut.ToString();
			}

			if (text == null)
			{
				text = StringDecryptor.Decrypt("ᒉ");
			}

			// Fields are looked up once and cached; a SecurityException from the permission demand
			// leaves them null, so no text is written and the lookup is tried again on the next
			// call.
			if (keyField == null || keyTextField == null || keyTextCountField == null)
			{
				Type type = typeof(Infragistics.Win.UltraWinToolbars.SharedProps);

				ReflectionPermission permission = new ReflectionPermission(ReflectionPermissionFlag.AllFlags);

				try
				{
					permission.Demand();

					keyField = type.GetField(StringDecryptor.Decrypt("ᓜᓑᓘᓛᓝᓌᓞᓝ"), BindingFlags.Instance | BindingFlags.NonPublic);
					keyTextField = type.GetField(StringDecryptor.Decrypt("ᓜᓑᓘᓛᓝᓌᓞᓝᒼᓝᓛᓒᓗᓐ"), BindingFlags.Instance | BindingFlags.NonPublic);
					keyTextCountField = type.GetField(StringDecryptor.Decrypt("ᓜᓑᓘᓛᓝᓌᓞᓝᒼᓝᓛᓒᓗᓐᒿᓊᓕᓞᓎ"), BindingFlags.Instance | BindingFlags.NonPublic);
				}
				catch (SecurityException)
				{
				}
			}

			if (keyField != null && keyTextField != null && keyTextCountField != null)
			{
				// The shortcut field is set only when it differs, and the field is written
				// directly, so the public Shortcut setter never runs.
				if (props.Shortcut != ShortcutRouter.unknownShortcut && this.keyField != null)
				{
					this.keyField.SetValue(props, ShortcutRouter.unknownShortcut);
				}

				if (this.keyTextField != null)
				{
					this.keyTextField.SetValue(props, text);
				}

				if (this.keyTextCountField != null)
				{
					this.keyTextCountField.SetValue(props, ShortcutRouter.unknownShortcut);
				}
			}
		}
	}

	/// <summary>
	/// Null when no form in the owner chain of the active form implements ICommandContext, or when
	/// its context id is not registered.
	/// </summary>
	private HierarchyNode FindFormContext()
	{
		ICommandContext commandContext = this.FindOwnerForm(typeof(ICommandContext)) as ICommandContext;
		if (commandContext != null)
		{
			return this.GetContext(commandContext.GetCommandContextId());
		}
		return null;
	}

	/// <summary>
	/// Modal; the dialog is disposed when it closes.
	/// </summary>
	private void ShowShortcutEditor()
	{
		using (ShortcutEditorDialog dialog = new ShortcutEditorDialog())
		{
			dialog.LoadCommands();
			dialog.ShowDialog();
		}
	}

	/// <summary>
	/// Combo box, text box and color picker tools get their own state types; every other tool uses
	/// the base state.
	/// </summary>
	private ToolStateBase CreateToolState(ToolBase toolBase)
	{
		if (toolBase is ComboBoxTool)
		{
			return new ComboBoxToolState(toolBase);
		}

		if (toolBase is TextBoxTool)
		{
			return new TextBoxToolState(toolBase);
		}

		if (toolBase is PopupColorPickerTool)
		{
			return new ColorPickerToolState(toolBase);
		}

		return new ToolStateBase(toolBase);
	}

	/// <summary>
	/// Wraps the child's tool state with its popup menu.
	/// </summary>
	private CommandUiState CreatePopupItemState(PopupMenuTool popupMenuTool, ToolBase toolBase)
	{
		ToolStateBase toolState = CreateToolState(toolBase);
		return new PopupItemState(popupMenuTool, toolState);
	}

	#endregion

	/// <summary>
	/// Returns true and sets commandId for each tool that ForEachTool should bind to a command.
	/// </summary>
	public delegate bool ToolKeyResolver(ToolBase tool, out long commandId);
}
